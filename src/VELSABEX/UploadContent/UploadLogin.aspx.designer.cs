namespace VELSABEX.UploadContent
{
    public partial class UploadLogin
    {
        protected global::System.Web.UI.WebControls.TextBox txtLogin;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator15;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator16;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.Button btnLogin;

        protected global::System.Web.UI.WebControls.Label labelMsg;
    }
}
