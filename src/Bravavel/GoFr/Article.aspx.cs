/*
 * Shows one article to a signed-in reader whose profile is complete, whose email is confirmed and
 * who subscribes, and sends anyone else to the login, profile or not-found page. Page_Load finds
 * the article by its id query value and writes its encoded title and its body into literals. It
 * then passes the article's parent id to InsertHyperLink, which climbs the parent chain one record
 * per call and adds a link per ancestor to both the top and bottom crumb literals, so the root
 * ends up first. When the article has no parent, both crumb divs are hidden instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bravavel.GoFr
{
    public partial class Article : Bravavel.CACIntegration.Commons.Web.BasePage 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsAuthenticated)
            {
                using (var context = new QPDataContext())
                {
                    // Only the first matching row is used; a user with no row is sent to
                    // Profile.aspx, the same as one with an incomplete profile.
                    var user = context.UsersArticles.Where(u => u.UserId == Convert.ToUInt32(UserInfo.USER_ID)).FirstOrDefault();
                    if (user != null)
                    {
                        // Each flag must be exactly true; any other value sends the user to
                        // Profile.aspx.
                        if (user.FullProfile == true && user.IsEmailConfirmed == true && user.IsSubscriber == true)
                        {
                            if (UInt32.TryParse(Request.QueryString["id"], out uint articleId))
                            {
                                // An id that is not a valid unsigned number goes to NotFound.aspx.
                                Book article = context.Book.Where(b => b.Id == articleId).FirstOrDefault();
                                if (article != null)
                                {
                                    LiteralTitle.Text = String.Format("<h1>{0}</h1>", HttpUtility.HtmlEncode(article.Title));
                                    LiteralBody.Text = article.Text;

                                    // The trail lists only ancestors; the article itself never
                                    // appears in it.
                                    if (article.ParentId_ID != null)
                                    {
                                        InsertHyperLink(Convert.ToInt32(article.ParentId_ID));
                                    }
                                    else
                                    {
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
                        else
                        {
                            Response.Redirect("Profile.aspx");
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
        /// Each call opens its own data context and adds one crumb, then recurses on the parent.
        /// Recursion ends at a record with no parent or an id that matches no row. Example: article
        /// 9 with parent 4, whose parent is 1, gives the trail 1 then 4.
        /// </summary>
        protected void InsertHyperLink(int id)
        {
            using (var context = new QPDataContext())
            {
                Book b = context.Book.Where(p => p.Id == id).FirstOrDefault();
                if (b != null)
                {
                    // Container records link to Chapter.aspx and all other records link to
                    // Article.aspx; the top and bottom literals always get the same crumb.
                    if (b.IsContainer == true)
                    {
                        // The separator is added only when a crumb already exists, so the first
                        // crumb has no leading space. Example: parent P, then grandparent G, gives
                        // "G&nbsp;P".
                        LiteralTop.Text = "<a href='Chapter.aspx?id=" + b.Id + "'><strong>" + HttpUtility.HtmlEncode(b.Title)
                            + "</strong></a>" + (LiteralTop.Text == "" ? "" : "<span>&nbsp;</span>") + LiteralTop.Text;
                        LiteralBottom.Text = "<a href='Chapter.aspx?id=" + b.Id + "'><strong>" + HttpUtility.HtmlEncode(b.Title)
                            + "</strong></a>" + (LiteralBottom.Text == "" ? "" : "<span>&nbsp;</span>") + LiteralBottom.Text;
                    }
                    else
                    {
                        LiteralTop.Text = "<a href='Article.aspx?id=" + b.Id + "'><strong>" + HttpUtility.HtmlEncode(b.Title)
                            + "</strong></a>" + (LiteralTop.Text == "" ? "" : "<span>&nbsp;</span>") + LiteralTop.Text;
                        LiteralBottom.Text = "<a href='Article.aspx?id=" + b.Id + "'><strong>" + HttpUtility.HtmlEncode(b.Title)
                            + "</strong></a>" + (LiteralBottom.Text == "" ? "" : "<span>&nbsp;</span>") + LiteralBottom.Text;
                    }

                    if (b.ParentId_ID != null)
                        InsertHyperLink(Convert.ToInt32(b.ParentId_ID));
                }
            }

        }

        public override void OnLoginFormAuthorized()
        {
            // Redirects to the page's path with its query string, so ".../Article.aspx?id=5"
            // becomes "/Article.aspx?id=5".
            Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery);
        }
    }
}
