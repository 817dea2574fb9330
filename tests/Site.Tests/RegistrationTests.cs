/*
 * Drives registration, e-mail confirmation and profile editing through SiteClient the way a
 * visitor would, then checks the results on the returned pages and directly in the site's SQLite
 * table and mail folder. Tests that register use a fresh GUID-based login, so rows and mails
 * looked up by it belong to that test alone. This is what lets Assert.Single expect one mail even
 * though the folder keeps every earlier mail. Registration takes two posts in order:
 * FullRegistrationForm submits the first step, and Register fills in and submits the form that
 * step returns.
 */
using System.Text.RegularExpressions;

namespace Site.Tests;

/// <summary>Registration, profile and e-mail confirmation.</summary>
public class RegistrationTests
{
    private static async Task<WebPage> FullRegistrationForm(SiteClient client, string email)
    {
        var page = await client.Get("Registrations.aspx");
        return await page.Click("btnNext", ("txtLastName", "Сидоров"), ("txtFirstName", "Пётр"), ("txtMiddleName", "Петрович"), ("txtEmail", email));
    }

    private static async Task<WebPage> Register(SiteClient client, WebPage form, string login, string captchaWord = null)
    {
        // With no word given, the captcha image's src is fetched with the same client, and so the
        // same session, and the text of its first SVG text element is taken as the word; a regex
        // miss yields an empty string. A given word, such as "WRONG", is sent unchanged.
        if (captchaWord == null)
        {
            string svg = await client.GetString(form.Control("imgCaptcha").GetAttribute("src"));
            captchaWord = Regex.Match(svg, "<text[^>]*>([^<]*)</text>").Groups[1].Value;
        }
        return await form.Click("btnRegister2", ("Phone1", "495"), ("Phone2", "1234567"), ("TextBoxNameCompany", "Школа & сад № 1"),
            ("DropDownListForm", "320"), ("txtINN", "7701234567"), ("TextBoxIndex", "101000"), ("DropDownListRegion", "310"),
            ("TextBoxCity", "Москва"), ("TextBoxStree", "Тверская"), ("TextBoxHome", "1"), ("txtLogin", login),
            ("txtPassword", "secret1"), ("txtPasswordConfirm", "secret1"), ("txtCaptchaCode", captchaWord));
    }

