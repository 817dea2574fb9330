/*
 * Chooses a master page for each request and, on the first GET by a signed-in user who has no
 * local row yet, registers that user and emails the administrators about them. Page_PreInit joins
 * Pages with TemplatesArticles on the last URL segment to pick a template title. Page_Load looks
 * the user up by the identifier in UserInfo, inserts a Users row when none exists, and reads back
 * its stored Id. It then sends that Id with the user's details as an XML body, which the
 * AdminEmail.xslt template formats. OnLoginFormAuthorized redirects after login so that Page_Load
 * runs again with the user known.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.MailService;
using Bravavel.GoFr.Properties;
using Bravavel.CACIntegration.Commons.Web;

namespace Bravavel.GoFr
{
    public class Default : Bravavel.CACIntegration.Commons.Web.BasePage
    {
        protected Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            using (QPDataContext context = new QPDataContext())
            {
                // The page key is the last URL segment without its query string; a trailing
                // slash gives an empty key; with no match the result is null and the path
                // becomes "~/MasterPages/", which fails to load.
                string masterPage = (from p in context.Pages
                                     from mp in context.TemplatesArticles
                                     where p.Title == Request.Url.ToString().Split('?').First().Split('/').Last() &&
                                          p.RelationMasterPage_ID == mp.Id
                                     select mp.Title).FirstOrDefault();
                // MasterPageFile can only be set during PreInit, so this assignment must stay in
                // this handler and cannot move to Page_Load.
                this.Page.MasterPageFile = "~/MasterPages/" + masterPage;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsAuthenticated)
            {
                using (var context = new QPDataContext())
                {
                    // Skipping postbacks means the lookup, the insert and the mail happen on the
                    // initial GET, not on every form submit.
                    if (!IsPostBack)
                    {

                        // A null result means the signed-in user has no row in UsersArticles yet,
                        // which is the only case that leads to an insert and a mail.
                        Users user = context.UsersArticles.Where(u => u.UserId == Convert.ToUInt32(UserInfo.USER_ID)).FirstOrDefault();


                        if (user == null)
                        {
                            user = new Users();
                            user.FirstName = UserInfo.NAME;
                            user.MiddleName = UserInfo.SECOND_NAME;
                            user.LastName = UserInfo.LAST_NAME;
                            user.Login = UserInfo.LOGIN;
                            user.UserId = Convert.ToInt32(UserInfo.USER_ID);
                            user.Email = UserInfo.EMAIL;

                            context.UsersArticles.InsertOnSubmit(user);
                            // SubmitChanges writes the row before the query below, so that query
                            // can read the Id the database assigned to it.
                            context.SubmitChanges();

                            int id = 0;
                            // The stored Id goes into the <id> element of the mail, and the
                            // external USER_ID goes into the element after it; FirstOrDefault
                            // yields 0 if the row is not found.
                            id = context.UsersArticles.Where(i => i.UserId == Convert.ToInt32(UserInfo.USER_ID)).Select(i => i.Id).FirstOrDefault();

                            // The format fills fifteen elements by position, {0} to {14}. Login,
                            // full name and email pass through SecurityElement.Escape, so
                            // characters such as < and & do not break the XML. The last nine
                            // elements, from phone to inn, are always empty here.
                            Email email = new Email()
                                               {
                                                   Body = string.Format(
                                "<data><login>{0}</login><date>{1}</date><id>{2}</id><bitrixId>{3}</bitrixId><full-name>{4}</full-name><email>{5}</email><phone>{6}</phone><region>{7}</region><index>{8}</index><city>{9}</city><street>{10}</street><home>{11}</home><form>{12}</form><company>{13}</company><inn>{14}</inn></data>",
                                 System.Security.SecurityElement.Escape(UserInfo.LOGIN),
                                                       DateTime.Now.ToShortDateString(),
                                                       id.ToString(),
                                 UserInfo.USER_ID,
                                 System.Security.SecurityElement.Escape(UserInfo.LAST_NAME + " " + UserInfo.NAME + " " + UserInfo.SECOND_NAME), System.Security.SecurityElement.Escape(UserInfo.EMAIL),
                                 string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                 string.Empty, string.Empty, string.Empty),
                                                   Subject = Settings.Default.EmailAdminSubject,
                                                   From = Settings.Default.EmailAdmin,
                                                   Recipients = new string[] { Settings.Default.EmailAdminRecep },
                                                   TransformTemplate = System.IO.File.ReadAllText(Server.MapPath("AdminEmail.xslt"))
                                               };

                            // Reached only right after a new row is inserted, so the
                            // administrators get one mail for each newly seen user.
                            SenderClient sc = new SenderClient();
                            sc.Send(new Email[] { email });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After login, redirects to the same path and query string, so a fresh GET runs
        /// Page_Load with the user signed in.
        /// </summary>
        public override void OnLoginFormAuthorized()
        {
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
