/*
 * Walks the password recovery flow. A checkword is requested for a fresh account, read out of the
 * captured mail, and entered with a new password. The tests then check the outcome by signing in
 * through SignInTests.SignIn on a new client.
 */
using System.Text.RegularExpressions;

namespace Site.Tests;

/// <summary>Password recovery with the mailed checkword.</summary>
public class PasswordRecoveryTests
{
    private static async Task<WebPage> RequestCheckword(SiteClient client, string login)
    {
        var page = await client.Get("PasswordRecovery.aspx");
        return await page.Click("btnRequest", ("ContentPlaceHolderCenterPanel/txtLogin", login), ("txtEmail", login + "@example.org"));
    }

    [Fact]
    public async Task MailedCheckwordSetsTheNewPasswordSignsInAndConfirmsTheEmail()
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        var confirm = await RequestCheckword(client, login);
        Assert.Equal(login, confirm.Control("txtLoginConfirm").GetAttribute("value"));
        // Assert.Single requires exactly one mail to this address, which holds because each test
        // makes a new account. The checkword is the first bold word in that mail.
        string mail = Assert.Single(SiteClient.MailsWith("To: " + login + "@example.org"));
        string checkword = Regex.Match(mail, "<b>(\\w+)</b>").Groups[1].Value;

        var done = await confirm.Click("btnChange", ("txtCode", checkword), ("txtNewPass", "newpass1"), ("txtNewPassConfirm", "newpass1"));
        Assert.EndsWith("/Profile.aspx", done.Url.AbsolutePath);
        // A correct checkword also sets IsEmailConfirmed to 1, as well as changing the password.
        Assert.Equal(1L, SiteClient.Sql("SELECT [IsEmailConfirmed] FROM CONTENT_435 WHERE [Login] = @login", ("@login", login)));
        Assert.NotNull((await SignInTests.SignIn(new SiteClient(), login, "newpass1")).Control("Logout/btnLogout"));
    }

    [Fact]
    public async Task WrongCheckwordShowsTheCodesMessageAndKeepsThePassword()
    {
        string login = SiteClient.AddAccount("secret1");
        var client = new SiteClient();
        var confirm = await RequestCheckword(client, login);
        var page = await confirm.Click("btnChange", ("txtCode", "WRONGWORD"), ("txtNewPass", "newpass1"), ("txtNewPassConfirm", "newpass1"));
        Assert.Contains("Логин введен неверно, или не совпадает с кодовым словом", page.Text);
        // After a wrong checkword, the old password must still sign in.
        Assert.NotNull((await SignInTests.SignIn(new SiteClient(), login, "secret1")).Control("Logout/btnLogout"));
    }

    [Fact]
    public async Task UnknownLoginAndEmailGetNoCheckword()
    {
        var page = await RequestCheckword(new SiteClient(), "nobody" + Guid.NewGuid().ToString("N").Substring(0, 6));
        Assert.Contains("Пользователь с таким логином и e-mail не найден.", page.Text);
        // With no matching account, the form to enter a code is never shown.
        Assert.Null(page.Control("txtCode"));
    }
}
