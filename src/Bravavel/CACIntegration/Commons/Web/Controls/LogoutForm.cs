/*
 * The button is built in code during OnInit, so its Click handler is attached on every request.
 * The control shows itself only while the page reports a signed-in user.
 */
using System;
using System.Web.UI.WebControls;

namespace Bravavel.CACIntegration.Commons.Web.Controls
{
    /// <summary>Sign-out button, shown when the visitor is signed in; signs out and reloads the page.</summary>
    public class LogoutForm : BaseUserControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Button button = new Button { ID = "btnLogout", Text = "Выход", CausesValidation = false };
            button.Click += delegate
            {
                Page.UserService.LogOut(string.Empty);
                Page.ResetAuthenticateInfo();
                // The service session ends and the cached user is dropped before the redirect, so
                // the reloaded page sees a guest.
                Response.Redirect(Request.RawUrl);
            };
            Controls.Add(button);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Visible = Page.IsAuthenticated;
        }
    }
}
