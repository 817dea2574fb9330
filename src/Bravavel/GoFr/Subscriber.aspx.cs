/*
 * Picks this page's master page before it builds, by looking up the page's own name in Pages and
 * taking the title of its linked TemplatesArticles row.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons.ru.lorrino.users;
using Bravavel.CACIntegration.Commons.Web;
using SharpPieces.Web.Controls;
using System.Web.UI.HtmlControls;

namespace Bravavel.GoFr
{
    public partial class Subscriber : BasePage
    {        
        /// <summary>
        /// Runs in PreInit because ASP.NET allows MasterPageFile to change only up to this stage.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {

            using (QPDataContext context = new QPDataContext())
            {

                // The page name is the last '/' segment of the full URL, without its query
                // string, and must equal a Pages title exactly.
                string selectedMasterPage = (from p in context.Pages
                                             from mp in context.TemplatesArticles
                                             where p.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last() && p.RelationMasterPage_ID == mp.Id
                                             select mp.Title).FirstOrDefault();

                // The template title is used as a file name under ~/MasterPages; when nothing
                // matches it is null and the path ends at the folder.
                Page.MasterPageFile = "~/MasterPages/" + selectedMasterPage;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
