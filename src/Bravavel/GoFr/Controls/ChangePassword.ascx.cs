/*
 * Runs a password change from a confirmation form and, if it succeeds, signs the user in again and
 * records the email as confirmed. The button handler finds the login, code and two password boxes
 * on the parent control by ID and passes them to the page's ChangePassword. On success it hides
 * both step panels and authorizes with the new password. It then updates or inserts the user's
 * UsersArticles row through QPDataContext. The parent must hold controls with every ID looked up,
 * or a cast or member access fails.
 */
using System;
using System.Linq;
using Bravavel.CACIntegration.Commons.Web.Controls;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace Bravavel.GoFr.Controls
{
    public partial class ChangePassword : BaseUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnChange_Click(object sender, EventArgs e)
        {
            string description;
            TextBox login = (TextBox)Parent.FindControl("txtLoginConfirm");
            TextBox code = (TextBox)Parent.FindControl("txtCode");
            TextBox newPassword = (TextBox)Parent.FindControl("txtNewPass");
            TextBox newPasswordConfirm = (TextBox)Parent.FindControl("txtNewPassConfirm");


            string id = Page.ChangePassword(login.Text, code.Text, newPassword.Text, newPasswordConfirm.Text, out description);
            int n;
            // n stays 0 when id is not an integer (for example null or empty), so such a result
            // takes the same branch as "0".
            int.TryParse(id, out n);

            if (n == 0)
            {
                Label labelMsg = (Label)Parent.FindControl("labelMsg");
                labelMsg.Text = "Пароль успешно изменен.";

                Panel panelStepRequest = (Panel)Parent.FindControl("panelStepRequest");
                Panel panelStepConfirm = (Panel)Parent.FindControl("panelStepConfirm");
                panelStepRequest.Visible = false;
                panelStepConfirm.Visible = false;

                using (QPDataContext context = new QPDataContext())
                {
                    string resultMessage = null;
                    // Authorize writes its outcome into description; only a case-insensitive "OK"
                    // counts as a successful sign-in below.
                    Page.Authorize(login.Text, newPassword.Text, "Y", ref description, ref resultMessage);
                    Page.ResetAuthenticateInfo();

                    if (string.Equals(description, "OK", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Page.UserInfo.USER_ID is converted to int to match UserId, and the first
                        // matching row is used.
                        Users u = (from o in context.UsersArticles
                                   where o.UserId == Convert.ToInt32(Page.UserInfo.USER_ID)
                                   select o).FirstOrDefault();

                        if (u != null)
                        {
                            // An existing row only gets its confirmation flag set, and the user
                            // stays on this page with the panels hidden.
                            u.IsEmailConfirmed = true;
                            context.SubmitChanges();
                        }
                        else
                        {
                            // With no row yet, one is built from the signed-in user's profile
                            // fields, and only this branch redirects to Profile.aspx after saving.
                            u = new Users();
                            u.UserId = Convert.ToInt32(Page.UserInfo.USER_ID);
                            u.IsEmailConfirmed = true;
                            u.Email = Page.UserInfo.EMAIL;
                            u.FirstName = Page.UserInfo.NAME;
                            u.MiddleName = Page.UserInfo.SECOND_NAME;
                            u.LastName = Page.UserInfo.LAST_NAME;
                            u.Login = Page.UserInfo.LOGIN;

                            context.UsersArticles.InsertOnSubmit(u);
                            context.SubmitChanges();

                            //После успешной авторизации переходим в Профиль(новый пароль пользователя работает)
                            Response.Redirect("Profile.aspx");
                        }
                    }
                    else
                    {
                        // This replaces the success text set above when sign-in with the new
                        // password does not return OK.
                        labelMsg.Text = "Логин введен неверно, или не совпадает с кодовым словом";
                    }
                }
            }
        }
    }
}
