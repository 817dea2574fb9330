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
        private readonly ExtendedDropDownList owner;

        internal ExtendedListItemCollection(ExtendedDropDownList owner)
        {
            this.owner = owner;
        }

        /// <summary>Adds the item to the list's Items; an item that opens a group is noted in the list's view state.</summary>
        public new void Add(ExtendedListItem item)
        {
            base.Add(item);
            owner.Items.Add(item.Item);
            if (item.GroupingType == ListItemGroupingType.GroupName || item.GroupingType == ListItemGroupingType.New)
                owner.AddGroup(owner.Items.Count - 1, item.GroupName);
        }
    }

    public class ExtendedDropDownList : DropDownList
    {
        private ExtendedListItemCollection extendedItems;

        public ExtendedListItemCollection ExtendedItems
        {
            get { return extendedItems ?? (extendedItems = new ExtendedListItemCollection(this)); }
        }

        /// <summary>Item index and name of each group, kept in view state so that postbacks render the groups too.</summary>
        private string[] Groups
        {
            get { return (string[])ViewState["Groups"] ?? new string[0]; }
        }

        internal void AddGroup(int index, string name)
        {
            List<string> groups = new List<string>(Groups);
            groups.Add(index + "|" + name);
            ViewState["Groups"] = groups.ToArray();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            Dictionary<int, string> starts = new Dictionary<int, string>();
            foreach (string group in Groups)
            {
                int index = int.Parse(group.Substring(0, group.IndexOf('|')));
                starts[index] = group.Substring(group.IndexOf('|') + 1);
            }
            bool groupOpen = false;
            for (int i = 0; i < Items.Count; i++)
            {
                ListItem item = Items[i];
                string groupName;
                if (starts.TryGetValue(i, out groupName))
                {
                    if (groupOpen) writer.Write("</optgroup>");
                    writer.Write("<optgroup label=\"" + HttpUtility.HtmlAttributeEncode(groupName) + "\">");
                    groupOpen = true;
                }
                if (Page != null) Page.ClientScript.RegisterForEventValidation(UniqueID, item.Value);
                writer.Write("<option" + (item.Selected ? " selected=\"selected\"" : "") + (item.Enabled ? "" : " disabled=\"disabled\"")
                    + " value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
            }
            if (groupOpen) writer.Write("</optgroup>");
        }
    }
}
