namespace Bravavel.GoFr.Controls
{
    public partial class LoginFormForLoginPage
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panelRegistration;

        protected global::System.Web.UI.WebControls.TextBox txtLogin;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.Button btnLogin;

        protected global::System.Web.UI.WebControls.Label labelMsg;
    }
}
