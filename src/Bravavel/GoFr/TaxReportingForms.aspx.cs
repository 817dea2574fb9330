/*
 * Chooses the master page for each request from CMS data before the page initializes, and sends
 * the user back to the same URL once a login succeeds.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Quantumart;
using System.Net.Mail;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.GoFr.Controls;

namespace Bravavel.GoFr
{
    public partial class TaxReportingForms : BasePage
    {
        /// <summary>
        /// PreInit is used because ASP.NET accepts a MasterPageFile change only up to this stage.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            using (QPDataContext context = new QPDataContext())
            {


                // Finds the page record whose title equals the URL's last path segment, e.g.
                // "/a/Tax.aspx?y=1" gives "Tax.aspx", and takes the title of the template it links
                // to.
                string layoutName = (from p in context.Pages
                                     from mp in context.TemplatesArticles
                                     where p.Title == Request.Url.ToString().Split('?').First().Split('/').Last()
                                     && p.RelationMasterPage_ID == mp.Id
                                     select mp.Title)
                                         .FirstOrDefault();


                // With no match layoutName is null, so the path becomes just "~/MasterPages/".
                Page.MasterPageFile = "~/MasterPages/" + layoutName;
            }
        }
        /// <summary>
        /// Обработчик события "Загрузка страницы"
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After login, the user stays on the current page by redirecting to its own path.
        /// </summary>
        public override void OnLoginFormAuthorized()
        {
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
