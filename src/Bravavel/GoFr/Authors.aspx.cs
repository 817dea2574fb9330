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

namespace Bravavel.GoFr
{
    public class Authors : BasePage
    {
        /// <summary>
        /// Must stay in PreInit: the master page has to be chosen before Init runs.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            using (QPDataContext context = new QPDataContext())
            {
                // Matches the stored page Title against the last URL segment, query string
                // dropped. Takes the first matching master layout title; when nothing matches,
                // the null title yields just "~/MasterPages/".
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
