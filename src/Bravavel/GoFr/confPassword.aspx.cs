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
    public partial class ConfPassword : BasePage
    {
        /// <summary>
        /// Обработчик события "Загрузка страницы"
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The redirect reloads this page after authorization, so the page is requested again in
        /// the authenticated state.
        /// </summary>
        public override void OnLoginFormAuthorized()
        {
            // The path keeps the whole query string, so parameters survive the redirect.
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
