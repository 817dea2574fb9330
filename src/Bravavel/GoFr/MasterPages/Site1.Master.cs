/*
 * Master page code-behind that declares the controls of the site layout and handles its search
 * button. The new Page property hides MasterPage.Page and casts it to BasePage, so reading it
 * throws InvalidCastException when the content page is not a BasePage. The search click passes the
 * text box contents to SearchResult.aspx in the search query parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Bravavel.CACIntegration.Commons;
using Bravavel.CACIntegration.Commons.Web;
using Bravavel.CACIntegration.Commons.MailService;

namespace Bravavel.GoFr.MasterPages
{
    public class Site1 : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Bravavel.CACIntegration.Commons.Web.Controls.LoginForm LoginForm1;
        protected PlaceHolder PlaceholderReg;
        protected Literal LitName;
        protected Bravavel.CACIntegration.Commons.Web.Controls.LogoutForm Logout;
        protected Bravavel.GoFr.Controls.MenuControl MenuControl1;
        protected Repeater RepeaterPartners;
        protected TextBox TextBoxSearch;
        protected Button ButtonSearch;
        protected Literal litPAgeTitle;
        protected ContentPlaceHolder ContentPlaceHolderCenterPanel;
        protected Repeater RepeaterFooter;
        protected SqlDataSource SqlDataSource1;

        public new BasePage Page
        {
            get
            {
                return (BasePage)base.Page;
            }
        }

		protected string TitlePage = string.Empty;


		/// <summary>
		/// Shows the results of a search for the words typed into the search box.
		/// </summary>
		protected void ButtonSearch_Click(object sender, EventArgs e)
		{
			// UrlEncode stops spaces, & and similar characters in the typed text from splitting
			// the query string; SearchResult reads the value back from ?search= and trims it.
			Response.Redirect("~/SearchResult.aspx?search=" + HttpUtility.UrlEncode(TextBoxSearch.Text));
		}
	}
}
