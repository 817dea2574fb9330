using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons.Web;
using SharpPieces.Web.Controls;
namespace Bravavel.GoFr
{
	public partial class ReportingExtrabudgetaryFunds : BasePage
	{
		/// <summary>
		/// The master page has to be set in PreInit, because ASP.NET rejects a change to
		/// MasterPageFile after that event.
		/// </summary>
		protected void Page_PreInit(object sender, EventArgs e)
		{
			using (var context = new QPDataContext())
			{
				// Pages are matched by Title against the last URL segment, query string dropped,
				// so "x.aspx?id=1" finds the page "x.aspx".
				var masterPage = context.Pages
					.SelectMany(p => context.TemplatesArticles, (p, mp) => new
					{
						p,
						mp
					})
					.Where(pair => 
						pair.p.Title == HttpContext.Current.Request.Url.ToString().Split('?').First().Split('/').Last() && 
						pair.p.RelationMasterPage_ID == pair.mp.Id)
					.Select(pair => pair.mp.Title)
					.FirstOrDefault();
				// With no match masterPage is null and the path becomes "~/MasterPages/", which is
				// not a master file.
				Page.MasterPageFile = "~/MasterPages/" + masterPage;
			}
		}
		protected void Page_Load(object sender, EventArgs e)
		{
		}

		public override void OnLoginFormAuthorized()
		{
			// Redirects to the page's path, keeping any query string.
			Response.Redirect(Request.Url.PathAndQuery);
		}
	}
}
