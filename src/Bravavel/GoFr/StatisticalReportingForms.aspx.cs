using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.GoFr.Controls;

namespace Bravavel.GoFr
{
    public class StatisticalReportingForms : BasePage
    {
        protected CenterBlockControl CenterBlockControl1;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            string masterPage;
            using (QPDataContext context = new QPDataContext())
            {
                // The page title must equal the last URL segment, without any query
                // string. If nothing matches, FirstOrDefault yields null and the path becomes the
                // bare folder.
                masterPage = context.Pages.SelectMany(p => context.TemplatesArticles, (p, mp) => new { p, mp }).Where(pair => (pair.p.Title == System.Web.HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last()) && (pair.p.RelationMasterPage_ID == pair.mp.Id)).Select(pair => pair.mp.Title).FirstOrDefault();
            }
            // MasterPageFile can only be set during PreInit.
            Page.MasterPageFile = "~/MasterPages/" + masterPage;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public override void OnLoginFormAuthorized()
        {
            // Redirects to the page's path and query string.
            Response.Redirect(System.Web.HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
