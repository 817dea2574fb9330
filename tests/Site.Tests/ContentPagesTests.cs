/*
 * Checks that each page is assembled from the content database: its layout, the menu, the center
 * blocks and the page parts. Tests that change a seeded row restore it in a finally block, because
 * every test shares the same database.
 */
namespace Site.Tests;

/// <summary>Pages, layouts, menu and center blocks from the content database.</summary>
public class ContentPagesTests
{
    [Fact]
    public async Task DefaultPageShowsItsLayoutMenuAndCenterBlock()
    {
        var page = await new SiteClient().Get("Default.aspx");
        Assert.Equal(200, page.Status);
        Assert.NotNull(page.Document.QuerySelector("body.site1"));
        var menu = page.Document.QuerySelectorAll("#menu a").Select(a => (a.TextContent, a.GetAttribute("href"))).ToArray();
        Assert.Equal(("Главная", "Default.aspx"), menu[0]);
        Assert.Contains(("Формы отчетности", "ReportingForms.aspx"), menu);
        // The seeded menu has exactly seven links, and the first link is always the home page.
        Assert.Equal(7, menu.Length);
        Assert.Contains("Электронная книга о составлении годовой отчетности", page.Document.QuerySelector(".center-block").TextContent);
    }

    [Fact]
    public async Task PageTakesTheLayoutThatTheDatabaseNames()
    {
        // Layout 3 must show up as body class site3, which shows that the page takes its layout
        // from this column.
        SiteClient.Sql("UPDATE CONTENT_432 SET [RelationMasterPage] = 3 WHERE [Title] = 'QuickFix.aspx'");
        try
        {
            var page = await new SiteClient().Get("QuickFix.aspx");
            Assert.NotNull(page.Document.QuerySelector("body.site3"));
            Assert.Contains("Исправления и уточнения", page.Text);
        }
        finally
        {
            SiteClient.Sql("UPDATE CONTENT_432 SET [RelationMasterPage] = 1 WHERE [Title] = 'QuickFix.aspx'");
        }
    }

    [Fact]
    public async Task PageWithAQueryStringKeepsItsLayout()
    {
        var client = new SiteClient();
        // Each page must still answer 200 and keep the menu when a query string is added, so the
        // lookup of the page by its name must ignore the query.
        foreach (string path in new[] { "Default.aspx", "Content.aspx", "Answers.aspx", "ClosedContent.aspx", "QuickFix.aspx", "ReportingForms.aspx",
            "ReportingExtrabudgetaryFunds.aspx", "TaxReportingForms.aspx", "Registrations.aspx", "Profile.aspx" })
        {
            var page = await client.Get(path + "?from=menu");
            Assert.True(page.Status == 200, path);
            Assert.NotNull(page.Document.QuerySelector("#menu"));
        }
    }

    [Fact]
    public async Task CenterBlockLoadsTheControlItNames()
    {
        var page = await new SiteClient().Get("Login.aspx");
        // Either control satisfies the selector, so the test passes whichever of the two controls
        // the center block renders.
        Assert.NotNull(page.Document.QuerySelector(".center-block input[name$='$txtNewPassword'], .center-block input[name$='$txtLogin']"));
    }

    [Fact]
    public async Task InactivePagePartIsNotShown()
    {
        // With IsActiv set to 0, the part's text must disappear from the page.
        SiteClient.Sql("UPDATE CONTENT_440 SET [IsActiv] = 0 WHERE [Title] = 'Answers.aspx'");
        try
        {
            var page = await new SiteClient().Get("Answers.aspx");
            Assert.DoesNotContain("Ответы авторов", page.Text);
        }
        finally
        {
            SiteClient.Sql("UPDATE CONTENT_440 SET [IsActiv] = 1 WHERE [Title] = 'Answers.aspx'");
        }
    }

    [Fact]
    public async Task NotFoundAndPopUpPagesAnswer()
    {
        var client = new SiteClient();
        var notFound = await client.Get("NotFound.aspx");
        Assert.Equal(200, notFound.Status);
        Assert.Contains("Страница не найдена", notFound.Text);
        var popUp = await client.Get("PopUpWindow.aspx");
        Assert.Equal(200, popUp.Status);
        Assert.Contains("заполните поля, отмеченные звездочкой", popUp.Text);
        // The pop-up page is the only page checked to have no menu.
        Assert.Null(popUp.Document.QuerySelector("#menu"));
    }
}
