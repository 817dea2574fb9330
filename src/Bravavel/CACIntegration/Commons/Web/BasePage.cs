using System;
using System.Configuration;
using System.Net;
using System.Web.UI;
using Bravavel.CACIntegration.Commons.ru.lorrino.tools;
using Bravavel.CACIntegration.Commons.ru.lorrino.users;

namespace Bravavel.CACIntegration.Commons.Web
{
    /// <summary>
    /// Base of the site's pages: the visitor's session with the users service (its cookies) and the
    /// signed-in user's info are kept in the ASP.NET session.
    /// </summary>
    public class BasePage : Page
    {
        private const string CookiesKey = "CACCookies";
        private const string UserInfoKey = "CACUserInfo";

        /// <summary>The captcha picture's address; the code of the captcha is appended to it.</summary>
        public static string CACCaptchaUrl
        {
            get { return ConfigurationManager.AppSettings["CACCaptchaUrl"]; }
        }

        public UsersService UserService
        {
            get
            {
                CookieContainer cookies = Session[CookiesKey] as CookieContainer;
                if (cookies == null)
                    Session[CookiesKey] = cookies = new CookieContainer();
                return new UsersService { CookieContainer = cookies };
            }
        }

        public ToolsService ToolsService
        {
            get { return new ToolsService(); }
        }

        /// <summary>The signed-in user, asked of the users service once and then cached; null for a guest.</summary>
        public UserInfo UserInfo
        {
            get
            {
                UserInfo info = Session[UserInfoKey] as UserInfo;
                if (info == null)
                {
                    info = UserService.GetCurrentUser();
                    if (info != null)
                        Session[UserInfoKey] = info;
                }
                return info;
            }
        }

        public bool IsAuthenticated
        {
            get { return UserInfo != null; }
        }

        public string Authorize(string login, string password, string remember, ref string description, ref string message)
        {
            return UserService.Authorize(login, password, remember, ref description, ref message);
        }

        /// <summary>Sets a new password by the checkword; returns the service's code, "0" when done.</summary>
        public string ChangePassword(string login, string checkword, string password, string confirmPassword, out string description)
        {
            description = null;
            return UserService.ChangePassword(login, checkword, password, confirmPassword, ref description);
        }

        /// <summary>Drops the cached user info, so the next read asks the users service again.</summary>
        public void ResetAuthenticateInfo()
        {
            Session.Remove(UserInfoKey);
        }

        /// <summary>Called by the login form after a good sign-in; pages override it.</summary>
        public virtual void OnLoginFormAuthorized()
        {
            Response.Redirect(Request.RawUrl);
        }
    }
}
