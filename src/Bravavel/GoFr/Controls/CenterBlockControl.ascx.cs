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

        protected void RepeaterCenterPanelItemCreated(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry a data item; header, footer and separator items are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Guest text is shown only when the item has no id. An item with an id gets the
                // loaded control instead, and its guest text is ignored.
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
                        // The id selects a PageControls row whose Title holds the path passed to
                        // LoadControl.
                        var path = (from ctr in context.PageControls
                                    where ctr.Id == Convert.ToInt32(DataBinder.Eval(e.Item.DataItem, "id"))
                                    select ctr.Title).FirstOrDefault();

                        var ctrl = LoadControl(path);
                        e.Item.Controls.Add(ctrl);
                    }
                }
            }
        }
    }
}
