namespace JalteTro.Controls
{

    public partial class LoginForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loginForm;

        protected global::System.Web.UI.WebControls.TextBox txtLogin;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator15;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator16;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.Button btnLogin;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor linkRegister;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl regForm;

        protected global::System.Web.UI.WebControls.Label lblUserName;

        protected global::System.Web.UI.WebControls.LinkButton btnChangePass;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor linkPayAccess;

        protected global::System.Web.UI.WebControls.LinkButton btnLogout;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl changePassForm;

        protected global::System.Web.UI.WebControls.TextBox txtNewPassword;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.TextBox txtNewPasswordConfirm;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::System.Web.UI.WebControls.Button btnChangePassword;

        protected global::System.Web.UI.WebControls.Label labelMsg;
    }
}
