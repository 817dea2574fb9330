// Stand-in for the outside users web service (sign-in, registration, captcha, profile update,
// checkwords and change of password). Accounts live in UsersStore; the signed-in session is a
// cookie in the caller's CookieContainer, as with the real service's client. A method answers "0"
// when it did its work, else the service's message.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Bravavel.CACIntegration.Commons.ru.lorrino.users
{
    public class UserInfo
    {
        public string USER_ID { get; set; }
        public string LOGIN { get; set; }
        public string NAME { get; set; }
        public string SECOND_NAME { get; set; }
        public string LAST_NAME { get; set; }
        public string EMAIL { get; set; }
    }

    public class UserUpdate
    {
        public string EMAIL { get; set; }
        public string NAME { get; set; }
        public string SECOND_NAME { get; set; }
        public string LAST_NAME { get; set; }
        public string PASSWORD { get; set; }
        public string CONFIRM_PASSWORD { get; set; }
    }

    public class UsersCheckwordsUSER
    {
        public string LOGIN { get; set; }
        public string CHECKWORD { get; set; }
    }

    public class UsersService
    {
        private static readonly Uri serviceUri = new Uri("http://users.service.local/");
        private const string SessionCookie = "CAC_SESSION";

        public CookieContainer CookieContainer { get; set; }

        private string SessionId
        {
            get
            {
                Cookie cookie = CookieContainer == null ? null : CookieContainer.GetCookies(serviceUri)[SessionCookie];
                return cookie == null ? null : cookie.Value;
            }
        }

        private static UserInfo ToInfo(XElement u)
        {
            return new UserInfo
            {
                USER_ID = (string)u.Attribute("id"),
                LOGIN = (string)u.Attribute("login"),
                NAME = (string)u.Attribute("name"),
                SECOND_NAME = (string)u.Attribute("secondName"),
                LAST_NAME = (string)u.Attribute("lastName"),
                EMAIL = (string)u.Attribute("email")
            };
        }

        private XElement CurrentUser(XElement root)
        {
            string sid = SessionId;
            if (sid == null) return null;
            XElement session = root.Elements("session").FirstOrDefault(s => (string)s.Attribute("id") == sid);
            return session == null ? null : UsersStore.FindUser(root, "id", (string)session.Attribute("user"));
        }

        private void StartSession(XElement root, XElement user)
        {
            string sid = UsersStore.NewToken(24);
            root.Add(new XElement("session", new XAttribute("id", sid), new XAttribute("user", (string)user.Attribute("id"))));
            if (CookieContainer == null) CookieContainer = new CookieContainer();
            CookieContainer.Add(serviceUri, new Cookie(SessionCookie, sid, "/"));
        }

        /// <summary>The signed-in user of this client's session, or null.</summary>
        public UserInfo GetCurrentUser()
        {
            return UsersStore.Use(root => { XElement u = CurrentUser(root); return u == null ? null : ToInfo(u); }, false);
        }

        /// <summary>Signs in: result is "OK", or the refusal, which errMsgDescription repeats.</summary>
        public string Authorize(string login, string password, string remember, ref string result, ref string errMsgDescription)
        {
            bool ok = UsersStore.Use(root =>
            {
                XElement u = UsersStore.FindUser(root, "login", login);
                if (u == null || (string)u.Attribute("password") != UsersStore.Hash(password)) return false;
                StartSession(root, u);
                return true;
            }, true);
            result = ok ? "OK" : "Неверный логин или пароль.";
            errMsgDescription = ok ? "" : result;
            return ok ? "0" : result;
        }

        public void LogOut(string message)
        {
            string sid = SessionId;
            UsersStore.Use(root => { root.Elements("session").Where(s => (string)s.Attribute("id") == sid).Remove(); return 0; }, true);
            if (CookieContainer != null && sid != null)
                CookieContainer.Add(serviceUri, new Cookie(SessionCookie, "", "/") { Expired = true });
        }

        /// <summary>A new captcha code; its word is shown by CaptchaImageHandler.</summary>
        public string CaptchaGetCode(string message)
        {
            string code = UsersStore.NewToken(16);
            UsersStore.Use(root => { root.Add(new XElement("captcha", new XAttribute("code", code), new XAttribute("word", UsersStore.NewToken(5)))); return 0; }, true);
            return code;
        }

        /// <summary>Registers and signs in the new account.</summary>
        public string Register(string login, string name, string secondName, string lastName, string password, string confirmPassword,
            string email, string captchaWord, string captchaSid, string gender, string personalPhone, string personalCity, ref string errorMessage)
        {
            string error = UsersStore.Use(root =>
            {
                XElement captcha = root.Elements("captcha").FirstOrDefault(c => (string)c.Attribute("code") == captchaSid);
                if (captcha != null) captcha.Remove();
                if (captcha == null || !string.Equals((string)captcha.Attribute("word"), captchaWord, StringComparison.InvariantCultureIgnoreCase))
                    return "Слово для защиты от автоматической регистрации введено неверно";
                if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(password)) return "Не указан логин или пароль.";
                if (password != confirmPassword) return "Неверное подтверждение пароля.";
                if (UsersStore.FindUser(root, "login", login) != null) return "Пользователь с таким логином уже существует.";
                if (UsersStore.FindUser(root, "email", email) != null) return "Пользователь с таким e-mail уже существует.";
                int id = root.Elements("user").Select(u => (int)u.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
                XElement user = new XElement("user", new XAttribute("id", id), new XAttribute("login", login), new XAttribute("password", UsersStore.Hash(password)),
                    new XAttribute("name", name ?? ""), new XAttribute("secondName", secondName ?? ""), new XAttribute("lastName", lastName ?? ""), new XAttribute("email", email ?? ""));
                root.Add(user);
                StartSession(root, user);
                return null;
            }, true);
            errorMessage = error;
            return error ?? "0";
        }

        /// <summary>Updates the signed-in user's names, e-mail and, when given, password.</summary>
        public string UpdateUserInfo(UserUpdate update, ref string errorMessage)
        {
            string error = UsersStore.Use(root =>
            {
                XElement u = CurrentUser(root);
                if (u == null) return "Пользователь не авторизован.";
                if (!string.IsNullOrEmpty(update.PASSWORD))
                {
                    if (update.PASSWORD != update.CONFIRM_PASSWORD) return "Неверное подтверждение пароля.";
                    u.SetAttributeValue("password", UsersStore.Hash(update.PASSWORD));
                }
                u.SetAttributeValue("email", update.EMAIL ?? "");
                u.SetAttributeValue("name", update.NAME ?? "");
                u.SetAttributeValue("secondName", update.SECOND_NAME ?? "");
                u.SetAttributeValue("lastName", update.LAST_NAME ?? "");
                return null;
            }, true);
            errorMessage = error;
            return error ?? "0";
        }

        /// <summary>Makes a checkword for the account with this login and e-mail.</summary>
        public string GetCheckword(string login, string email, ref string result, ref UsersCheckwordsUSER[] checkwords)
        {
            string word = UsersStore.Use(root =>
            {
                XElement u = UsersStore.FindUser(root, "login", login);
                if (u == null || !string.Equals((string)u.Attribute("email"), email, StringComparison.InvariantCultureIgnoreCase)) return null;
                string checkword = UsersStore.NewToken(8);
                u.SetAttributeValue("checkword", checkword);
                return checkword;
            }, true);
            result = word == null ? "Пользователь с таким логином и e-mail не найден." : "OK";
            checkwords = word == null ? null : new[] { new UsersCheckwordsUSER { LOGIN = login, CHECKWORD = word } };
            return word == null ? result : "0";
        }

        /// <summary>Sets a new password when the checkword is the account's.</summary>
        public string ChangePassword(string login, string checkword, string password, string confirmPassword, ref string result)
        {
            string error = UsersStore.Use(root =>
            {
                XElement u = UsersStore.FindUser(root, "login", login);
                if (u == null || string.IsNullOrEmpty(checkword) || (string)u.Attribute("checkword") != checkword) return "Неверное контрольное слово.";
                if (string.IsNullOrEmpty(password) || password != confirmPassword) return "Неверное подтверждение пароля.";
                u.SetAttributeValue("password", UsersStore.Hash(password));
                u.SetAttributeValue("checkword", null);
                return null;
            }, true);
            result = error ?? "OK";
            return error ?? "0";
        }
    }
}
