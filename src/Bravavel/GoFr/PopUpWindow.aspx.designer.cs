namespace Bravavel.GoFr
{
    public partial class PopUpWindow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Bravavel.GoFr.Controls.CenterBlockControl CenterBlockControl1;
    }
}
