/*
 * Collects a visitor's full registration profile on one form and either updates the signed-in
 * account or registers a new one through the page's user service. Page_Load fills the region and
 * organization-form lists from the data context, then pre-fills the fields from the signed-in
 * account or from pre-registration data kept in session, and redirects anyone with neither. On the
 * register button, the e-mail is first checked against the remote user list, then the account call
 * runs, and only on success does SaveRegistrationData store the profile row and send the
 * confirmation and administrator mails. The session flag IsRegistered and the hidden captcha code
 * carry state between requests.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Bravavel.CACIntegration.Commons.Common;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.CACIntegration.Commons.Web.Controls;
using System.Security;
using System.Security.Cryptography;
using Bravavel.CACIntegration.Commons.MailService;
using System.Linq;
using SharpPieces.Web.Controls;
using System.Data.Linq;

namespace Bravavel.GoFr.Controls
{
    public partial class FullRegistrationControl : BaseUserControl
    {
        /// <summary>
        /// True only when the session holds the boolean true; a missing entry reads as false.
        /// Page_Load sets it for signed-in users, and btnRegister_Click uses it to pick the success
        /// text.
        /// </summary>
        public bool IsRegistered
        {
            get { return Session["IsRegistered"] != null && (bool)Session["IsRegistered"]; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled on the first request only; a postback keeps what the visitor
            // typed, the lists and the captcha code that the typed word answers.
            if (IsPostBack) return;
            // Used only when the visitor is not signed in; when it is also absent, the visitor is
            // redirected below.
            PreRegstrationSessionData preData = Session["PreRegstrationSessionData"] as PreRegstrationSessionData;

            using (QPDataContext context = new QPDataContext())
            {
                // Top-level regions, those with no parent, act only as group headers; their
                // children are the selectable items, each level sorted by title. The blank item
                // with value -1 goes first so that no region is preselected.
                var query = context.Region.Where (r=>r.Parent_ID == null).OrderBy (r=>r.Title);
                DropDownListRegion.Items.Add(new ListItem("", "-1"));

                foreach (var reg in query)
                {
                    // One query runs per top-level region.
                    var subRegions = context.Region.Where(it => it.Parent_ID == reg.Id).OrderBy(it => it.Title);
                    int count = 0;
                    foreach (var subRegion in subRegions)
                    {
                        // The first child of each region carries the region title as its group
                        // name, which opens a new group; later children join it as plain group
                        // items. For example, a region "North" with children A and B adds A tagged
                        // with group "North", then B as a group item. A top-level region with no
                        // children adds nothing, so its title never appears.
                        if (count == 0)
                        {
                            DropDownListRegion.ExtendedItems.Add(new ExtendedListItem(subRegion.Title, subRegion.Id.ToString(), true, ListItemGroupingType.GroupName, reg.Title));
                            count++;
                        }
                        else
                            DropDownListRegion.ExtendedItems.Add(new ExtendedListItem(subRegion.Title, subRegion.Id.ToString(), ListItemGroupingType.GroupItem));
                    }
                }

                var forms = from fr in context.FormOrganization select fr;
                // The blank -1 entry means no form was chosen, which SaveRegistrationData stores
                // as a null reference.
                DropDownListForm.Items.Add(new ListItem("", "-1"));

                foreach (var item in forms)
                {
                    DropDownListForm.Items.Add(new ListItem(item.Title, item.Id.ToString()));
                }
            }
            

            // Signed-in users edit their own account, so the captcha panel is hidden and the
            // fields come from the account data.
            if (Page.IsAuthenticated)
            {
                panelCaptcha.Visible = false;
                txtEmail.Text = Page.UserInfo.EMAIL;
                txtFirstName.Text = Page.UserInfo.NAME;
                txtLastName.Text = Page.UserInfo.LAST_NAME;
                txtMiddleName.Text = Page.UserInfo.SECOND_NAME;
                txtLogin.Text = Page.UserInfo.LOGIN;
                // Marks the session as registered for the IsRegistered check in btnRegister_Click.
                Session["IsRegistered"] = true;
                litFIO.Text = Page.UserInfo.LAST_NAME + " " + Page.UserInfo.NAME + " " + Page.UserInfo.SECOND_NAME;
            }
            else if (preData != null)
            {
                txtEmail.Text = preData.Email;
                txtFirstName.Text = preData.FirstName;
                txtLastName.Text = preData.LastName;
                txtMiddleName.Text = preData.MiddleName;
                litFIO.Text = preData.LastName + " " + preData.FirstName + " " + preData.MiddleName;
            }
            else
                Response.Redirect("~/Registrations.aspx");

            // A fresh captcha is fetched on every first load, even for signed-in users whose panel
            // is hidden.
            UpdateCaptcha();
            // The login can be typed only for a new account; the update call for an existing
            // account does not send it.
            txtLogin.Enabled = !Page.IsAuthenticated;
        }


        /// <summary>
        /// Asks the user service for a new code, points the image at it and keeps the code in the
        /// hidden field so that Register can match the typed word against it on postback. The typed
        /// text is cleared because it answered the previous code.
        /// </summary>
        private void UpdateCaptcha()
        {
            string confCode = Page.UserService.CaptchaGetCode(String.Empty);
            imgCaptcha.ImageUrl = BasePage.CACCaptchaUrl + confCode;
            hiddenConfirmCode.Value = confCode;
            txtCaptchaCode.Text = String.Empty;
        }



        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        /// <summary>
        /// Queries the tools service with the e-mail as the only filter; any returned entry counts
        /// as taken. The error message is not read, so a call that returns no list counts as not
        /// found.
        /// </summary>
        private bool IsEmailExists(string email)
        {
            string errorMessage;

            Bravavel.CACIntegration.Commons.ru.lorrino.tools.arResultUserInfoList[] arResultUserInfoList;
            Page.ToolsService.GetBitrixUsersList(null, null, null, email, out errorMessage, out arResultUserInfoList);
            if (arResultUserInfoList != null && arResultUserInfoList.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the account id, names and login from Page.UserInfo, so it must run only after the
        /// account call has succeeded and the page's account data describes this user.
        /// </summary>
        private void SaveRegistrationData()
        {
            using (QPDataContext context = new QPDataContext())
            {
                Users user = new Users();

                user.UserId = Convert.ToInt32(Page.UserInfo.USER_ID);
                user.FirstName = txtFirstName.Text;
                user.MiddleName = txtMiddleName.Text;
                user.LastName = txtLastName.Text;

                //Если e-mail был изменен, то отправляем письмо для подтверждения
                if (user.Email != txtEmail.Text)
                {
                    user.IsEmailConfirmed = false;
                    user.Email = txtEmail.Text;

                    // The confirmation code is the keyed hash of the user id from GetMD5. The link
                    // is built by replacing the page name in the current URL with
                    // ConfPassword.aspx?code= and appending the code; if the URL lacks
                    // FullRegistration.aspx, the code is appended to the unchanged URL.
                    string Code = GetMD5(Page.UserInfo.USER_ID.ToString());
                    string url = HttpContext.Current.Request.Url.ToString().Replace("FullRegistration.aspx", "ConfPassword.aspx?code=") + Code;

                    Email confirmMessage = new Email();
                    // The body is small XML that the XSLT template read below turns into the
                    // message; escaping the text values keeps characters such as & and < from
                    // breaking that XML.
                    confirmMessage.Body = string.Format("<data><full-name>{0}</full-name><url>{1}</url><id>{2}</id><login>{3}</login></data>",
                        SecurityElement.Escape(Page.UserInfo.LAST_NAME + " " + Page.UserInfo.NAME + " " + Page.UserInfo.SECOND_NAME),
                        SecurityElement.Escape(url),
                        Page.UserInfo.USER_ID,
                        SecurityElement.Escape(Page.UserInfo.LOGIN));
                    // A missing EmailSubject or EmailFrom setting throws here, before any mail is
                    // sent.
                    confirmMessage.Subject = ConfigurationManager.AppSettings["EmailSubject"].ToString();
                    confirmMessage.From = ConfigurationManager.AppSettings["EmailFrom"].ToString();
                    confirmMessage.Recipients = new string[] { txtEmail.Text };
                    confirmMessage.TransformTemplate = File.ReadAllText(Server.MapPath("ConfirmEmail.xslt"));

                    SenderClient confirmClient = new SenderClient();
                    confirmClient.Send(new Email[] { confirmMessage });
                }




                user.Login = txtLogin.Text;

                user.FullProfile = false;
                // The blank region entry converts to -1 and is stored as that id.
                user.Region_ID = Convert.ToInt32(DropDownListRegion.SelectedValue);
                user.City = TextBoxCity.Text;
                user.Street = TextBoxStree.Text;
                user.House = TextBoxHome.Text;
                user.INN = txtINN.Text;

                // For example, "+7", "495" and "1234567" give "+7(495)1234567". When the last part
                // of the second number is filled, ", " and the second number in the same layout
                // are appended; otherwise the extra fields are ignored.
                string phone;
                if (Phone2Add.Text != "")
                {
                    phone = string.Format("{0}({1}){2}, {3}({4}){5}", Phone0.Text, Phone1.Text, Phone2.Text, Phone0Add.Text, Phone1Add.Text, Phone2Add.Text);
                }
                else
                {
                    phone = string.Format("{0}({1}){2}", Phone0.Text, Phone1.Text, Phone2.Text);
                }

                user.Phone = phone;
                user.Company = TextBoxNameCompany.Text;     //Название компании
                user.Index = TextBoxIndex.Text;


                user.FullProfile = true;

                // With the box ticked, the free-text form name is stored and the list reference is
                // cleared; otherwise the list choice is stored, and the blank -1 item becomes
                // null.
                if (CheckBox1.Checked == true)
                {
                    user.Form = TextBoxRegion.Text;

                    user.FormReferense_ID = null;
                }
                else
                {
                    if (DropDownListForm.SelectedValue == "-1")
                        user.FormReferense_ID = null;
                    else
                        user.FormReferense_ID = Convert.ToInt32(DropDownListForm.SelectedValue);
                }

                // The row is submitted first because the queries below read it back from the
                // database.
                context.UsersArticles.InsertOnSubmit(user);
                context.SubmitChanges();

                string FormUser = string.Empty;
                string RegUser = string.Empty;
                int id = 0;

                // Title of the chosen organization form, found through the form reference; it is
                // null when no reference is set. FirstOrDefault takes the first match if the user
                // id has several rows.
                FormUser = (from u in context.UsersArticles
                            from f in context.FormOrganization
                            where u.UserId == Convert.ToInt32(Page.UserInfo.USER_ID) && u.FormReferense_ID == f.Id
                            select f.Title).FirstOrDefault();

                // Id of this user's row for the administrator mail, or 0 when no row is found.
                id = (from i in context.UsersArticles
                      where i.UserId == Convert.ToInt32(Page.UserInfo.USER_ID)
                      select i.Id).FirstOrDefault();

                // With no referenced form, the free-text form name from the row is used instead.
                if (FormUser == null)
                {
                    FormUser = (from u in context.UsersArticles
                                where u.UserId == Convert.ToInt32(Page.UserInfo.USER_ID)
                                select u.Form).FirstOrDefault();
                }
                // Region title for the stored region id; null when the id matches no region, as
                // with the blank -1 entry.
                RegUser = (from reg in context.UsersArticles
                           from regg in context.Region
                           where reg.UserId == Convert.ToInt32(Page.UserInfo.USER_ID) && reg.Region_ID == regg.Id
                           select regg.Title).FirstOrDefault();

                Email emailMessage = new Email();

                // The administrator notice uses the account e-mail from Page.UserInfo rather than
                // the typed one, next to the submission date, the row id and the account id.
                emailMessage.Body = string.Format("<data><login>{0}</login><date>{1}</date><id>{2}</id><bitrixId>{3}</bitrixId><full-name>{4}</full-name><email>{5}</email><phone>{6}</phone><region>{7}</region><index>{8}</index><city>{9}</city><street>{10}</street><home>{11}</home><form>{12}</form><company>{13}</company><inn>{14}</inn></data>", 
                    SecurityElement.Escape(Page.UserInfo.LOGIN), 
                    DateTime.Now.ToShortDateString(), 
                    id.ToString(), 
                    Page.UserInfo.USER_ID, 
                    SecurityElement.Escape(Page.UserInfo.LAST_NAME + " " + Page.UserInfo.NAME + " " + Page.UserInfo.SECOND_NAME), 
                    SecurityElement.Escape(Page.UserInfo.EMAIL), 
                    SecurityElement.Escape(phone), 
                    SecurityElement.Escape(RegUser), 
                    SecurityElement.Escape(TextBoxIndex.Text),
                    SecurityElement.Escape(TextBoxCity.Text), 
                    SecurityElement.Escape(TextBoxStree.Text), 
                    SecurityElement.Escape(TextBoxHome.Text), 
                    SecurityElement.Escape(FormUser), 
                    SecurityElement.Escape(TextBoxNameCompany.Text), 
                    SecurityElement.Escape(txtINN.Text));

                emailMessage.Subject = GoFr.Properties.Settings.Default.EmailAdminSubject;
                emailMessage.From = GoFr.Properties.Settings.Default.EmailAdmin;
                emailMessage.Recipients = new string[] { GoFr.Properties.Settings.Default.EmailAdminRecep };
                emailMessage.TransformTemplate = File.ReadAllText(Server.MapPath("AdminEmail.xslt"));

                SenderClient adminClient = new SenderClient();
                adminClient.Send(new Email[] { emailMessage });
            }
        }

        /// <summary>
        /// Shows the second-phone inputs; the button hides itself, so only one extra number can be
        /// added.
        /// </summary>
        protected void ButtonAddPhone_Click(object sender, EventArgs e)
        {
            ButtonAddPhone.Visible = false;
            PlaceHolderAddPhone.Visible = true;
        }

        /// <summary>
        /// Computes HMAC-MD5 over the UTF-16 bytes of the input, keyed with the UTF-8 bytes of the
        /// ConfirmationCodeKey setting. The 16-byte hash becomes 32 lowercase hex digits, two per
        /// byte. The same input and key always give the same code.
        /// </summary>
        protected string GetMD5(string code)
        {
            byte[] tmpSource = System.Text.Encoding.Unicode.GetBytes(code);
            byte[] tmpHash;
            using (HMACMD5 md5 = new HMACMD5(System.Text.Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["ConfirmationCodeKey"])))
                tmpHash = md5.ComputeHash(tmpSource);

            string md5sum = "";

            foreach (byte hash in tmpHash)
                md5sum = md5sum + String.Format("{0:x2}", hash);

            return md5sum;
        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (PlaceHolderAddPhone.Visible == true)
                PlaceHolderAddPhone.Visible = true;

            // The free-text form box is shown only while the box is ticked; SaveRegistrationData
            // reads the same box to choose between the typed name and the list.
            if (CheckBox1.Checked == true)
                TextBoxRegion.Visible = true;
            else
                TextBoxRegion.Visible = false;

        }
        /// <summary>
        /// Checks the e-mail, then updates the signed-in account or registers a new one, and saves
        /// the profile and sends mail only when that call succeeds.
        /// </summary>
        protected void btnRegister_Click(object sender, ImageClickEventArgs e)
        {
            labelMsg.Text = "";

            // The duplicate check runs for anonymous visitors and for signed-in users whose typed
            // e-mail differs from their current one, ignoring case, so keeping one's own address
            // does not fail it.
            if (!Page.IsAuthenticated || Page.IsAuthenticated && !string.Equals(txtEmail.Text, Page.UserInfo.EMAIL, StringComparison.InvariantCultureIgnoreCase))
            {
                if (IsEmailExists(txtEmail.Text))
                {
                    labelMsg.Text = "<div class='red'>Данный email уже существует</div>";
                    return;
                }
            }


            bool bResult = false;
            string errorMessage = null;
            if (Page.IsAuthenticated)
            {
                Bravavel.CACIntegration.Commons.ru.lorrino.users.UserUpdate userUpdate = new Bravavel.CACIntegration.Commons.ru.lorrino.users.UserUpdate();
                userUpdate.EMAIL = txtEmail.Text;
                userUpdate.LAST_NAME = txtLastName.Text;
                userUpdate.NAME = txtFirstName.Text;
                userUpdate.SECOND_NAME = txtMiddleName.Text;
                userUpdate.PASSWORD = txtPassword.Text;
                userUpdate.CONFIRM_PASSWORD = txtPasswordConfirm.Text;
                // The service result "0" counts as success; anything else shows the returned error
                // message.
                bResult = string.Equals(Page.UserService.UpdateUserInfo(userUpdate, ref errorMessage), "0", StringComparison.InvariantCultureIgnoreCase);
                labelMsg.Text = !bResult ?
                    errorMessage :
                    !IsRegistered ?
                    "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!</p><p>Вы успешно прошли регистрацию на сайте.<br/>Запомните свой логин и пароль.<br>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, и в случае его потери, необходимо воспользоваться функцией «Смены пароля», поскольку никто не сможет его вам сообщить.</p> <p style='color:red'>Кроме того, на Ваш электронный адрес выслано автоматическое письмо. Необходимо зайти в свой электронный почтовый ящик и перейти по указанной ссылке. Таким образом, ваша регистрация будет подтверждена.</p> <p>P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.</p>" :
                    "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!</p><p>Вы успешно прошли регистрацию на сайте.<br/>Запомните свой логин и пароль.</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, поскольку никто не сможет его вам сообщить.<p> <p style='color:red'>Кроме того, на Ваш электронный адрес выслано автоматическое письмо. Необходимо зайти в свой электронный почтовый ящик и перейти по указанной ссылке. Таким образом, ваша регистрация будет подтверждена.</p><p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.</p>";

            }
            else
            {
                // The typed captcha word is sent with the code kept in the hidden field by
                // UpdateCaptcha, and the service judges the match.
                bResult = string.Equals(Page.UserService.Register(
                                        txtLogin.Text, txtFirstName.Text, txtMiddleName.Text, txtLastName.Text, txtPassword.Text, txtPasswordConfirm.Text,
                                        txtEmail.Text, txtCaptchaCode.Text, hiddenConfirmCode.Value, "M"
                        , "", "", ref errorMessage), "0", StringComparison.InvariantCultureIgnoreCase);

                // The page's account data is reset whatever the result.
                Page.ResetAuthenticateInfo();
                // Replaces the service's wrong-captcha message with a request to retype the
                // characters from the picture.
                if (errorMessage == "Слово для защиты от автоматической регистрации введено неверно") errorMessage = "Буквы или цифры с картинки введены не верно, повторите ввод.";
                labelMsg.Text = !bResult ?
                    "<div class='red'>" + errorMessage + "</div><br/>" :
                    "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!</p><p>Вы успешно прошли регистрацию на сайте.<br/>Запомните свой логин и пароль.</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, поскольку никто не сможет его вам сообщить.<p> <p style='color:red'>Кроме того, на Ваш электронный адрес выслано автоматическое письмо. Необходимо зайти в свой электронный почтовый ящик и перейти по указанной ссылке. Таким образом, ваша регистрация будет подтверждена.</p><p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.</p>";
                // A failed attempt gets a new captcha code and image, and the typed word is
                // cleared.
                if (!bResult)
                    UpdateCaptcha();
            }
            if (bResult)
            {
                SaveRegistrationData();
                // After success the form block is hidden, so only the message remains.
                divRegData.Visible = false;
            }
        }
    }
}
