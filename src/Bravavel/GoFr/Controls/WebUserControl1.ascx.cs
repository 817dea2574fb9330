/*
 * For a signed-in user, compares the "code" query value with a keyed MD5 hex of the user's id. On
 * a match it loads the current page's authorised-user answer and marks the user's email as
 * confirmed. If that flag was already set, it redirects to Default.aspx instead. On a mismatch it
 * loads the guest answer. Anonymous visitors see only the login placeholder. SelectAnswer hands
 * the chosen text to the markup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration;
using System.Text;
using System.Security.Cryptography;
using System.Net.Mail;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web.Controls;

namespace Bravavel.GoFr.Controls
{
    public partial class WebUserControl1 : BaseUserControl
    {
        /// <summary>
        /// Stays empty when no active page part matches the current page.
        /// </summary>
        protected string SelectAnswer = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsAuthenticated)
            {
                PlaceHolderLogin.Visible = false;
                PlaceHolderAnswer.Visible = true;
                // The comparison below is exact and case-sensitive, so the code must be the same
                // 32 lowercase hex characters that GetMD5 yields.
                string md5code = GetMD5(Page.UserInfo.USER_ID.ToString());

                if (Request.QueryString["code"] != null)
                {
                    if (md5code == Request.QueryString["code"].ToString())
                    {
                        using (QPDataContext context = new QPDataContext())
                        {
                            SelectAnswer = context.PageParts.SelectMany(sa => context.Pages,
                                                                      (sa,
                                                                       page) => new {sa, page})
                                .Where(t => t.page.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last() &&
                                             t.sa.RelationPage_ID == t.page.Id && t.sa.IsActiv == true)
                                .Select(t => t.sa.AuthUser).FirstOrDefault();
                        }
                        using (QPDataContext context = new QPDataContext())
                        {
                            var user = context.UsersArticles.Where(u => u.UserId == Convert.ToUInt32(Page.UserInfo.USER_ID)).FirstOrDefault();
                            {
                                if (user != null)
                                {
                                    var emailconf = user.IsEmailConfirmed;
                                    // The first visit with a valid code sets the flag and saves;
                                    // every later visit redirects, so the answer is shown once per
                                    // user.
                                    if (emailconf == false)
                                    {
                                        user.IsEmailConfirmed = true;
                                        context.SubmitChanges();
                                    }
                                    else
                                    {
                                        // Response.Redirect(string) ends the response, so the page
                                        // stops here.
                                        Response.Redirect("Default.aspx");
                                    }
                                }
                            };
                        }
                    }
                    else
                    {
                        // A wrong code still renders, but with the GuestUser text of the same page
                        // part.
                        using (QPDataContext context = new QPDataContext())
                        {
                            SelectAnswer = context.PageParts.SelectMany(sa => context.Pages,
                                                                      (sa,
                                                                       page) => new {sa, page})
                                .Where(t => t.page.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last() &&
                                             t.sa.RelationPage_ID == t.page.Id && t.sa.IsActiv == true)
                                .Select(t => t.sa.GuestUser).FirstOrDefault();
                        }
                    }
                }
                else
                {
                    // A signed-in user with no code parameter is sent away.
                    Response.Redirect("Default.aspx");
                }
            }
            else
            {
                PlaceHolderLogin.Visible = true;
                PlaceHolderAnswer.Visible = false;

            }
        }



        /// <summary>
        /// Returns HMAC-MD5 of the UTF-16LE bytes of the input, keyed with the UTF-8 bytes of the
        /// ConfirmationCodeKey app setting, as lowercase hex.
        /// </summary>
        protected string GetMD5(string code)
        {
            byte[] tmpSource;
            byte[] tmpHash;
            tmpSource = ASCIIEncoding.Unicode.GetBytes(code);
            using (HMACMD5 md5 = new HMACMD5(Encoding.UTF8.GetBytes(System.Configuration.ConfigurationManager.AppSettings["ConfirmationCodeKey"])))
                tmpHash = md5.ComputeHash(tmpSource);

            string temp = string.Empty;
            foreach (byte k in tmpHash)
            {
                // Each of the 16 hash bytes becomes two hex digits, giving 32 characters.
                temp += string.Format("{0:x2}", k);
            }
            return temp;
        }

    }
}
