/*
 * Shows one node of a book tree to signed-in users whose profile is complete, email-confirmed and
 * subscribed, and sends everyone else to Login.aspx or Profile.aspx. Page_Load reads the node id
 * from the query string, lists the node's children as links, and fills in the title and body. It
 * then calls InsertHyperLink, which walks up the parent chain to build the same trail in the top
 * and bottom literals. Each redirect ends the response, so later steps run only when every check
 * passes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bravavel.CACIntegration.Commons.Web;


namespace Bravavel.GoFr
{
    public partial class Chapter : BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsAuthenticated)
            {
                using (QPDataContext context = new QPDataContext())
                {
                    // When no user row matches the current id, the visitor goes to Profile.aspx
                    // rather than NotFound.aspx.
                    var user = context.UsersArticles.Where(u => u.UserId == Convert.ToUInt32(UserInfo.USER_ID)).FirstOrDefault();
                    if (user != null)
                    {
                        // The flags are compared with true, so a null value counts the same as
                        // false and also redirects.
                        if (user.FullProfile != true || user.IsEmailConfirmed != true || user.IsSubscriber != true)
                        {
                            Response.Redirect("Profile.aspx");
                        }
                        else
                        {

                            // A missing, non-numeric or negative id fails the parse and goes to
                            // NotFound.aspx.
                            if (UInt32.TryParse(Request.QueryString["id"], out uint chapterId))
                            {

                                var book = context.Book.Where(b => b.Id == chapterId).FirstOrDefault();
                                // Children are the rows whose parent is the requested id.
                                // Containers link back to this page, other rows link to
                                // Article.aspx, and titles are HTML-encoded.
                                var list = context.Book.Where(l => l.ParentId_ID == chapterId);
                                string sList = string.Empty;
                                foreach (var item in list)
                                {
                                    if (item.IsContainer == true)
                                    {
                                        sList = String.Format("{0}<li class='folder'><a href='Chapter.aspx?id={1}'>{2}</a></li>", sList, item.Id, HttpUtility.HtmlEncode(item.Title));
                                    }
                                    else
                                    {
                                        sList = String.Format("{0}<li class='file'><a href='Article.aspx?id={1}'>{2}</a></li>", sList, item.Id, HttpUtility.HtmlEncode(item.Title));
                                    }
                                }
                                // The list is filled before the node itself is checked, so an id
                                // with no row still redirects below.
                                this.LiteralRef.Text = sList;


                                if (book != null)
                                {
                                    this.LiteralTitle.Text = String.Format("<h1>{0}</h1>", HttpUtility.HtmlEncode(book.Title));
                                    // The body text is assigned without encoding, so stored markup
                                    // renders as HTML.
                                    this.LiteralBody.Text = book.Text;

                                    if (book.ParentId_ID != null)
                                    {
                                        InsertHyperLink(Convert.ToInt32(book.ParentId_ID));
                                    }
                                    else
                                    {
                                        // A root node has no ancestors, so both trail blocks are
                                        // hidden.
                                        DivTop.Visible = false;
                                        DivBottom.Visible = false;
                                    }

                                }
                                else
                                {
                                    Response.Redirect("NotFound.aspx");
                                }



                            }
                            else
                            {
                                Response.Redirect("NotFound.aspx");
                            }
                        }
                    }
                    else
                    {
                        Response.Redirect("Profile.aspx");
                    }
                }
            }
            else
            {
                Response.Redirect("Login.aspx");
            }


        }
        /// <summary>
        /// Recursively prepends a link for the given node and then for each ancestor, so the trail
        /// reads root first. For node C under B under A, the call for B yields B, and the call for
        /// A then yields A&lt;span&gt;&amp;nbsp;&lt;/span&gt;B. The walk stops at a node with no
        /// parent or at an id with no row.
        /// </summary>
        protected void InsertHyperLink(int id)
        {
            using (QPDataContext context = new QPDataContext())
            {
                var book = context.Book.Where(b => b.Id == id).FirstOrDefault();
                if (book != null)
                {
                    if (book.IsContainer == true)
                    {
                        // The separator span is added only when the literal already holds text, so
                        // the first link placed gets none.
                        this.LiteralTop.Text = String.Format("<a href='Chapter.aspx?id={0}'><strong>{1}</strong></a>{3}{2}", book.Id.ToString(), HttpUtility.HtmlEncode(book.Title), LiteralTop.Text, LiteralTop.Text == "" ? "" : "<span>&nbsp;</span>");
                        this.LiteralBottom.Text = String.Format("<a href='Chapter.aspx?id={0}'><strong>{1}</strong></a>{3}{2}", book.Id.ToString(), HttpUtility.HtmlEncode(book.Title), LiteralBottom.Text, LiteralBottom.Text == "" ? "" : "<span>&nbsp;</span>");
                    }
                    else
                    {
                        this.LiteralTop.Text = String.Format("<a href='Article.aspx?id={0}'><strong>{1}</strong></a>{3}{2}", book.Id.ToString(), HttpUtility.HtmlEncode(book.Title), LiteralTop.Text, LiteralTop.Text == "" ? "" : "<span>&nbsp;</span>");
                        this.LiteralBottom.Text = String.Format("<a href='Article.aspx?id={0}'><strong>{1}</strong></a>{3}{2}", book.Id.ToString(), HttpUtility.HtmlEncode(book.Title), LiteralBottom.Text, LiteralBottom.Text == "" ? "" : "<span>&nbsp;</span>");
                    }
                    if (book.ParentId_ID != null)
                        InsertHyperLink(Convert.ToInt32(book.ParentId_ID));
                }

            }
        }

        public override void OnLoginFormAuthorized()
        {
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
