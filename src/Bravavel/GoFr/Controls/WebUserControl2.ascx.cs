/*
 * Declares a user control whose only handler, Page_Load, is empty, so it adds nothing beyond
 * UserControl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Web.UI;

using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.GoFr.DataLayer;

namespace Bravavel.GoFr.Controls
{
    public class WebUserControl2 : System.Web.UI.UserControl
    {
        /// <summary>
        /// Runs on each load and does nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
