using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons;
using Bravavel.GoFr.Controls;
using Bravavel.CACIntegration.Commons.Web;
using System.Linq.Expressions;
using Bravavel.GoFr.Properties;

namespace Bravavel.GoFr
{
    public class Content : Bravavel.CACIntegration.Commons.Web.BasePage
    {
        protected CenterBlockControl CenterBlockControl1;

        /// <summary>
        /// Same per-page layout lookup as the other pages; the last URL segment drops any query
        /// string, so "a.aspx?x=1" matches the title "a.aspx".
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            using (QPDataContext context = new QPDataContext())
            {
                string masterPage = (from p in context.Pages
                                     from mp in context.TemplatesArticles
                                     where p.Title == Request.Url.ToString().Split('?').First().Split('/').Last() &&
                                          p.RelationMasterPage_ID == mp.Id
                                     select mp.Title).FirstOrDefault();
                this.Page.MasterPageFile = "~/MasterPages/" + masterPage;
            }
        }
       
        protected void Page_Load(object sender, EventArgs e)
        {
       }

        /// <summary>
        /// Redirect ends the response, so nothing after it runs; the target is the page's path
        /// and query string.
        /// </summary>
        public override void OnLoginFormAuthorized()
        {
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
