/*
 * Code-behind for a login user control. Page_Load is empty, and the text boxes, button, label and
 * update panel are declared in the designer partial.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using System.Web.Configuration;
using System.Net.Mail;
using Bravavel.GoFr;

namespace Bravavel.GoFr.Controls
{
    public partial class LoginFormForLoginPage : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
