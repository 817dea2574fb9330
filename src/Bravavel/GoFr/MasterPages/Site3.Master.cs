/*
 * Master page whose code-behind exposes the hosting page typed as BasePage.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Bravavel.CACIntegration.Commons.Web;

namespace Bravavel.GoFr.MasterPages
{
	public partial class Site3 : System.Web.UI.MasterPage
	{
		protected string TitlePage = string.Empty;
		/// <summary>
		/// The cast throws InvalidCastException if a page of another type uses this master.
		/// </summary>
		public new BasePage Page => (BasePage)base.Page;
	}
}
