// Stand-in for the SharpPieces web controls library: a DropDownList whose ExtendedItems are
// rendered in <optgroup> groups.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SharpPieces.Web.Controls
{
    /// <summary>GroupName and New open a group named by the item; GroupItem and Inherit stay in the open one.</summary>
    public enum ListItemGroupingType
    {
        GroupName,
        GroupItem,
        New,
        Inherit
    }

    public class ExtendedListItem
    {
        public ExtendedListItem(string text, string value, ListItemGroupingType groupingType)
            : this(text, value, true, groupingType, null)
        {
        }

        public ExtendedListItem(string text, string value, bool enabled, ListItemGroupingType groupingType, string groupName)
        {
            Item = new ListItem(text, value) { Enabled = enabled };
            GroupingType = groupingType;
            GroupName = groupName;
        }

        public ListItem Item { get; private set; }
        public ListItemGroupingType GroupingType { get; private set; }
        public string GroupName { get; private set; }
    }

    /// <summary>Adding an extended item adds its ListItem to the list's Items too, so selection and postback work as usual.</summary>
    public class ExtendedListItemCollection : List<ExtendedListItem>
    {
        private readonly DropDownList owner;

        internal ExtendedListItemCollection(DropDownList owner)
        {
            this.owner = owner;
        }

        public new void Add(ExtendedListItem item)
        {
            base.Add(item);
            owner.Items.Add(item.Item);
        }
    }

    public class ExtendedDropDownList : DropDownList
    {
        private ExtendedListItemCollection extendedItems;

        public ExtendedListItemCollection ExtendedItems
        {
            get { return extendedItems ?? (extendedItems = new ExtendedListItemCollection(this)); }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            Dictionary<ListItem, ExtendedListItem> extended = new Dictionary<ListItem, ExtendedListItem>();
            foreach (ExtendedListItem item in ExtendedItems)
                extended[item.Item] = item;
            bool groupOpen = false;
            foreach (ListItem item in Items)
            {
                ExtendedListItem ext;
                if (extended.TryGetValue(item, out ext) && (ext.GroupingType == ListItemGroupingType.GroupName || ext.GroupingType == ListItemGroupingType.New))
                {
                    if (groupOpen) writer.Write("</optgroup>");
                    writer.Write("<optgroup label=\"" + HttpUtility.HtmlAttributeEncode(ext.GroupName) + "\">");
                    groupOpen = true;
                }
                else if (!extended.ContainsKey(item) && groupOpen)
                {
                    writer.Write("</optgroup>");
                    groupOpen = false;
                }
                if (Page != null) Page.ClientScript.RegisterForEventValidation(UniqueID, item.Value);
                writer.Write("<option" + (item.Selected ? " selected=\"selected\"" : "") + (item.Enabled ? "" : " disabled=\"disabled\"")
                    + " value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
            }
            if (groupOpen) writer.Write("</optgroup>");
        }
    }
}
