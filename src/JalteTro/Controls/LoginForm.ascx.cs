/*
 * Login, logout and change-password widget that works through the hosting BasePage's UserService.
 * Each action calls the service, may leave a message in Session["lastErrMsg"], and redirects to
 * Default.aspx. The next Page_Load shows that message once and clears it. Anonymous users see the
 * login panel and signed-in users see the user panel; on registrations.aspx both are hidden.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web;

namespace JalteTro.Controls
{
    public partial class LoginForm : UserControl
    {
        #region properties

        /// <summary>
        /// Casts the host page, so the control throws InvalidCastException on a page that is not a
        /// BasePage.
        /// </summary>
        public new BasePage Page
        {
            get { return (BasePage)base.Page; }
        }

        #endregion

        #region events


        protected void Page_Load(object sender, EventArgs e)
        {

            // Registrations.aspx
            if (Request.FilePath.ToLower().Contains("/registrations.aspx"))
            {
                // Returning here also skips showing any pending session message.
                loginForm.Visible = false;
                regForm.Visible = false;
                return;
            }

            if (!IsPostBack)
            {
                if (Page.IsAuthenticated)
                    lblUserName.Text = string.Format("Вы вошли как {0} {1}", Page.UserInfo.LAST_NAME, Page.UserInfo.NAME);

                txtNewPassword.Text = "";
                txtNewPasswordConfirm.Text = "";
            }

            //different errors
            if (Session["lastErrMsg"] != null)
            {
                labelMsg.Text = Session["lastErrMsg"].ToString();
                // Cleared so the message appears on only one request.
                Session["lastErrMsg"] = null;
            }

            loginForm.Visible = !Page.IsAuthenticated;
            regForm.Visible = Page.IsAuthenticated;
        }

        /// <summary>
        /// Login and reset cache
        /// </summary>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string result = "";
            string errMsgDescription = "";
            Page.UserService.Authorize(txtLogin.Text, txtPassword.Text, "Y", ref result, ref errMsgDescription);
            // Drops cached user info so the redirected request reads the new login state.
            Page.ResetAuthenticateInfo();

            // Any result other than a case-insensitive "OK" is shown as the error text.
            if (!string.Equals(result, "OK", StringComparison.InvariantCultureIgnoreCase))
                Session["lastErrMsg"] = result;

            Response.Redirect("~/Default.aspx");
        }

        /// <summary>
        /// Logout and reset cache
        /// </summary>
        protected void btnLogout_Click(object sender, EventArgs e)
        {
            Page.UserService.LogOut(string.Empty);
            Page.ResetAuthenticateInfo();
            Response.Redirect("~/Default.aspx");
        }

        protected void btnChangePassword_Click(object sender, EventArgs e)
        {
            string result = "";
            Bravavel.CACIntegration.Commons.ru.lorrino.users.UsersCheckwordsUSER[] checkwords = null;

            if (!string.Equals(txtNewPassword.Text, txtNewPasswordConfirm.Text, StringComparison.InvariantCulture))
            {
                Session["lastErrMsg"] = "Пароли не совпадают";
                // The redirect ends the response, so a mismatch never reaches the service calls.
                Response.Redirect("~/Default.aspx");
            }

            string sResult = Page.UserService.GetCheckword(Page.UserInfo.LOGIN, Page.UserInfo.EMAIL, ref result, ref checkwords);
            int code;
            // A non-numeric reply leaves code at 0, the same as a reply of 0.
            int.TryParse(sResult, out code);
            if (checkwords != null)
            {
                if (code == 0)
                {
                    // The first returned checkword authorises the change for the current login.
                    sResult = Page.UserService.ChangePassword(Page.UserInfo.LOGIN, checkwords[0].CHECKWORD, txtNewPassword.Text, txtNewPasswordConfirm.Text, ref result);
                    if (int.TryParse(sResult, out code) && code == 0)
                    {
                        changePassForm.Visible = false;
                        // An empty message is stored, so the next load shows a blank label.
                        Session["lastErrMsg"] = "";
                    }
                    else Session["lastErrMsg"] = result;
                }
                else Session["lastErrMsg"] = result;
            }
            else Session["lastErrMsg"] = result;

            Response.Redirect("~/Default.aspx");
        }

        /// <summary>
        /// button click show changePassword form
        /// </summary>
        protected void btnbtnChangePass_Click(object sender, EventArgs e)
        {
            // Only reveals the form for this postback's render; no redirect follows.
            changePassForm.Visible = true;
        }

        #endregion
    }
}
