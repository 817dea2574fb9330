/*
 * Drives the site through SiteClient the way a browser would. The tests cover signing in to the
 * upload area, importing the book XML into chapter and article content, importing the agency
 * spreadsheet, and the access rules of the chapter and article pages. A page is fetched first and
 * then submitted with Click or Upload on the same client, so the cookie set at sign-in carries
 * over to the later requests. The tests share one content database. They read and change it
 * directly through SiteClient.Sql, and a test that changes seeded rows undoes the change in a
 * finally block.
 */
using System.Text;

namespace Site.Tests;

/// <summary>The book's rules and pages, and the upload area.</summary>
public class BookAndUploadTests
{
    /// <summary>
    /// Climbs five directories up from the test output folder to reach the examples folder that
    /// holds book.xml and agencies.xml, so a change in the depth of the build output breaks every
    /// test that reads it.
    /// </summary>
    private static readonly string Examples = Path.Combine(AppContext.BaseDirectory, "../../../../../examples");

    /// <summary>
    /// Fetches the sign-in form and submits it with the fixed login "editor" and the given
    /// password. The client keeps the cookie that comes back, so later requests on the same client
    /// are signed in.
    /// </summary>
    private static async Task<WebPage> UploadLogin(SiteClient client, string password)
    {
        var page = await client.Get("UploadContent/UploadLogin.aspx");
        return await page.Click("btnLogin", ("txtLogin", "editor"), ("txtPassword", password));
    }

