using System;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons.Common;
using Bravavel.CACIntegration.Commons.Web.Controls;

namespace Bravavel.GoFr.Controls
{
    /// <summary>
    /// First step of the registration: keeps the visitor's e-mail and names in
    /// Session["PreRegstrationSessionData"] for FullRegistrationControl and goes on to it.
    /// </summary>
    public class PreRegistrationControl : BaseUserControl
    {
        protected TextBox txtLastName;
        protected TextBox txtFirstName;
        protected TextBox txtMiddleName;
        protected TextBox txtEmail;
        protected Button btnNext;

        protected void btnNext_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
                return;
            Session["PreRegstrationSessionData"] = new PreRegstrationSessionData
            {
                Email = txtEmail.Text,
                FirstName = txtFirstName.Text,
                LastName = txtLastName.Text,
                MiddleName = txtMiddleName.Text
            };
            Response.Redirect("~/FullRegistration.aspx");
        }
    }
}
