/*
 * Signs in and out through the login forms on Default.aspx and Login.aspx, then checks what the
 * pages show, what the first signed-in visit writes to the database and the mail folder, and how
 * password changes behave. Each test gets a new account with a fresh login from
 * SiteClient.AddAccount. Every check that must start without a session uses a new SiteClient,
 * because cookies live per client. SignIn is public so RegistrationTests can reuse it.
 */
namespace Site.Tests;

/// <summary>Sign-in and sign-out through the users service, the first visit's record.</summary>
public class SignInTests
{
    /// <summary>
    /// Posts the home page's login form, whose controls sit under the LoginForm1 scope; the
    /// returned page is wherever the post and its redirects end.
    /// </summary>
    public static async Task<WebPage> SignIn(SiteClient client, string login, string password) =>
        await (await client.Get("Default.aspx")).Click("LoginForm1/btnLogin", ("LoginForm1/txtLogin", login), ("LoginForm1/txtPassword", password));

    [Fact]
    public async Task SignInShowsTheUserAndSignOutEndsIt()
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        var page = await SignIn(client, login, "secret1");
        Assert.EndsWith("/Default.aspx", page.Url.AbsolutePath);
        Assert.NotNull(page.Control("Logout/btnLogout"));
        Assert.Null(page.Control("LoginForm1/btnLogin"));

        var loginPage = await client.Get("Login.aspx");
        Assert.Contains("Вы вошли как Петров Иван", loginPage.Text);
        Assert.Contains("Вы уже авторизованы на сайте.", loginPage.Text);

        page = await loginPage.Click("Logout/btnLogout");
        Assert.NotNull(page.Control("LoginForm1/btnLogin"));
        Assert.DoesNotContain("Вы вошли как", (await client.Get("Login.aspx")).Text);
    }

    [Fact]
    public async Task WrongPasswordShowsTheServiceMessage()
    {
        string login = SiteClient.AddAccount("secret1");
        var page = await SignIn(new SiteClient(), login, "wrong-one");
        Assert.Contains("Неверный логин или пароль.", page.Control("LoginForm1/labelMsg").TextContent);
        Assert.Null(page.Control("Logout/btnLogout"));
    }

    [Fact]
    public async Task FirstVisitCreatesTheUserRecordAndMailsTheAdministratorOnce()
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        await SignIn(client, login, "secret1");
        // The second request to Default.aspx checks that a later visit adds neither a row nor a
        // mail: the count stays at one and Assert.Single still passes.
        await client.Get("Default.aspx");
        Assert.Equal(1L, SiteClient.Sql("SELECT COUNT(*) FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
        Assert.Equal("Петров", SiteClient.Sql("SELECT [LastName] FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
        var mails = SiteClient.MailsWith("<td>" + login + "</td>");
        Assert.Single(mails);
        Assert.Contains("To: email@portal.example", mails[0]);
        Assert.Contains("Петров Иван Иванович", mails[0]);

        // A name with an ampersand goes into the mail's XML as text.
        login = SiteClient.AddAccount("secret1", lastName: "Петров & Сын");
        await SignIn(new SiteClient(), login, "secret1");
        Assert.Contains("Петров &amp; Сын Иван Иванович", Assert.Single(SiteClient.MailsWith("<td>" + login + "</td>")));
    }

    [Fact]
    public async Task ChangeOfPasswordRefusesAMismatchAndSetsAMatchingOne()
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        var loginPage = await client.Get("Login.aspx");
        // Signs in through the form under CenterBlockControl1 on Login.aspx rather than the home
        // page's LoginForm1.
        await loginPage.Click("CenterBlockControl1/btnLogin", ("CenterBlockControl1/txtLogin", login), ("CenterBlockControl1/txtPassword", "secret1"));

        // btnChangePass is posted back through __EVENTTARGET to open the change form. Each outcome
        // message is read from a fresh GET of Login.aspx, not from the page the click returns.
        var form = await (await client.Get("Login.aspx")).PostBack("btnChangePass");
        await form.Click("btnChangePassword", ("txtNewPassword", "newpass1"), ("txtNewPasswordConfirm", "other-one"));
        Assert.Contains("Пароли не совпадают", (await client.Get("Login.aspx")).Text);

        form = await (await client.Get("Login.aspx")).PostBack("btnChangePass");
        await form.Click("btnChangePassword", ("txtNewPassword", "newpass1"), ("txtNewPasswordConfirm", "newpass1"));
        await (await client.Get("Login.aspx")).PostBack("btnLogout");

        // Fresh clients make each check a separate sign-in: the old password must no longer yield
        // a logout button, and the new one must.
        Assert.Null((await SignIn(new SiteClient(), login, "secret1")).Control("Logout/btnLogout"));
        Assert.NotNull((await SignIn(new SiteClient(), login, "newpass1")).Control("Logout/btnLogout"));
    }

    [Fact]
    public async Task ChangeOfPasswordShowsTheServicesRefusal()
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        await (await client.Get("Login.aspx")).Click("CenterBlockControl1/btnLogin", ("CenterBlockControl1/txtLogin", login), ("CenterBlockControl1/txtPassword", "secret1"));
        var form = await (await client.Get("Login.aspx")).PostBack("btnChangePass");
        await form.Click("btnChangePassword", ("txtNewPassword", ""), ("txtNewPasswordConfirm", ""));
        Assert.Contains("Неверное подтверждение пароля.", (await client.Get("Login.aspx")).Text);
    }
}
