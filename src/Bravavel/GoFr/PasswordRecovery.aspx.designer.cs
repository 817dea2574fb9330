namespace Bravavel.GoFr
{
    public partial class PasswordRecovery
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderCC;
    }
}
