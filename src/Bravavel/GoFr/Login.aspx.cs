/*
 * Login page: before the page is built, it picks its master page from the database by matching the
 * page's URL file name. If the visitor is already authenticated, it adds a fixed notice to the
 * center block.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons.Web;

namespace Bravavel.GoFr
{
    public class Login : BasePage
    {
        protected Controls.CenterBlockControl CenterBlockControl1;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            using (var context = new QPDataContext())
            {
                // For ".../GoFr/Login.aspx?x=1", splitting at '?' and then at '/' leaves
                // "Login.aspx", which is compared to Pages.Title.
                string masterPageFile = (from p in context.Pages
                                         from mp in context.TemplatesArticles
                                         where p.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last() && p.RelationMasterPage_ID == mp.Id
                                         select mp.Title).FirstOrDefault();
                // ASP.NET accepts MasterPageFile only up to PreInit. If nothing matches,
                // masterPageFile is null, so the path becomes "~/MasterPages/".
                this.Page.MasterPageFile = "~/MasterPages/" + masterPageFile;
            } 
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsAuthenticated)
            {
                Literal literalMes = new Literal();
                literalMes.Text = "Вы уже авторизованы на сайте.";
                CenterBlockControl1.Controls.Add(literalMes);
            }
        }
    }
}
