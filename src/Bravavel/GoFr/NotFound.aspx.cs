using System;
using System.Linq;
using System.Web;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.GoFr.Controls;

namespace Bravavel.GoFr
{
    public class NotFound : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public override void OnLoginFormAuthorized()
        {
            // Redirects to the page's path, query string included, so the visitor returns
            // here.
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
