/*
 * Loads the layout named by LayoutPath during OnInit and wires its btnLogin click, so the button
 * works on every postback. The click passes the login and password boxes to the page's Authorize
 * with remember set to "Y". An "OK" description clears the cached user, then hands control to the
 * page; any other description is shown in labelMsg. At PreRender the form hides itself once the
 * page sees a signed-in user.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bravavel.CACIntegration.Commons.Web.Controls
{
    /// <summary>
    /// Sign-in form: loads its layout (txtLogin, txtPassword, btnLogin, labelMsg) and signs in through
    /// the users service; hidden when the visitor is signed in.
    /// </summary>
    public class LoginForm : BaseUserControl
    {
        /// <summary>
        /// A new path takes effect only if it is set before OnInit, because OnInit loads the layout
        /// once from this value.
        /// </summary>
        private string layoutPath = "~/Controls/LoginFormForLoginPage.ascx";
        private Control layout;

        public string LayoutPath
        {
            get { return layoutPath; }
            set { layoutPath = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The layout must contain btnLogin, txtLogin, txtPassword and labelMsg. FindControl
            // gives null for a missing ID, and the cast and use that follow then throw.
            layout = LoadControl(LayoutPath);
            Controls.Add(layout);
            ((Button)layout.FindControl("btnLogin")).Click += btnLogin_Click;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Visible = !Page.IsAuthenticated;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string description = "";
            string message = "";
            Page.Authorize(((TextBox)layout.FindControl("txtLogin")).Text, ((TextBox)layout.FindControl("txtPassword")).Text, "Y", ref description, ref message);
            // Success is judged only by the description filled by ref. The method's return code is
            // not read.
            if (string.Equals(description, "OK", StringComparison.InvariantCultureIgnoreCase))
            {
                // The cache is cleared before the page is told, so any UserInfo read in
                // OnLoginFormAuthorized asks the service again and gets the new user.
                Page.ResetAuthenticateInfo();
                Page.OnLoginFormAuthorized();
            }
            else
                ((Label)layout.FindControl("labelMsg")).Text = description;
        }
    }
}
