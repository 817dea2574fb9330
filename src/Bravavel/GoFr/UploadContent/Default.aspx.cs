/*
 * Lets the page render only when VELSABEX.UploadContent.Upload.IsAuthorized accepts the request,
 * and otherwise redirects to UploadLogin.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bravavel.GoFr.UploadContent
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!VELSABEX.UploadContent.Upload.IsAuthorized(Request))
            {
                Response.Redirect("UploadLogin.aspx");
            }
        }
    }
}
