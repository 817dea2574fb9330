// Stand-in for the users service's captcha picture: shows the word kept for ?code= as an SVG image.
using System.Linq;
using System.Security;
using System.Web;
using System.Xml.Linq;

namespace Bravavel.CACIntegration.Commons
{
    public class CaptchaImageHandler : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string code = context.Request.QueryString["code"];
            string word = UsersStore.Use(root => root.Elements("captcha").Where(c => (string)c.Attribute("code") == code)
                .Select(c => (string)c.Attribute("word")).FirstOrDefault(), false);
            if (word == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = "image/svg+xml";
            context.Response.Write("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"120\" height=\"40\"><rect width=\"120\" height=\"40\" fill=\"#eee\"/>"
                + "<text x=\"10\" y=\"28\" font-family=\"monospace\" font-size=\"24\">" + SecurityElement.Escape(word) + "</text></svg>");
        }
    }
}
