/*
 * Binds the menu repeater to every menu article joined to its page, sorted by OrderBy, exposing
 * titl and refer for the markup, on every load including postbacks.
 */
using System;
using System.Data.Linq;
using System.Linq;

namespace Bravavel.GoFr.Controls
{
	public class MenuControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Repeater RepeaterMenu;
		protected int i = 0;
		protected void Page_Load(object sender, EventArgs e)
		{
			using (var context = new QPDataContext())
			{
				var menu = from refer in context.MenuArticles
						   from page in context.Pages
						   where refer.RelationPage_ID == page.Id
						   orderby refer.OrderBy
						   select new { titl = refer.Title, refer = page.Title };
				// The query stays lazy; DataBind enumerates it while the context is still open.
				RepeaterMenu.DataSource = menu;
				RepeaterMenu.DataBind();
			}
		}
	}
}
