/*
 * Serves a page whose master layout is chosen per request from the database: Page_PreInit finds
 * the stored page named by the URL's last segment and uses its linked layout title as the master
 * file name, and Page_Load does nothing.
 */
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
    public partial class Profile : BasePage
    {
        /// <summary>
        /// The master page must be set here, since ASP.NET throws if MasterPageFile is set after
        /// PreInit.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The context is disposed once the query has run.
            using (QPDataContext context = new QPDataContext())
            {
                // Looks up the layout by the last URL segment, query string dropped. A missing
                // match leaves the title null, giving "~/MasterPages/" as the path.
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
    }
}
