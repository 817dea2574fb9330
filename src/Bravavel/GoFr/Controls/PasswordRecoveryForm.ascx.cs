/*
 * Handles the request step of password recovery. It asks the users service for a checkword for the
 * typed login and e-mail, then mails the first checkword to that address through SenderClient. It
 * then switches to the confirm panel and copies the login over. When the service refuses, the
 * request step stays visible and labelMsg shows the service's text.
 */
using System;
using System.Configuration;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons.MailService;
using Bravavel.CACIntegration.Commons.ru.lorrino.users;
using Bravavel.CACIntegration.Commons.Web.Controls;

namespace Bravavel.GoFr.Controls
{
    /// <summary>
    /// Password recovery: the request step mails the users service's checkword for the login and
    /// e-mail given; the confirm step's fields are read by the ChangePassword control inside it.
    /// </summary>
    public class PasswordRecoveryForm : BaseUserControl
    {
        protected Label labelMsg;
        protected Panel panelStepRequest;
        protected TextBox txtLogin;
        protected TextBox txtEmail;
        protected Button btnRequest;
        protected Panel panelStepConfirm;
        protected TextBox txtLoginConfirm;
        protected TextBox txtCode;
        protected TextBox txtNewPass;
        protected TextBox txtNewPassConfirm;

        protected void btnRequest_Click(object sender, EventArgs e)
        {
            // Both values start as null and are filled by the service through ref.
            string result = null;
            UsersCheckwordsUSER[] checkwords = null;
            Page.UserService.GetCheckword(txtLogin.Text, txtEmail.Text, ref result, ref checkwords);
            // A null or empty checkword list means the request was refused, and result then holds
            // the reason to show.
            if (checkwords == null || checkwords.Length == 0)
            {
                labelMsg.Text = result;
                return;
            }
            Email email = new Email
            {
                Body = "<p>Контрольное слово для смены пароля (логин " + Server.HtmlEncode(txtLogin.Text) + "): <b>" + checkwords[0].CHECKWORD + "</b></p>",
                Subject = "Смена пароля",
                From = ConfigurationManager.AppSettings["EmailFrom"],
                Recipients = new string[] { txtEmail.Text }
            };
            // If Send throws, the request step stays, because the message and the panel switch
            // come after it.
            new SenderClient().Send(new Email[] { email });
            labelMsg.Text = "Контрольное слово выслано на " + Server.HtmlEncode(txtEmail.Text) + ".";
            // The login is carried over so the confirm step does not need it typed again.
            txtLoginConfirm.Text = txtLogin.Text;
            panelStepRequest.Visible = false;
            panelStepConfirm.Visible = true;
        }
    }
}
