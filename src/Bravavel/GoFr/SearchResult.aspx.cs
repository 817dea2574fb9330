/*
 * Runs a full-text search over the index folder from settings and renders one page of hits with a
 * page list. Page_Load reads the search and page query values and hides every result block first.
 * It then fills only one outcome: the empty-query message, an error paragraph when the searcher
 * throws, the no-hits message, or the hit list with its counts and paginator. OlStart carries the
 * number of the first hit to the markup.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons;
using Bravavel.GoFr.Controls;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.Commons.Utils.Search;
using Bravavel.GoFr.DataLayer;

namespace Bravavel.GoFr
{
    public class SearchResult : BasePage
    {
        protected HtmlGenericControl DivBookSearchOk;
        protected Literal LiteralSearchString;
        protected PlaceHolder PlaceHolderSearchresult;
        protected HtmlGenericControl DivCount;
        protected Literal LiteralStart;
        protected Literal LiteralEnd;
        protected Literal LiteralCount;
        protected HtmlGenericControl DivPaginator;
        protected Literal LiteralLeftControl;
        protected PlaceHolder PlaceHolderListing;
        protected Literal LiteralRightControl;
        protected HtmlGenericControl DivBookEmty;
        protected Literal LiteralEr;
        protected HtmlGenericControl DivBookNo;
        protected Literal LiteralNo;
        protected PlaceHolder PlaceHolderErrorBig;

        protected string OlStart = string.Empty;

        /// <summary>
        /// Hits per page, used for the skip offset, for the numbering of hits and for the page
        /// count.
        /// </summary>
        private const int PageSize = 10;

        /// <summary>
        /// Searches the book's index for the words of ?search= and shows one page (?page=) of the
        /// hits; an empty query, no hit and a failed search (no index yet) each show their block.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string words = (Request.QueryString["search"] ?? string.Empty).Trim();
            int page;
            // A missing, non-numeric, zero or negative page value falls back to page 1.
            if (!int.TryParse(Request.QueryString["page"], out page) || page < 1) page = 1;
            LiteralSearchString.Text = Server.HtmlEncode(words);
            DivBookSearchOk.Visible = DivBookEmty.Visible = DivBookNo.Visible = DivPaginator.Visible = false;
            if (words.Length == 0)
            {
                DivBookEmty.Visible = true;
                LiteralEr.Text = "Введите слова для поиска.";
                return;
            }
            int total;
            IList<SearchHit<IndexClass>> hits;
            try
            {
                // Skips (page - 1) * PageSize hits and takes up to PageSize of them, while total
                // receives the count of all matches. For page 3 this skips 20 hits and takes 10.
                hits = new IndexSearcher<IndexClass>(Properties.Settings.Default.ResourceIndexFolder).Search(words, (page - 1) * PageSize, PageSize, out total);
            }
            catch (Exception)
            {
                PlaceHolderErrorBig.Controls.Add(new Literal { Text = "<p class='red'>Поиск сейчас недоступен: книга еще не проиндексирована.</p>" });
                return;
            }
            if (total == 0)
            {
                DivBookNo.Visible = true;
                LiteralNo.Text = "По запросу «" + Server.HtmlEncode(words) + "» ничего не найдено.";
                return;
            }
            DivBookSearchOk.Visible = true;
            // Hit numbers are 1-based: page 3 starts at 21, and if only 4 hits come back, the end
            // number shows 24.
            int start = (page - 1) * PageSize + 1;
            OlStart = start.ToString();
            LiteralStart.Text = start.ToString();
            LiteralEnd.Text = (start + hits.Count - 1).ToString();
            LiteralCount.Text = total.ToString();
            foreach (SearchHit<IndexClass> hit in hits)
            {
                // Items whose IsContainer equals "folder" link to Chapter.aspx and all others to
                // Article.aspx, each by its ArticleId.
                string href = (hit.Item.IsContainer == "folder" ? "Chapter.aspx?id=" : "Article.aspx?id=") + hit.Item.ArticleId;
                PlaceHolderSearchresult.Controls.Add(new Literal { Text = "<li><a href='" + href + "'>" + hit.Title + "</a><p>" + hit.Snippet + "</p></li>" });
            }
            // This is ceiling division: a total of 25 gives (25 + 9) / 10 = 3 pages, while a total
            // of 10 gives 1 page, so no paginator is shown.
            int pages = (total + PageSize - 1) / PageSize;
            if (pages > 1)
            {
                DivPaginator.Visible = true;
                string url = "SearchResult.aspx?search=" + Server.UrlEncode(words) + "&page=";
                // The back link appears only after page 1 and the forward link only before the
                // last page; in the list below, the current page is bold rather than linked.
                LiteralLeftControl.Text = page > 1 ? "<a href='" + url + (page - 1) + "'>&larr; Назад</a>" : string.Empty;
                LiteralRightControl.Text = page < pages ? "<a href='" + url + (page + 1) + "'>Вперед &rarr;</a>" : string.Empty;
                for (int i = 1; i <= pages; i++)
                    PlaceHolderListing.Controls.Add(new Literal { Text = i == page ? " <strong>" + i + "</strong> " : " <a href='" + url + i + "'>" + i + "</a> " });
            }
        }

    }
}
