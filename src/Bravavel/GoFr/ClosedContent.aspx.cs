/*
 * Code-behind that sets the page's master page from a database lookup by URL, and reloads the page
 * once the base page reports an authorized login.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.Linq;


namespace Bravavel.GoFr
{
    using Bravavel.CACIntegration.Commons.Web;

    /// <summary>
    /// Summary description for ClosedContent
    /// </summary>
    public class ClosedContent : BasePage
    {
        protected Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;

        #region BasePage event handlers

        protected void Page_PreInit(object sender, EventArgs e)
        {

            using (QPDataContext context = new QPDataContext())
            {
                string MasterPageName = (from p in context.Pages
                                         from mp in context.TemplatesArticles
                                         where p.Title == Request.Url.ToString().Split('?').First().Split('/').Last()
                                            && p.RelationMasterPage_ID == mp.Id
                                         select mp.Title).FirstOrDefault();
                // This runs in PreInit because ASP.NET accepts a MasterPageFile change only up to
                // that stage; the joined template's Title is the file name under ~/MasterPages/.
                this.Page.MasterPageFile = "~/MasterPages/" + MasterPageName;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
                
        }

        public override void OnLoginFormAuthorized()
        {
            // PathAndQuery keeps the query string, so the same request repeats after login.
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }

        #endregion
    }
}
