/*
 * Rebuilds a search index from every Book row: each book's HTML text is flattened to plain text
 * and added to an index builder with its id, parent, title and folder or file kind, then the
 * builder is prepared. Titles are written to the Liter literal as progress, once before indexing
 * and again per indexed item.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Web.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.GoFr.DataLayer;

namespace Bravavel.GoFr
{
    public partial class SearchInd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Bravavel.Commons.Utils.Search.IndexBuilder<Bravavel.GoFr.DataLayer.IndexClass> indexBuilder = new Commons.Utils.Search.IndexBuilder<IndexClass>(Bravavel.GoFr.Properties.Settings.Default.ResourceIndexFolder, true);
            using (QPDataContext dataContext = new QPDataContext())
            {
                var books = from ab in dataContext.Book select ab;

                // The query is deferred, so this loop and the next each run it against the
                // database.
                foreach (var item in books)
                    Liter.Text += HttpUtility.HtmlEncode(item.Title) + "<br/>";

                Liter.Text += "<br/>";

                string newText;
                foreach (var item in books)
                {
                    // Cell and paragraph openings become "..." so neighbouring text stays apart;
                    // for example "<p>Hi</p><b>x</b>" ends as "...Hix" after the regex. Null text
                    // becomes empty.
                    newText = item.Text != null ? item.Text.Replace("<td>", "...").Replace("</td>", "").Replace("</tr>", "").Replace("<tr>", "").Replace("<Table>", "").Replace("</Table>", "")
                                            .Replace("<p>", "...").Replace("</p>", "").Replace("<table>", "").Replace("</table>", "") : "";
                    newText = Regex.Replace(newText, @"(<[^>]*>)+", string.Empty, RegexOptions.IgnoreCase);

                    // A null parent becomes 0 and a null title becomes empty; a true IsContainer
                    // maps to "folder", anything else to "file".
                    indexBuilder.AddOrUpdateItem(new Bravavel.GoFr.DataLayer.IndexClass()
                    {
                        ParentId = item.ParentId_ID != null ? Convert.ToInt32(item.ParentId_ID) : 0,
                        ArticleId = item.Id,
                        Text = newText,
                        Title = item.Title != null ? item.Title : "",
                        IsContainer = Convert.ToBoolean(item.IsContainer)?"folder":"file"
                    }, true);
                    Liter.Text += HttpUtility.HtmlEncode(item.Title) + "<br/>";
                }

            }
            indexBuilder.Prepare(new List<IndexClass>(), true);
        }
    }
}