    [Fact]
    public async Task RegistrationMakesTheAccountTheRecordAndBothMailsAndTheMailedCodeConfirms()
    {
        var client = new SiteClient();
        string login = "r" + Guid.NewGuid().ToString("N").Substring(0, 10), email = login + "@example.org";
        var form = await FullRegistrationForm(client, email);
        Assert.EndsWith("/FullRegistration.aspx", form.Url.AbsolutePath);
        Assert.Equal(email, form.Control("txtEmail").GetAttribute("value"));
        Assert.Equal(new[] { "Северо-Западный федеральный округ", "Центральный федеральный округ" },
            form.Document.QuerySelectorAll("optgroup").Select(g => g.GetAttribute("label")));

        var done = await Register(client, form, login);
        Assert.Contains("Вы успешно прошли регистрацию на сайте", done.Text);
        // Sql hands back the raw scalar, and SQLite integers come back as long, hence 310L and 0L;
        // 310 is the region option value that Register posts.
        Assert.Equal(310L, SiteClient.Sql("SELECT [Region] FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
        Assert.Equal(0L, SiteClient.Sql("SELECT [IsEmailConfirmed] FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
        // Each registration is expected to produce two mails: one with the login in a table cell,
        // where the company name appears escaped as &amp;, and one addressed to the new e-mail,
        // which carries the confirmation link.
        Assert.Contains("Школа &amp; сад № 1", Assert.Single(SiteClient.MailsWith("<td>" + login + "</td>")));
        string confirmation = Assert.Single(SiteClient.MailsWith("To: " + email));
        string link = Regex.Match(confirmation, "href=\"([^\"]*ConfPassword.aspx\\?code=[0-9a-f]+)\"").Groups[1].Value;

        // A well-formed but different code must be refused; the flag becomes 1 only after the
        // mailed code is used.
        var wrong = await client.Get("ConfPassword.aspx?code=0123456789abcdef");
        Assert.Contains("Код подтверждения неверен", wrong.Text);
        // TrimStart('/') keeps the path relative, so HttpClient resolves it under BaseUrl with its
        // path included, instead of at the host root.
        var confirmed = await client.Get(new Uri(link).PathAndQuery.TrimStart('/'));
        Assert.Contains("Ваш e-mail подтвержден", confirmed.Text);
        Assert.Equal(1L, SiteClient.Sql("SELECT [IsEmailConfirmed] FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
    }

    [Fact]
    public async Task WrongCaptchaWordIsRefusedWithTheCodesMessage()
    {
        var client = new SiteClient();
        string login = "r" + Guid.NewGuid().ToString("N").Substring(0, 10);
        var page = await Register(client, await FullRegistrationForm(client, login + "@example.org"), login, "WRONG");
        Assert.Contains("Буквы или цифры с картинки введены не верно, повторите ввод.", page.Text);
        // A count of zero shows that a wrong word stores no row at all.
        Assert.Equal(0L, SiteClient.Sql("SELECT COUNT(*) FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
    }

    [Fact]
    public async Task KnownEmailIsRefused()
    {
        // The account's default e-mail is its login plus this same domain, so the form repeats an
        // address the store already holds.
        string known = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        var page = await Register(client, await FullRegistrationForm(client, known + "@example.org"), "r" + Guid.NewGuid().ToString("N").Substring(0, 10));
        Assert.Contains("Данный email уже существует", page.Text);
    }

    [Fact]
    public async Task GuestAtConfirmationSeesTheLoginFormAndComesBackToTheSameAddress()
    {
        var client = new SiteClient();
        var page = await client.Get("ConfPassword.aspx?code=0123&from=/Profile.aspx");
        Assert.Contains("Войдите на сайт, чтобы подтвердить e-mail.", page.Text);
        Assert.NotNull(page.Control("LoginFormForLoginPage1/txtLogin"));

        string login = SiteClient.AddAccount("secret1");
        page = await page.Click("LoginFormForLoginPage1/btnLogin", ("LoginFormForLoginPage1/txtLogin", login), ("LoginFormForLoginPage1/txtPassword", "secret1"));
        // Url is the address after the followed redirects, so this checks that signing in leads
        // back to the confirmation URL with both query parameters.
        Assert.Equal("/ConfPassword.aspx?code=0123&from=/Profile.aspx", page.Url.PathAndQuery);
    }

    [Fact]
    public async Task ProfileSaveChangesTheServiceAndTheRecord()
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        await SignInTests.SignIn(client, login, "secret1");
        var profile = await client.Get("Profile.aspx");
        Assert.Equal("Петров", profile.Control("txtLastName").GetAttribute("value"));

        var saved = await profile.Click("btnRegister2", ("txtLastName", "Смирнов"), ("Phone1", "812"), ("Phone2", "7654321"),
            ("TextBoxNameCompany", "Лицей"), ("txtINN", "7801234567"), ("TextBoxIndex", "190000"), ("DropDownListRegion", "312"),
            ("TextBoxCity", "Санкт-Петербург"), ("TextBoxStree", "Невский"), ("TextBoxHome", "2"));
        Assert.Contains("Вы успешно", saved.Text);
        Assert.Equal("Санкт-Петербург", SiteClient.Sql("SELECT [City] FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
        Assert.Equal("Смирнов", SiteClient.Sql("SELECT [LastName] FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
        // A new client starts without cookies, so the greeting comes from a fresh sign-in and
        // shows the saved last name.
        var again = new SiteClient();
        await SignInTests.SignIn(again, login, "secret1");
        Assert.Contains("Вы вошли как Смирнов Иван", (await again.Get("Login.aspx")).Text);
    }

    [Fact]
    public async Task GuestProfileGoesToLogin()
    {
        var page = await new SiteClient().Get("Profile.aspx");
        Assert.EndsWith("/Login.aspx", page.Url.AbsolutePath);
    }
}
