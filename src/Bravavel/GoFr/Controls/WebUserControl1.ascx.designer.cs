namespace Bravavel.GoFr.Controls
{

    public partial class WebUserControl1
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderAnswer;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderLogin;

        protected global::Bravavel.CACIntegration.Commons.Web.Controls.LoginForm LoginFormForLoginPage1;
    }
}
