/*
 * Shows and saves a signed-in user's profile as a web user control, combining the account data
 * held by the page with a local Users record. On the first request Page_Load fills the form:
 * account fields first, then the stored record, which overrides them where it has values.
 * Submitting runs btnRegister_Click, which first rejects an email already used by another account.
 * It then updates the account through the page's user service and only on success calls
 * SaveRegistrationData to write the local record. The session flag behind IsRegistered is set
 * during the first load and read on submit to choose the wording of the result message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.MailService;
using Bravavel.CACIntegration.Commons.ru.lorrino.tools;
using Bravavel.CACIntegration.Commons.Web.Controls;
using Bravavel.CACIntegration.Commons.ru.lorrino.users;
using Bravavel.GoFr.Properties;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Quantumart.QPublishing.Database;

namespace Bravavel.GoFr.Controls
{
    public partial class ProfileControl : BaseUserControl
    {
        /// <summary>
        /// True only when the session holds the "IsRegistered" flag set to true; a missing entry
        /// gives false. Page_Load sets it for every authenticated first request, so later postbacks
        /// in the same session see true.
        /// </summary>
        public bool IsRegistered
        {
            get
            {
                return Session["IsRegistered"] != null && (bool)Session["IsRegistered"];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled on the first request only, so a postback saves what was typed;
            // a guest's postback is sent to the login by btnRegister_Click.
            if (IsPostBack) return;
            // Account values are only defaults here: the stored record read further down may
            // replace the names and email when it marks the profile as full.
            if(Page.IsAuthenticated)
            {
                Session["IsRegistered"] = true;
                txtFirstName.Text = Page.UserInfo.NAME;
                txtLastName.Text = Page.UserInfo.LAST_NAME;
                txtMiddleName.Text = Page.UserInfo.SECOND_NAME;
                txtLogin.Text = Page.UserInfo.LOGIN;
                txtEmail.Text = Page.UserInfo.EMAIL;
                litFIO.Text = Page.UserInfo.LAST_NAME + " " + Page.UserInfo.NAME + " " + Page.UserInfo.SECOND_NAME;
            }
            else
            {
                // The single-argument Redirect ends the response, so the list building and record
                // loading below run only for authenticated users.
                Response.Redirect("~/Login.aspx");
            }

            // The context is created per request and disposed at the end of the block; both
            // dropdowns are filled only on the first request and then kept across postbacks by
            // view state.
            using (QPDataContext dc = new QPDataContext())
            {
                //регионы
                var allRegions = from r in dc.Region where r.Parent_ID == null orderby r.Title select r;
                // The blank entry carries "-1", and SaveRegistrationData converts whatever value
                // is selected, so choosing it stores -1 as the region id.
                DropDownListRegion.Items.Add(new ListItem("", "-1"));
                foreach (var reg in allRegions)
                {
                    // Runs one query per top-level region to fetch its children sorted by title; a
                    // top-level region without children adds no entries at all.
                    var itemsRegions = from it in dc.Region where it.Parent_ID == reg.Id orderby it.Title select it;
                    int i = 0;
                    foreach (var itRe in itemsRegions)
                    {
                        // Only the first child opens a new group labelled with the parent's title;
                        // later children inherit it. For example, parents A (children a1, a2) and
                        // B (child b1) give group A with a1 and a2, then group B with b1.
                        if (i == 0)
                        {
                            DropDownListRegion.ExtendedItems.Add(new SharpPieces.Web.Controls.ExtendedListItem(itRe.Title, itRe.Id.ToString(), true, SharpPieces.Web.Controls.ListItemGroupingType.New, reg.Title));
                            i++;
                        }
                        else
                        {
                            DropDownListRegion.ExtendedItems.Add(new SharpPieces.Web.Controls.ExtendedListItem(itRe.Title, itRe.Id.ToString(), SharpPieces.Web.Controls.ListItemGroupingType.Inherit));
                        }
                    }
                }

                //форма собственности
                var allFormOrg = from fr in dc.FormOrganization select fr;
                // SaveRegistrationData maps the "-1" value of this blank entry to a null form id.
                DropDownListForm.Items.Add(new ListItem("", "-1"));
                foreach (var formOrg in allFormOrg)
                {
                    DropDownListForm.Items.Add(new ListItem(formOrg.Title, formOrg.Id.ToString()));
                }

                //поиск юзера
                var curentUsers = from u in dc.UsersArticles where u.UserId == Convert.ToUInt32(Page.UserInfo.USER_ID) select u;
                // Null when the user has never saved the profile; the form then keeps only the
                // account values set above.
                Users curentUser = curentUsers.FirstOrDefault();

                if (curentUser != null)
                {
                    // A confirmed stored email is shown instead of the account email.
                    if (curentUser.IsEmailConfirmed == true)
                    {
                        txtEmail.Text = curentUser.Email;
                    }
                  
                    if (curentUser.Index != null)
                    {
                        TextBoxIndex.Text = curentUser.Index;
                    }
                    else
                    {
                        txtEmail.Text = Page.UserInfo.EMAIL;
                    }

                    TextBoxCity.Text = curentUser.City;
                    // Mirrors SaveRegistrationData: a stored form id selects the dropdown entry,
                    // while free text is restored into TextBoxRegion with CheckBox1 ticked. A
                    // stored id wins, so form text left over from an earlier save is ignored.
                    if (curentUser.FormReferense_ID != null)
                    {
                        DropDownListForm.SelectedValue = curentUser.FormReferense_ID.ToString();
                    }
                    else if (curentUser.Form != null && curentUser.FullProfile == true)
                    {
                        CheckBox1.Checked = true;
                        TextBoxRegion.Visible = true;
                        TextBoxRegion.Text = curentUser.Form;
                    }
                    TextBoxHome.Text = curentUser.House;
                    TextBoxStree.Text = curentUser.Street;
                    txtINN.Text = curentUser.INN;
                    TextBoxNameCompany.Text = curentUser.Company;
                    if (curentUser.Region_ID != null)
                    {
                        DropDownListRegion.SelectedValue = curentUser.Region_ID.ToString();
                    }

                    //Телефон
                    if (curentUser.Phone != null)
                    {
                        // Parses the string SaveRegistrationData writes as "p0(p1)p2, q0(q1)q2".
                        // For "1(23)456, 7(89)012", the first part yields Phone1 "23" and Phone2
                        // "456", and the part after the comma yields Phone1Add "89" and Phone2Add
                        // "012". The text before "(" is not restored into any field.
                        if (curentUser.Phone.Contains(","))
                        {
                            Phone1.Text = curentUser.Phone.Split(',').First().Split('(').Last().Split(')').First();
                            Phone2.Text = curentUser.Phone.Split(',').First().Split('(').Last().Split(')').Last();
                            Phone1Add.Text = curentUser.Phone.Split(',').Last().Split('(').Last().Split(')').First();
                            Phone2Add.Text = curentUser.Phone.Split(',').Last().Split('(').Last().Split(')').Last();
                            ButtonAddPhone.Visible = false;
                            PlaceHolderAddPhone.Visible = true;
                        }
                        else
                        {
                            // Single number, e.g. "1(23)456" gives "23" and "456". Without
                            // parentheses, both fields receive the whole string.
                            Phone1.Text = curentUser.Phone.Split(',').First().Split('(').Last().Split(')').First();
                            Phone2.Text = curentUser.Phone.Split(',').First().Split('(').Last().Split(')').Last();
                        }
                    }

                    //ФИО
                    if (curentUser.FullProfile == true)
                    {
                        // After a full save, the names and email from the record replace the
                        // account values filled at the top of the method.
                        txtFirstName.Text = curentUser.FirstName;
                        txtLastName.Text = curentUser.LastName;
                        txtMiddleName.Text = curentUser.MiddleName;
                        txtEmail.Text = curentUser.Email;
                    }
                    else
                    {
                        // Shown when FullProfile is false or null; every save sets it to true.
                        PlaceHolderNotFull.Visible = true;
                    }

                    //Подписыван или нет
                    if (curentUser.IsSubscriber != true && curentUser.IsSubscriber != null)
                    {
                        // The placeholder appears only when IsSubscriber is explicitly false; null
                        // is treated like true and hides it.
                        PlaceHolderSubscruber.Visible = true;
                    }
                    else
                    {
                        PlaceHolderSubscruber.Visible = false;
                    }

                    //Если Email не подтвержден
                    if (curentUser.IsEmailConfirmed != true && curentUser.IsEmailConfirmed != null)
                    {
                        //если есть регистрация
                        if (curentUser.FullProfile != false)
                        {
                            // FullProfile true or null lets the user choose whether to resend the
                            // confirmation.
                            PlaceHolderChkbEmailConfirm.Visible = true;
                        }
                        else
                        {
                            PlaceHolderChkbEmailConfirm.Visible = false;
                            // For a profile not yet completed, the box is hidden but ticked. A
                            // save therefore takes the resend branch in SaveRegistrationData,
                            // which already applies when FullProfile is false.
                            CheckBoxEmailConfirm.Checked = true;
                        }
                        PlaceHolderEMC.Visible = true;
                    }
                    else
                    {
                        PlaceHolderChkbEmailConfirm.Visible = false;
                        PlaceHolderEMC.Visible = false;
                    }
                }
            }
            if (Page.IsAuthenticated)
            {
                // The login cannot be changed through this form by a signed-in user.
                txtLogin.Enabled = false;
            }
            else
            {
                txtLogin.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true when the tools service lists at least one user for the email; a null or
        /// empty list means the address is free. Filters other than the email are passed as null.
        /// </summary>
        private bool IsEmailExists(string email)
        {
            string xmlUser = null;
            arResultUserInfoList[] userInfoList;
            Page.ToolsService.GetBitrixUsersList(null, null, null, email, out xmlUser, out userInfoList);
            return userInfoList != null && userInfoList.Length != 0;
        }

        /// <summary>
        /// Writes the form into the local Users record keyed by the account's user id, creating it
        /// when absent. It may send a confirmation email before saving. It is called only after the
        /// account update has succeeded, so any exception here reaches the catch in
        /// btnRegister_Click.
        /// </summary>
        private void SaveRegistrationData()
        {
            int userId = Convert.ToInt32(Page.UserInfo.USER_ID);

            bool isNew = false;

            using (QPDataContext dc = new QPDataContext())
            {
                string phone = String.Empty;
                // Builds the format parsed back in Page_Load: "p0(p1)p2", with ", q0(q1)q2"
                // appended when the second number's last part is not empty, e.g. "1(23)456,
                // 7(89)012".
                if (Phone2Add.Text != "")
                {
                    phone = String.Format("{0}({1}){2}, {3}({4}){5}", Phone0.Text, Phone1.Text, Phone2.Text, Phone0Add.Text, Phone1Add.Text, Phone2Add.Text);
                }
                else
                {
                    phone = String.Format("{0}({1}){2}", Phone0.Text, Phone1.Text, Phone2.Text);
                }

                var currentUser = (from u in dc.UsersArticles where u.UserId == userId select u).FirstOrDefault();
                // A new record gets the user id and the current time as registration date, and
                // isNew sends it to InsertOnSubmit below.
                if (currentUser == null)
                {
                    currentUser = new Users();
                    currentUser.UserId = userId;
                    currentUser.RegDate = DateTime.Now;
                    isNew = true;
                }

                currentUser.FirstName = txtFirstName.Text;
                currentUser.MiddleName = txtMiddleName.Text;
                currentUser.LastName = txtLastName.Text;

                // Triggers when the typed email differs from the stored one, the resend box is
                // ticked, or the profile was never completed. The record is then marked
                // unconfirmed, the new address is stored and a confirmation letter is sent.
                if (currentUser.Email != txtEmail.Text || CheckBoxEmailConfirm.Checked || currentUser.FullProfile == false)
                {
                    currentUser.IsEmailConfirmed = false;
                    currentUser.Email = txtEmail.Text;

                    // The code is an HMAC of the user id, so it is the same for a user on every
                    // request as long as the configured key does not change.
                    string confCode = GetMD5(Page.UserInfo.USER_ID.ToString());
                    // The link comes from plain text replacement, so it points to
                    // ConfPassword.aspx only when the current URL contains exactly "Profile.aspx";
                    // the code is appended after "code=".
                    string confUrl = HttpContext.Current.Request.Url.ToString().Replace("Profile.aspx", "ConfPassword.aspx?code=") + confCode;
                    
                    Email emailConf = new Email();
                    // The XML body is produced by ConfirmEmail.xslt. Name, link and login are
                    // escaped for XML so characters like "<" or "&" cannot break the document.
                    emailConf.Body = String.Format("<data><full-name>{0}</full-name><url>{1}</url><id>{2}</id><login>{3}</login></data>", System.Security.SecurityElement.Escape(Page.UserInfo.LAST_NAME + " " + Page.UserInfo.NAME + " " + Page.UserInfo.SECOND_NAME), System.Security.SecurityElement.Escape(confUrl), Page.UserInfo.USER_ID, System.Security.SecurityElement.Escape(Page.UserInfo.LOGIN));
                    // A missing app setting makes ToString throw here, before anything is saved;
                    // the caller shows the message.
                    emailConf.Subject = ConfigurationSettings.AppSettings["EmailSubject"].ToString();
                    emailConf.From = ConfigurationSettings.AppSettings["EmailFrom"].ToString();
                    emailConf.Recipients = new string[] { txtEmail.Text };
                    // Server.MapPath with a bare name resolves relative to the current request's
                    // folder, so the template must sit beside the page.
                    emailConf.TransformTemplate = File.ReadAllText(Server.MapPath("ConfirmEmail.xslt"));
                    SenderClient client = new SenderClient();
                    
                    // The letter goes out before SubmitChanges, so if saving fails afterwards the
                    // user still receives it.
                    client.Send(new Email[] { emailConf });
                }

                currentUser.Login = txtLogin.Text;
                currentUser.Region_ID = Convert.ToInt32(DropDownListRegion.SelectedValue);
                currentUser.City = TextBoxCity.Text;
                currentUser.Street = TextBoxStree.Text;
                currentUser.House = TextBoxHome.Text;
                currentUser.INN = txtINN.Text;
                currentUser.Phone = phone;
                currentUser.Company = TextBoxNameCompany.Text;
                currentUser.Index = TextBoxIndex.Text;

                // Set on every save, which is what makes Page_Load prefer the stored names and
                // hide PlaceHolderNotFull next time.
                currentUser.FullProfile = true;
                // Free text clears the form id. In the else branch any earlier Form text stays in
                // the record but is ignored on load, because the id is checked first.
                if (CheckBox1.Checked)
                {
                    currentUser.Form = TextBoxRegion.Text;
                    currentUser.FormReferense_ID = null;
                }
                else
                {
                    currentUser.FormReferense_ID = DropDownListForm.SelectedValue == "-1" ? null : (int?)Convert.ToInt32(DropDownListForm.SelectedValue);
                }

                // An existing record is already tracked by this context, so only a new one must be
                // attached before SubmitChanges.
                if (isNew)
                {
                    dc.UsersArticles.InsertOnSubmit(currentUser);
                }

                dc.SubmitChanges();
            }
            
        }

        /// <summary>
        /// Reveals the second phone fields, the same state Page_Load restores when the stored phone
        /// contains a comma.
        /// </summary>
        protected void ButtonAddPhone_Click(object sender, EventArgs e)
        {
            ButtonAddPhone.Visible = false;
            PlaceHolderAddPhone.Visible = true;
        }

        /// <summary>
        /// TextBoxRegion is visible only while CheckBox1 is ticked; SaveRegistrationData reads the
        /// text only in that case.
        /// </summary>
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox1.Checked)
            {
                TextBoxRegion.Visible = true;
            }
            else
            {
                TextBoxRegion.Visible = false;
            }
        }

        /// <summary>
        /// Checks the email, updates the account, chooses a message and, on success, saves the
        /// local record and hides the data block. Any exception ends up as an encoded message in
        /// labelMsg.
        /// </summary>
        protected void btnRegister_Click(object sender, ImageClickEventArgs e)
        {
            string result = null;
            bool success = false;
            labelMsg.Text = "";
            try
            {
                // The existing-email lookup is skipped when a signed-in user keeps their own
                // address; the comparison ignores case, so "A@x" and "a@x" count as unchanged.
                if (!Page.IsAuthenticated || (Page.IsAuthenticated && !string.Equals(txtEmail.Text, Page.UserInfo.EMAIL, StringComparison.InvariantCultureIgnoreCase)))
                {
                    if (IsEmailExists(txtEmail.Text))
                    {
                        labelMsg.Text = "<div style='color:Red'>Данный email уже существует</div>";
                        return;
                    }
                }
                if (Page.IsAuthenticated)
                {
                    UserUpdate userUpdate = new UserUpdate()
                                                {
                                                    EMAIL = txtEmail.Text,
                                                    LAST_NAME = txtLastName.Text,
                                                    NAME = txtFirstName.Text,
                                                    SECOND_NAME = txtMiddleName.Text,
                                                    PASSWORD = txtPassword.Text,
                                                    CONFIRM_PASSWORD = txtPasswordConfirm.Text
                                                };
                    // The service reports success with the result "0"; otherwise result holds the
                    // text shown in red.
                    success = string.Equals(Page.UserService.UpdateUserInfo(userUpdate, ref result), "0", StringComparison.InvariantCultureIgnoreCase);
                    //результат обновления профиля
                    using (QPDataContext dc = new QPDataContext())
                    {
                        int userId = Convert.ToInt32(Page.UserInfo.USER_ID);
                        // The record is read before SaveRegistrationData runs and tested with the
                        // same condition it uses, so the text mentions the confirmation letter
                        // exactly when one is about to be sent.
                        Users currentUser = (from u in dc.UsersArticles where u.UserId == userId select u).FirstOrDefault();
                        if (currentUser != null)
                        {
                            if (currentUser.Email != txtEmail.Text || CheckBoxEmailConfirm.Checked || currentUser.FullProfile == false)
                            {
                                // IsRegistered chooses between the "changed" and "added" wording;
                                // the red text tells the user to follow the emailed link.
                                labelMsg.Text = success ? (IsRegistered ? "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!" +
                                    "</p><p>Вы успешно изменили данные в Вашем профиле." +
                                    "<br/>Запомните свой логин и пароль." +
                                    "</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, " +
                                    "и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, " +
                                "поскольку никто не сможет его вам сообщить.</p> <p style='color:red'>Кроме того, на Ваш электронный адрес выслано автоматическое письмо. " + 
                                "Необходимо зайти в свой электронный почтовый ящик и перейти по указанной ссылке. Таким образом, ваша регистрация будет подтверждена.</p>" + 
                                    "<p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.</p>"
                                    : "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!" +
                                    "</p><p>Вы успешно добавили данные в Ваш профиль." +
                                    "<br/>Запомните свой логин и пароль." +
                                    "</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, " +
                                    "и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, " +
                                "поскольку никто не сможет его вам сообщить. </p><p style='color:red'>Кроме того, на Ваш электронный адрес выслано автоматическое письмо. " +
                                "Необходимо зайти в свой электронный почтовый ящик и перейти по указанной ссылке. Таким образом, ваша регистрация будет подтверждена.</p>" +
                                    "<p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.</p>") : "<p style='color:red'>" + result + "</p>";
                            }
                            else
                            {
                                labelMsg.Text = success ? (IsRegistered ? "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!" +
                                    "</p><p>Вы успешно изменили данные в Вашем профиле." +
                                    "<br/>Запомните свой логин и пароль." +
                                    "</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, " +
                                    "и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, " +
                                    "поскольку никто не сможет его вам сообщить. </p>" +
                                    "<p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года."
                                    : "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!" +
                                    "</p><p>Вы успешно добавили данные в Ваш профиль." +
                                    "<br/>Запомните свой логин и пароль." +
                                    "</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, " +
                                    "и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, " +
                                    "поскольку никто не сможет его вам сообщить. </p>" +
                                    "<p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.") : "<p style='color:red'>" + result + "</p>";
                            }
                        }
                        else
                        {
                            // Without a stored record, both wordings include the confirmation
                            // letter paragraph.
                            labelMsg.Text = success ? (IsRegistered ? "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!" +
                                    "</p><p>Вы успешно изменили данные в Вашем профиле." +
                                    "<br/>Запомните свой логин и пароль." +
                                    "</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, " +
                                    "и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, " +
                                "поскольку никто не сможет его вам сообщить. </p> <p style='color:red'>Кроме того, на Ваш электронный адрес выслано автоматическое письмо. " +
                                "Необходимо зайти в свой электронный почтовый ящик и перейти по указанной ссылке. Таким образом, ваша регистрация будет подтверждена.</p>" +
                                    "<p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.</p>"
                                    : "<p>Уважаемый коллега, " + txtLastName.Text + " " + txtFirstName.Text + " " + txtMiddleName.Text + "!" +
                                    "</p><p>Вы успешно добавили данные в Ваш профиль." +
                                    "<br/>Запомните свой логин и пароль." +
                                    "</p><p>Обращаем ваше внимание, что Ваш пароль хранится в нашей системе в зашифрованном виде, " +
                                    "и в случае его потери, необходимо воспользоваться функцией <a href='PasswordRecovery.aspx'>«Смены пароля»</a>, " +
                                "поскольку никто не сможет его вам сообщить. </p> <p style='color:red'>Кроме того, на Ваш электронный адрес выслано автоматическое письмо. " +
                                "Необходимо зайти в свой электронный почтовый ящик и перейти по указанной ссылке. Таким образом, ваша регистрация будет подтверждена.</p>" +
                                    "<p> P.S. Электронная книга «Бюджетный учет. Годовой отчет 2010» будет опубликована на сайте с 15 декабря 2010 года.</p>") : "<p style='color:red'>" + result + "</p>";
                        }
                    }
                }
                else
                {
                    // Guests are sent to the login page; success stays false, so nothing is saved.
                    Response.Redirect("Login.aspx");
                }

                // The local record is written only after the account update succeeded; if it is
                // skipped, the account and the record can differ.
                if (success)
                {
                    SaveRegistrationData();
                    divRegData.Visible = false;
                }
            }
            catch (Exception error)
            {
                // The exception text is HTML-encoded because labelMsg renders markup.
                labelMsg.Text = "<p style='color:red'>" + HttpUtility.HtmlEncode(error.Message) + "</p>";
            }
        }

        /// <summary>
        /// Despite the name, this computes an HMAC-MD5 keyed with the UTF-8 bytes of the
        /// ConfirmationCodeKey setting over the UTF-16 bytes of the input. A missing setting makes
        /// GetBytes throw.
        /// </summary>
        protected string GetMD5(string code)
        {
            Byte[] encodedBytes = System.Text.Encoding.Unicode.GetBytes(code);
            Byte[] hashedDataBytes;
            using (HMACMD5 md5Hasher = new HMACMD5(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["ConfirmationCodeKey"])))
                hashedDataBytes = md5Hasher.ComputeHash(encodedBytes);
            string hash = string.Empty;
            // The 16 hash bytes become 32 lowercase hex characters, two per byte, e.g. byte 10
            // becomes "0a".
            foreach (byte b in hashedDataBytes) hash += string.Format("{0:x2}", b);
            return hash;
        }

        /// <summary>
        /// Returns true when the pay-access check for the INN, the configured lot and a fixed date
        /// range returns an entry whose id equals the second argument, using exact, case-sensitive
        /// string equality.
        /// </summary>
        protected bool IsSubscriber(string inn, string bitrixId)
        {
            bool result = false;
            using (ToolsService toolsService = new ToolsService())
            {
                ArCheckPayAccessList[] checkPayAccessInfoList;
                string xmlResult;
                // The service call sits outside the try, so its exceptions reach the caller; only
                // the scan of the results below is guarded.
                toolsService.CheckPayAccess(inn, null, null, null, null, Settings.Default.LotID, null, "2010-07-07", "2010-12-31", out xmlResult, out checkPayAccessInfoList);
                try
                {
                    if (checkPayAccessInfoList != null)
                    {
                        for (int i = 0; i < checkPayAccessInfoList.Length; i++)
                        {
                            // The loop does not stop at a match, but the result is never reset, so
                            // any single match returns true.
                            if (checkPayAccessInfoList[i].BITRIX_ID == bitrixId) result = true;
                        }
                    }
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
