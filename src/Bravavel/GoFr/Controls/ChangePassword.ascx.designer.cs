namespace Bravavel.GoFr.Controls
{
    public partial class ChangePassword
    {
        protected global::System.Web.UI.WebControls.Button btnChange;
    }
}
