namespace Bravavel.GoFr.MasterPages
{
    public partial class Site2
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Bravavel.GoFr.Controls.MenuControl MenuControl1;
        protected global::System.Web.UI.WebControls.Repeater RepeaterPartners;
        protected global::System.Web.UI.WebControls.Literal litPAgeTitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderCenterPanel;
        protected global::System.Web.UI.WebControls.Repeater RepeaterFooter;
    }
}
