/*
 * Chooses this page's master page from the database by its URL, and reloads the same URL after a
 * login. The page name is matched against Pages titles, joined to TemplatesArticles through
 * RelationMasterPage_ID.
 */
using System;
using System.Data.Linq.SqlClient;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Bravavel.CACIntegration.Commons.ru.lorrino.users;
using Bravavel.CACIntegration.Commons.Web;

namespace Bravavel.GoFr
{
    public partial class ReportingFormsofChildren : BasePage
    {

        /// <summary>
        /// PreInit is the last point in the ASP.NET page lifecycle where MasterPageFile may be set.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {

            using (QPDataContext context = new QPDataContext())
            {

                // The page name is the last '/' segment of the URL with the query removed, e.g.
                // ".../ReportingFormsofChildren.aspx?id=5" gives "ReportingFormsofChildren.aspx".
                string selectedMasterPage = (from p in context.Pages
                                             from mp in context.TemplatesArticles
                                             where p.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last() && p.RelationMasterPage_ID == mp.Id
                                             select mp.Title).FirstOrDefault();

                // With no matching row the title is null, and the path becomes just
                // "~/MasterPages/".
                Page.MasterPageFile = "~/MasterPages/" + selectedMasterPage;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After sign-in, the same page is requested again by its path and query so it renders
        /// for the authorized user.
        /// </summary>
        public override void OnLoginFormAuthorized()
        {
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }

    }

}
