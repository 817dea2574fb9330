namespace Bravavel.GoFr
{
    public partial class SearchInd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal Liter;
    }
}
