/*
 * Login page that checks credentials and issues the encrypted AuthTime cookie that the upload page
 * requires.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VELSABEX.UploadContent
{
    public partial class UploadLogin : System.Web.UI.Page
    {
        #region Page Load
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            int UserID = Quantumart.QPublishing.Permissions.AuthenticateUser(txtLogin.Text, txtPassword.Text);

            // A zero user id means the credentials were rejected; any other value is taken as
            // success.
            if (UserID != 0)
            {
                // The ticket lasts 60 minutes and the cookie one hour, so both lapse together;
                // HttpOnly keeps the cookie away from page scripts.
                FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(txtLogin.Text, false, 60);
                HttpCookie AuthTime = new HttpCookie("AuthTime");
                AuthTime.Value = FormsAuthentication.Encrypt(ticket);
                AuthTime.HttpOnly = true;
                AuthTime.Expires = DateTime.Now.AddHours(1.0);
                Response.SetCookie(AuthTime);
                Response.Redirect("Default.aspx");
            }
            else
            {
                labelMsg.Text = "Логин или пароль неверны.";
            }
        }
    }
}
