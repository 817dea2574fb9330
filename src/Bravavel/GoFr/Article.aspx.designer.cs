namespace Bravavel.GoFr
{
    public partial class Article
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivTop;

        protected global::System.Web.UI.WebControls.Literal LiteralTop;

        protected global::System.Web.UI.WebControls.Literal LiteralTitle;

        protected global::System.Web.UI.WebControls.Literal LiteralBody;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivBottom;

        protected global::System.Web.UI.WebControls.Literal LiteralBottom;
    }
}
