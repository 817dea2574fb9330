using System.Web.UI;

namespace Bravavel.CACIntegration.Commons.Web.Controls
{
    /// <summary>A user control on a BasePage.</summary>
    public class BaseUserControl : UserControl
    {
        public new BasePage Page
        {
            get { return (BasePage)base.Page; }
        }
    }
}
