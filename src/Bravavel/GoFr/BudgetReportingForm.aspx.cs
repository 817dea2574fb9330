using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Web.UI;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.GoFr.DataLayer;
using Bravavel.Commons.Utils;
using Bravavel.GoFr.Controls;

namespace Bravavel.GoFr
{
    public partial class BudgetReportingForm : BasePage
    {
        /// <summary>
        /// Runs in PreInit because MasterPageFile can only be set before the page's Init stage;
        /// setting it later throws an exception.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            using (QPDataContext context = new QPDataContext())
            {
                // The page name is the text after the last '/' of the full request URL, query
                // string dropped, so "x.aspx?a=1" finds the stored title "x.aspx". When no
                // page matches, the result is null and the path becomes "~/MasterPages/".
                string masterPageName = (from p in context.Pages
                                         from mp in context.TemplatesArticles
                                         where p.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last() && p.RelationMasterPage_ID == mp.Id
                                         select mp.Title).FirstOrDefault();
                this.Page.MasterPageFile = "~/MasterPages/" + masterPageName;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public override void OnLoginFormAuthorized()
        {
            // Redirects to the page's path and query string, so the reader comes back to this
            // same page.
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
