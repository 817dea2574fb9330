/*
 * Code-behind for a page that only picks its master page. Page_PreInit joins Pages with
 * TemplatesArticles on the last URL segment and sets MasterPageFile under ~/MasterPages/, and
 * Page_Load does nothing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web;
using System.Linq.Expressions;

namespace Bravavel.GoFr
{
    public class FullRegistration : Bravavel.CACIntegration.Commons.Web.BasePage
    {
        protected Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            using (QPDataContext context = new QPDataContext())
            {
                // The lookup hits the database on every request, through a context that the using
                // block disposes.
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
    }
}