    /// <summary>
    /// Each call makes a new account, so no two tests share a reader. With subscribed, three
    /// profile flags are set straight in CONTENT_435, and the later tests show that such a reader
    /// can open chapters while a reader without them is sent to Profile.aspx.
    /// </summary>
    private static async Task<SiteClient> SignedInReader(bool subscribed)
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        await SignInTests.SignIn(client, login, "secret1");
        if (subscribed)
            SiteClient.Sql("UPDATE CONTENT_435 SET [FullProfile] = 1, [IsEmailConfirmed] = 1, [IsSubscriber] = 1 WHERE [Login] = @login", ("@login", login));
        return client;
    }

    [Fact]
    public async Task UploadLoginRefusesAWrongPasswordAndLetsTheEditorIn()
    {
        var client = new SiteClient();
        // An anonymous request for the book form is redirected, so the final URL is the upload
        // sign-in page.
        Assert.EndsWith("/UploadLogin.aspx", (await client.Get("UploadContent/UploadBook.aspx")).Url.AbsolutePath);
        Assert.Contains("Логин или пароль неверны.", (await UploadLogin(client, "wrong")).Text);
        var page = await UploadLogin(client, "upload-2010");
        Assert.EndsWith("/UploadContent/Default.aspx", page.Url.AbsolutePath);
        Assert.Contains("Загрузка содержимого", page.Text);

        // The book form left open after the sign-in's cookie is gone imports nothing.
        var form = await client.Get("UploadContent/UploadBook.aspx");
        // The page keeps the form's URL and HTML, so the posted fields are the same as a signed-in
        // post, and only the cookie is missing.
        var lapsed = new WebPage(new SiteClient(), form.Url, form.Status, form.Html);
        // "400" picks the book section, and the next test checks that the imported chapters hang
        // under ParentId 400.
        page = await lapsed.Upload("ButtonUploadContent", "FileUploadXML", "book.xml", File.ReadAllBytes(Path.Combine(Examples, "book.xml")), ("DropDownListrazdel", "400"));
        Assert.EndsWith("/UploadLogin.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain("Данные загружены", page.Text);
    }

    [Fact]
    public async Task BookImportMakesChaptersAndArticlesThatTheTreeShows()
    {
        var client = new SiteClient();
        await UploadLogin(client, "upload-2010");
        var form = await client.Get("UploadContent/UploadBook.aspx");
        var page = await form.Upload("ButtonUploadContent", "FileUploadXML", "book.xml", File.ReadAllBytes(Path.Combine(Examples, "book.xml")), ("DropDownListrazdel", "400"));
        Assert.Contains("Данные загружены", page.Text);
        // Sql returns its result as an object, so the expected value is written as a long; a boxed
        // int 400 would not equal a boxed long.
        Assert.Equal(400L, SiteClient.Sql("SELECT [ParentId] FROM CONTENT_447 WHERE [Title] = 'Глава 2. Отчет о финансовых результатах'"));
        Assert.Contains("<h2>Порядок заполнения</h2>", (string)SiteClient.Sql("SELECT [Text] FROM CONTENT_447 WHERE [Title] = 'Статья 2.1. Доходы учреждения'"));

        // The navigation tree must list the imported chapter and article titles.
        var tree = (await client.Get("Navigation.aspx")).Text;
        Assert.Contains("Глава 2. Отчет о финансовых результатах", tree);
        Assert.Contains("Статья 2.2. Расходы учреждения", tree);
    }

    [Fact]
    public async Task BookImportWithoutAChosenSectionIsRefused()
    {
        var client = new SiteClient();
        await UploadLogin(client, "upload-2010");
        var form = await client.Get("UploadContent/UploadBook.aspx");
        // "-1" is the section option that names no section. Counting rows under ParentId -1 shows
        // that nothing was written with that value.
        var page = await form.Upload("ButtonUploadContent", "FileUploadXML", "book.xml", File.ReadAllBytes(Path.Combine(Examples, "book.xml")), ("DropDownListrazdel", "-1"));
        Assert.Contains("Выберите раздел книги", page.Text);
        Assert.Equal(0L, SiteClient.Sql("SELECT COUNT(*) FROM CONTENT_447 WHERE [ParentId] = -1"));
    }

    [Fact]
    public async Task TreeShowsATitleWithAngleBracketsAsText()
    {
        // The content_item row is inserted first so that last_insert_rowid() gives its id to the
        // CONTENT_447 row. SortOrder 999 marks the row so the cleanup can find it.
        SiteClient.Sql("INSERT INTO content_item (content_id) VALUES (447); INSERT INTO CONTENT_447 (CONTENT_ITEM_ID, [Title], [IsContainer], [SortOrder]) VALUES (last_insert_rowid(), 'Приложение <Form 0503121>', 0, 999)");
        try
        {
            var tree = await new SiteClient().Get("Navigation.aspx");
            // The angle brackets must survive into the page text, that is, the title is shown as
            // text and not taken as a tag.
            Assert.Contains("Приложение <Form 0503121>", tree.Text);
        }
        finally
        {
            // Deletes the content_item rows whose ids the marked CONTENT_447 rows carry, even if
            // an assertion fails.
            SiteClient.Sql("DELETE FROM content_item WHERE content_item_id IN (SELECT CONTENT_ITEM_ID FROM CONTENT_447 WHERE [SortOrder] = 999)");
        }
    }

    [Fact]
    public async Task AgenciesImportReplacesAgenciesAndCitiesAndRefusesANonXmlFile()
    {
        var client = new SiteClient();
        await UploadLogin(client, "upload-2010");
        var page = await (await client.Get("UploadContent/Upload.aspx")).Upload("ButtonUploadContent", "FileUploadXML", "agencies.xml", File.ReadAllBytes(Path.Combine(Examples, "agencies.xml")));
        Assert.Contains("Данные загружены", page.Text);
        // CONTENT_446 holds the cities, as the join below shows, and the example sheet yields two
        // of them.
        Assert.Equal(2L, SiteClient.Sql("SELECT COUNT(*) FROM CONTENT_446"));
        Assert.Equal("+7 495 765-43-21", SiteClient.Sql("SELECT a.[Phone] FROM CONTENT_443 a JOIN CONTENT_446 c ON a.[RelationAgencyCity] = c.CONTENT_ITEM_ID WHERE c.[AgencyCity] = 'Москва' AND a.[Title] = 'Агентство «Баланс»'"));

        // A plain text file is refused, and the count stays at 2, so a refused file leaves the
        // earlier import in place.
        page = await (await client.Get("UploadContent/Upload.aspx")).Upload("ButtonUploadContent", "FileUploadXML", "agencies.txt", Encoding.UTF8.GetBytes("Москва;Агентство"));
        Assert.Contains("Загруженный файл не является файлом", page.Text);
        Assert.Equal(2L, SiteClient.Sql("SELECT COUNT(*) FROM CONTENT_446"));

        // An agency without a phone: the spreadsheet omits the empty cell and numbers the next one.
        string sheet = File.ReadAllText(Path.Combine(Examples, "agencies.xml")).Replace(
            "<Cell><Data ss:Type=\"String\">+7 495 765-43-21</Data></Cell><Cell>", "<Cell ss:Index=\"5\">");
        page = await (await client.Get("UploadContent/Upload.aspx")).Upload("ButtonUploadContent", "FileUploadXML", "agencies.xml", Encoding.UTF8.GetBytes(sheet));
        Assert.Contains("Данные загружены", page.Text);
        // The missing cell reads back as an empty string, not null. Email and URL still land in
        // their own columns, which shows that the importer places cells by ss:Index instead of
        // shifting them left.
        Assert.Equal("", SiteClient.Sql("SELECT [Phone] FROM CONTENT_443 WHERE [Title] = 'Агентство «Баланс»'"));
        Assert.Equal("office@balans.example", SiteClient.Sql("SELECT [Email] FROM CONTENT_443 WHERE [Title] = 'Агентство «Баланс»'"));
        Assert.Equal("http://balans.example", SiteClient.Sql("SELECT [URL] FROM CONTENT_443 WHERE [Title] = 'Агентство «Баланс»'"));
    }

    [Fact]
    public async Task BookPagesSendAGuestToLoginAndAReaderWithoutSubscriptionToProfile()
    {
        // Ids 401 and 402 are a seeded chapter and article. A guest is sent to Login.aspx before
        // any subscription check is made.
        Assert.EndsWith("/Login.aspx", (await new SiteClient().Get("Chapter.aspx?id=401")).Url.AbsolutePath);
        Assert.EndsWith("/Login.aspx", (await new SiteClient().Get("Article.aspx?id=402")).Url.AbsolutePath);
        var reader = await SignedInReader(subscribed: false);
        Assert.EndsWith("/Profile.aspx", (await reader.Get("Chapter.aspx?id=401")).Url.AbsolutePath);
        Assert.EndsWith("/Profile.aspx", (await reader.Get("Article.aspx?id=402")).Url.AbsolutePath);
    }

    [Fact]
    public async Task MissingOrUnknownIdGoesToNotFound()
    {
        var reader = await SignedInReader(subscribed: true);
        // A missing id and an id with no row both end on NotFound.aspx, and both are checked for
        // each page.
        Assert.EndsWith("/NotFound.aspx", (await reader.Get("Chapter.aspx")).Url.AbsolutePath);
        Assert.EndsWith("/NotFound.aspx", (await reader.Get("Chapter.aspx?id=99999")).Url.AbsolutePath);
        Assert.EndsWith("/NotFound.aspx", (await reader.Get("Article.aspx")).Url.AbsolutePath);
        Assert.EndsWith("/NotFound.aspx", (await reader.Get("Article.aspx?id=99999")).Url.AbsolutePath);
    }

    [Fact]
    public async Task SubscriberReadsAChapterAndAnArticleWithTheirBreadcrumbs()
    {
        var reader = await SignedInReader(subscribed: true);
        var chapter = await reader.Get("Chapter.aspx?id=401");
        // The :not(.page-title) filter skips the layout's own heading to reach the chapter title,
        // and the breadcrumb link points to the parent, id 400.
        Assert.Equal("Глава 1. Баланс учреждения", chapter.Document.QuerySelector("h1:not(.page-title)").TextContent);
        Assert.Equal("Chapter.aspx?id=400", chapter.Document.QuerySelector(".breadcrumbs a").GetAttribute("href"));
        Assert.Contains("Article.aspx?id=402", chapter.Document.QuerySelectorAll("ul.contents a").Select(a => a.GetAttribute("href")));

        var article = await reader.Get("Article.aspx?id=402");
        Assert.Contains("по балансовой стоимости", article.Text);
        // The breadcrumb links must be exactly the book and then the chapter, in that order.
        Assert.Equal(new[] { "Годовой отчет 2010", "Глава 1. Баланс учреждения" },
            article.Document.QuerySelector(".breadcrumbs").QuerySelectorAll("a").Select(a => a.TextContent));
    }
}
