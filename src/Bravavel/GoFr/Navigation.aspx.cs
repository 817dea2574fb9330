/*
 * Page with no load logic; its content comes from the tree control in its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons.Web;

namespace Bravavel.GoFr
{
    public partial class Navigation : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
