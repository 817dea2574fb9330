/*
 * Sets the master page at PreInit by matching the request's file name against page titles. The
 * linked template's title is used as the master page file name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Bravavel.CACIntegration.Commons.Web;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Bravavel.GoFr
{
    public partial class QuickFix : Bravavel.CACIntegration.Commons.Web.BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {

            using (QPDataContext context = new QPDataContext())
	        {
                var result = context.Pages
                    .SelectMany(p => context.TemplatesArticles, (p, mp) => new { p, mp })
                    .Where(h => (h.p.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last()) && (h.p.RelationMasterPage_ID == h.mp.Id))
                    .Select(h => h.mp.Title);


                // MasterPageFile may only be set by PreInit. If no row matches, FirstOrDefault
                // gives null and the path ends at ~/MasterPages/.
                Page.MasterPageFile = "~/MasterPages/" + result.FirstOrDefault();
            }
			

        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public override void OnLoginFormAuthorized()
        {
            // Redirecting to the current path and query requests this page again.
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
