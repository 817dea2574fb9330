/*
 * Master page that keeps a title string and exposes its hosting page typed as BasePage, so content
 * code can reach BasePage members.
 */
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;

using Quantumart;
using Quantumart.QPublishing.Database;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.GoFr.Controls;


namespace Bravavel.GoFr.MasterPages
{
    public partial class Site2 : System.Web.UI.MasterPage
    {
        protected string TitlePage = string.Empty;
        /// <summary>
        /// Переобъявляет базовую страницу
        /// </summary>
        public new BasePage Page
        {
            // The direct cast throws InvalidCastException when the hosting page does not derive
            // from BasePage.
            get { return (BasePage)base.Page; }
        }
    }
}
