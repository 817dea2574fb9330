/*
 * Renders the current page's active parts into a repeater, each part becoming either a block of
 * guest text or a user control loaded from a path stored in the database. Page_Init fills the
 * repeater with anonymous rows holding guest and id, and the repeater's ItemCreated handler reads
 * those rows while the repeater is being bound, building each item's content.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;

namespace Bravavel.GoFr.Controls
{
    public class CenterBlockControl : System.Web.UI.UserControl
    {
        protected Repeater RepeaterCenterPanel;

        /// <summary>
        /// Binds the current page's active parts in their order, before view state loads, so the
        /// controls they load keep their state across postbacks. The page is found by the last URL
        /// segment without its query string.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            using (var context = new QPDataContext())
            {
                // Drops the query string, then keeps the text after the last slash, so
                // "/a/Home.aspx?x=1" gives "Home.aspx", which must equal a page Title exactly.
                string pageTitle = Request.Url.ToString().Split('?').First().Split('/').Last();
                RepeaterCenterPanel.DataSource = (from part in context.PageParts
                                                  from page in context.Pages
                                                  where page.Title == pageTitle && part.RelationPage_ID == page.Id && part.IsActiv == true
                                                  orderby part.OrderBy
                                                  select new { guest = part.GuestUser, id = part.RelationControls_ID }).ToList();
                RepeaterCenterPanel.DataBind();
            }
        }

        protected void RepeaterCenterPanelItemCreated(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows are handled; header, footer and separator items carry no data item.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Guest text is shown only when no control id is set; if both are set, only the
                // control below is added.
                if ((DataBinder.Eval(e.Item.DataItem, "guest") != null) && (DataBinder.Eval(e.Item.DataItem, "id") == null))
                {
                    var l = new Literal();
                    l.Text = DataBinder.Eval(e.Item.DataItem, "guest").ToString();
                    e.Item.Controls.Add(l);
                }
                if (DataBinder.Eval(e.Item.DataItem, "id") != null)
                {
                    using (var context = new QPDataContext())
                    {
                        var path = (from ctr in context.PageControls
                                    where ctr.Id == Convert.ToInt32(DataBinder.Eval(e.Item.DataItem, "id"))
                                    select ctr.Title).FirstOrDefault();

                        // The control's Title column is used as the virtual path passed to
                        // LoadControl.
                        var ctrl = LoadControl(path);
                        e.Item.Controls.Add(ctrl);
                    }
                }
            }
        }
    }
}
