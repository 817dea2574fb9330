/*
 * Master page code-behind for the upload section that only declares its layout controls: head and
 * centre content placeholders, the form, a script manager, a partners repeater and a footer
 * literal. It holds no logic of its own.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web.Controls;
using Bravavel.GoFr.Properties;
using Bravavel.CACIntegration.Commons.Web;
using System.Linq.Expressions;
using System.Xml.XPath;

namespace Bravavel.GoFr.UploadContent
{
    public class Upload : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Repeater RepeaterPartners;
        protected ContentPlaceHolder ContentPlaceHolderCenterPanel;
        protected Literal LiteralFooter;
       
    }
}
