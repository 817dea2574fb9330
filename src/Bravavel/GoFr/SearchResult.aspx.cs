using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons;
using Bravavel.GoFr.Controls;
using Bravavel.CACIntegration.Commons.Web;

namespace Bravavel.GoFr
{
    /// <summary>
    /// Results page for a site search; the protected fields are the markup controls it fills:
    /// result list, count and range, paginator, and the empty, no-match and error blocks.
    /// </summary>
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

        /// <summary>
        /// Starts empty so the markup never renders null; set to a start value when the result list
        /// needs one.
        /// </summary>
        protected string OlStart = string.Empty;

    }
}
