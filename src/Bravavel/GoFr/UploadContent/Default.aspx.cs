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
            if (!IsPostBack)
            {
                if (Request.Cookies["AuthTime"] == null)
                {
                    Response.Redirect("UploadLogin.aspx");
                }
            }
        }
    }
}
