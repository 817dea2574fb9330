/*
 * Builds a nested HTML list of the Book records and places it in LiteralTree. Page_Load reads the
 * root records, those whose ParentId_ID is null, ordered by SortOrder. Records marked as
 * containers link to Chapter.aspx and call GetChild, which repeats the same steps one level down
 * for each record's children. All other records link to Article.aspx and have no children. A
 * record whose Id matches the "id" query string value is wrapped in strong. Each GetChild call
 * opens its own data context and runs one query per container.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bravavel.GoFr.Controls
{
    public class TreeContentsControl : UserControl
    {
        /// <summary>
        /// Receives the whole generated markup in one assignment at the end of Page_Load; the
        /// top-level items are bare li elements, with no enclosing ul added here.
        /// </summary>
        protected Literal LiteralTree;

        protected void Page_Load(object sender, EventArgs e)
        {
            using (var context = new QPDataContext())
            {
                // Root records have a null ParentId_ID, and SortOrder sets sibling order at every
                // level.
                var query = from qr in context.Book
                            where qr.ParentId_ID == null
                            orderby qr.SortOrder
                            select qr;

                // Each item rebuilds the string with the text so far passed in as {0}, so items
                // keep query order.
                string result = string.Empty;
                foreach (var item in query)
                {
                    // IsContainer is nullable, and null counts as false, so such a record is shown
                    // as an article with no child lookup.
                    if (item.IsContainer ?? false)
                    {
                        // Only an exact string match highlights an item: with ?id=7, Id 7 gives
                        // "7" == "7" and is bolded, but ?id=07 matches nothing; with no id, the
                        // output equals the non-matching branch.
                        if (Request.QueryString["id"] != null)
                        {
                            if (Request.QueryString["id"] == item.Id.ToString())
                            {
                                // GetChild runs before Format, and its nested list or empty string
                                // fills {3} inside this li.
                                result = string.Format("{0}<li><span class='folder'></span><a href='Chapter.aspx?id={1}'><strong>{2}</strong></a>{3}</li>", result, item.Id, HttpUtility.HtmlEncode(item.Title), GetChild(item.Id));
                            }
                            else
                            {
                                result = string.Format("{0}<li><span class='folder'></span><a href='Chapter.aspx?id={1}'>{2}</a>{3}</li>", result, item.Id, HttpUtility.HtmlEncode(item.Title), GetChild(item.Id));
                            }
                        }
                        else
                        {
                            result = string.Format("{0}<li><span class='folder'></span><a href='Chapter.aspx?id={1}'>{2}</a>{3}</li>", result, item.Id, HttpUtility.HtmlEncode(item.Title), GetChild(item.Id));
                        }
                    }
                    else
                    {
                        // Non-container items get a file span and an Article.aspx link, and no
                        // child lookup.
                        if (Request.QueryString["id"] != null)
                        {
                            if (Request.QueryString["id"] == item.Id.ToString())
                            {
                                result = string.Format("{0}<li><span class='file'></span><a href='Article.aspx?id={1}'><strong>{2}</strong></a></li>", result, item.Id, HttpUtility.HtmlEncode(item.Title));
                            }
                            else
                            {
                                result = string.Format("{0}<li><span class='file'></span><a href='Article.aspx?id={1}'>{2}</a></li>", result, item.Id, HttpUtility.HtmlEncode(item.Title));
                            }
                        }
                        else
                        {
                            result = string.Format("{0}<li><span class='file'></span><a href='Article.aspx?id={1}'>{2}</a></li>", result, item.Id, HttpUtility.HtmlEncode(item.Title));
                        }
                    }
                }
                // Titles are HTML-encoded, so markup in a title shows as its text.
                this.LiteralTree.Text = result;
            }
        }
        /// <summary>
        /// Returns the children of the record with this id as a ul, recursing into child
        /// containers, so the depth of the output follows the depth of the ParentId_ID chain.
        /// </summary>
        protected string GetChild(int id)
        {

            string result = string.Empty;
            using (var context = new QPDataContext())
            {
                var query = from qr in context.Book
                            where qr.ParentId_ID == id 
                            orderby qr.SortOrder
                            select qr;
                foreach (var item in query)
                {
                    // Uses the same branching and markup as Page_Load, so changes to item markup
                    // must be made in both places.
                    if (item.IsContainer ?? false)
                    {
                        if (Request.QueryString["id"] != null)
                        {
                            if (Request.QueryString["id"] == item.Id.ToString())
                            {
                                result = string.Format("{0}<li><span class='folder'></span><a href='Chapter.aspx?id={1}'><strong>{2}</strong></a>{3}</li>", result, item.Id, HttpUtility.HtmlEncode(item.Title), GetChild(item.Id));
                            }
                            else
                            {
                                result = string.Format("{0}<li><span class='folder'></span><a href='Chapter.aspx?id={1}'>{2}</a>{3}</li>", result, item.Id, HttpUtility.HtmlEncode(item.Title), GetChild(item.Id));
                            }
                        }
                        else
                        {
                            result = string.Format("{0}<li><span class='folder'></span><a href='Chapter.aspx?id={1}'>{2}</a>{3}</li>", result, item.Id, HttpUtility.HtmlEncode(item.Title), GetChild(item.Id));
                        }
                    }
                    else
                    {
                        if (Request.QueryString["id"] != null)
                        {
                            if (Request.QueryString["id"] == item.Id.ToString())
                            {
                                result = string.Format("{0}<li><span class='file'></span><a href='Article.aspx?id={1}'><strong>{2}</strong></a></li>", result, item.Id, HttpUtility.HtmlEncode(item.Title));
                            }
                            else
                            {
                                result = string.Format("{0}<li><span class='file'></span><a href='Article.aspx?id={1}'>{2}</a></li>", result, item.Id, HttpUtility.HtmlEncode(item.Title));
                            }
                        }
                        else
                        {
                            result = string.Format("{0}<li><span class='file'></span><a href='Article.aspx?id={1}'>{2}</a></li>", result, item.Id, HttpUtility.HtmlEncode(item.Title));
                        }
                    }
                }
                // A parent with no children gets an empty string rather than an empty ul.
                return result == string.Empty ? string.Empty : string.Format("<ul>{0}</ul>", result);
            }
        }
    }
}
