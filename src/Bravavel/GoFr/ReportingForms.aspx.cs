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
/// <summary>
/// Код страницы, соответствующей шаблону "Отчетные формы"
/// <example>
/// Устанавливает свойство страницы MasterPageFile
/// </example>
/// </summary>
namespace Bravavel.GoFr
{
    /// <summary>
    /// Класс, реализующий установку мастер-страницы
    /// </summary>
    public partial class ReportingForms : BasePage
    {
        /// <summary>
        /// Событие перед инициализацией страницы
        /// </summary>
        /// <param name="sender">объект отправителя</param>
        /// <param name="e">параметры события</param>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The context is disposed when this block ends, so the layout name has to be read
            // inside it.
            using (QPDataContext context = new QPDataContext())
            {


                // The page is matched by the last URL segment without its query string, e.g.
                // "/app/Forms.aspx?id=5" gives "Forms.aspx".
                // FirstOrDefault yields null when nothing matches.
                string layoutName = (from p in context.Pages
                                     from mp in context.TemplatesArticles
                                     where p.Title == Request.Url.ToString().Split('?').First().Split('/').Last()
                                     && p.RelationMasterPage_ID == mp.Id
                                     select mp.Title)
                                         .FirstOrDefault();


                // This must be set in PreInit, because the master page cannot change later. A null
                // layout name gives "~/MasterPages/", which is not a master file.
                Page.MasterPageFile = "~/MasterPages/" + layoutName;
            }
        }
        /// <summary>
        /// Обработчик события "Загрузка страницы"
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public override void OnLoginFormAuthorized()
        {
            // The redirect target is the page's path and query string, so the browser returns to
            // the same page.
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
