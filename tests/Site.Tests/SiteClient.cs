/*
 * Acts as a browser against the running site and reads the site's own data straight from disk.
 * SiteClient sends requests with its own cookie container, follows redirects and wraps each
 * response in a WebPage parsed with AngleSharp. WebPage finds ASP.NET controls by server ID and
 * builds form posts the way a browser would, sending them back through the client that fetched the
 * page, so the session carries on. The static helpers read or change files under SiteDir: the
 * SQLite database, the users XML store and the mail pickup folder.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using Microsoft.Data.Sqlite;

namespace Site.Tests;

/// <summary>The running site as a browser sees it: one visitor with cookies, following redirects.</summary>
public class SiteClient
{
    public static readonly Uri BaseUrl = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:18080/");
    /// <summary>
    /// A relative SiteDir is resolved against the test process's working directory.
    /// </summary>
    public static readonly string SiteDir = Environment.GetEnvironmentVariable("SITE_DIR") ?? "../../../../../src/Bravavel/GoFr";
    private readonly HttpClient http;

    public SiteClient()
    {
        // Each instance has its own CookieContainer, so each SiteClient is a separate visitor.
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true }) { BaseAddress = BaseUrl, Timeout = TimeSpan.FromMinutes(3) };
    }

    public async Task<WebPage> Get(string path) => await Read(await http.GetAsync(path));

    /// <summary>
    /// Unlike Get, which wraps any status code in a WebPage, GetStringAsync throws on a non-success
    /// status.
    /// </summary>
    public async Task<string> GetString(string path) => await http.GetStringAsync(path);

    internal async Task<WebPage> Send(Uri url, HttpContent content) => await Read(await http.PostAsync(url, content));

    private async Task<WebPage> Read(HttpResponseMessage response)
    {
        string html = await response.Content.ReadAsStringAsync();
        // After followed redirects, RequestMessage is the last request sent, so Url is the final
        // address; tests rely on this to see where a redirect led.
        return new WebPage(this, response.RequestMessage.RequestUri, (int)response.StatusCode, html);
    }

    /// <summary>Runs SQL on the site's database, as the site's staff would.</summary>
    public static object Sql(string sql, params (string Name, object Value)[] parameters)
    {
        // Each call opens a new connection on the site's database file; Default Timeout sets the
        // command timeout to 30 seconds.
        using var cn = new SqliteConnection("Data Source=" + Path.Combine(SiteDir, "App_Data", "content.sqlite") + ";Default Timeout=30");
        cn.Open();
        using var cmd = cn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
        // ExecuteScalar gives the first column of the first row, or null when no row matches;
        // SQLite integers arrive as long.
        return cmd.ExecuteScalar();
    }

    /// <summary>Adds an account to the users service stand-in's store, as test data.</summary>
    public static string AddAccount(string password, string email = null, string lastName = "Петров")
    {
        string login = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        string file = Path.Combine(SiteDir, "App_Data", "cac-users.xml");
        var root = File.Exists(file) ? XElement.Load(file) : new XElement("store");
        // The new id is one above the largest existing id, or 1 for an empty store: ids 1, 2 and 5
        // give 6.
        int id = root.Elements("user").Select(u => (int)u.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
        // The password is stored as lowercase hex of the SHA-256 of its UTF-8 bytes; the first and
        // middle names are fixed, and the whole file is rewritten on save.
        root.Add(new XElement("user", new XAttribute("id", id), new XAttribute("login", login),
            new XAttribute("password", Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password))).ToLowerInvariant()),
            new XAttribute("name", "Иван"), new XAttribute("secondName", "Иванович"), new XAttribute("lastName", lastName),
            new XAttribute("email", email ?? login + "@example.org")));
        root.Save(file);
        return login;
    }

    /// <summary>The decoded bodies of the mails in the pickup folder that contain the text.</summary>
    public static string[] MailsWith(string text) => Mails().Select(MailText).Where(m => m.Contains(text)).ToArray();

    private static string MailText(string file)
    {
        string raw = File.ReadAllText(file);
        // Headers end at the first blank line, taken as CRLF CRLF if present and otherwise LF LF;
        // a file with neither gives -1, and Substring then throws.
        int split = raw.IndexOf("\r\n\r\n") >= 0 ? raw.IndexOf("\r\n\r\n") : raw.IndexOf("\n\n");
        string head = raw.Substring(0, split), body = raw.Substring(split).Trim();
        // Only a body whose headers declare base64 is decoded, as UTF-8, and
        // Convert.FromBase64String skips its line breaks. Headers and body are then rejoined so a
        // caller can match a header such as "To:" as well as body text.
        if (head.Contains("Content-Transfer-Encoding: base64")) body = Encoding.UTF8.GetString(Convert.FromBase64String(body));
        return head + "\n\n" + body;
    }

    public static string[] Mails() =>
        Directory.Exists(Path.Combine(SiteDir, "App_Data", "mail")) ? Directory.GetFiles(Path.Combine(SiteDir, "App_Data", "mail"), "*.eml") : Array.Empty<string>();
}

public class WebPage
{
    private readonly SiteClient client;
    public Uri Url { get; }
    public int Status { get; }
    public string Html { get; }
    public IHtmlDocument Document { get; }

    public WebPage(SiteClient client, Uri url, int status, string html)
    {
        this.client = client;
        Url = url;
        Status = status;
        Html = html;
        Document = new HtmlParser().ParseDocument(html);
    }

    public string Text => Document.Body?.TextContent ?? "";

    /// <summary>The element whose server ID is id (its client id or name ends with it).</summary>
    /// <summary>A "scope/id" path names the control with that ID inside the control with that scope's ID.</summary>
    public IElement Control(string id)
    {
        string[] path = id.Split('/');
        string last = path[^1];
        return Document.All.FirstOrDefault(e =>
        {
            // The name attribute is used if present; otherwise the id is turned into a name by
            // replacing '_' with '$'.
            string name = e.GetAttribute("name") ?? (e.Id ?? "").Replace('_', '$');
            if (!(e.Id == last || name.EndsWith("$" + last))) return false;
            // Each scope must appear as a whole $-delimited segment, either inside the name or at
            // its start. For example, "LoginForm1/txtLogin" matches LoginForm1$txtLogin or any
            // name ending in $LoginForm1$txtLogin, but not one under LoginForm10.
            return path.Take(path.Length - 1).All(scope => name.Contains("$" + scope + "$") || name.StartsWith(scope + "$"));
        });
    }

    /// <summary>Posts the page's form as a click on the button (or image button) with that server ID.</summary>
    public Task<WebPage> Click(string buttonId, params (string Id, string Value)[] fields) => Post(Control(buttonId), null, fields, null);

    /// <summary>Posts back as a LinkButton or an AutoPostBack control does (__EVENTTARGET).</summary>
    public Task<WebPage> PostBack(string controlId, params (string Id, string Value)[] fields) =>
        Post(null, Control(controlId).GetAttribute("name") ?? Control(controlId).Id.Replace('_', '$'), fields, null);

    public Task<WebPage> Upload(string buttonId, string fileId, string fileName, byte[] file, params (string Id, string Value)[] fields) =>
        Post(Control(buttonId), null, fields, (Control(fileId).GetAttribute("name"), fileName, file));

    private async Task<WebPage> Post(IElement button, string eventTarget, (string Id, string Value)[] fields, (string Name, string FileName, byte[] Data)? file)
    {
        var form = (IHtmlFormElement)Document.QuerySelector("form");
        var values = new List<KeyValuePair<string, string>>();
        // Field IDs are resolved to form names first. An unknown ID throws ArgumentException, and
        // two IDs resolving to the same name make ToDictionary throw.
        var set = fields.ToDictionary(f => Control(f.Id)?.GetAttribute("name") ?? throw new ArgumentException("No field " + f.Id), f => f.Value);
        foreach (var e in form.QuerySelectorAll("input, select, textarea"))
        {
            string name = e.GetAttribute("name");
            if (name == null || e.HasAttribute("disabled")) continue;
            string type = (e.GetAttribute("type") ?? "text").ToLowerInvariant();
            // Buttons and file inputs are left out here; only the clicked button is added below,
            // as a browser would do.
            if (type == "submit" || type == "image" || type == "button" || type == "file") continue;
            if (set.TryGetValue(name, out string value))
            {
                // A checkbox is sent only for "on"; any other given value leaves it out, which
                // means unchecked.
                if (type == "checkbox") { if (value == "on") values.Add(new(name, "on")); }
                else values.Add(new(name, value));
                continue;
            }
            // Untouched fields keep the page's state: a checked box sends its value or "on", a
            // select sends its selected option or else its first, and other inputs, hidden ones
            // included, send their value attribute or an empty string.
            if (type == "checkbox" || type == "radio") { if (e.HasAttribute("checked")) values.Add(new(name, e.GetAttribute("value") ?? "on")); }
            else if (e is IHtmlSelectElement select) { var option = select.Options.FirstOrDefault(o => o.IsSelected) ?? select.Options.FirstOrDefault(); if (option != null) values.Add(new(name, option.Value)); }
            else values.Add(new(name, e is IHtmlTextAreaElement area ? area.Value : e.GetAttribute("value") ?? ""));
        }
        if (eventTarget != null)
        {
            // The page's own __EVENTTARGET and __EVENTARGUMENT fields are dropped first, so the
            // post carries exactly one of each.
            values.RemoveAll(v => v.Key == "__EVENTTARGET" || v.Key == "__EVENTARGUMENT");
            values.Add(new("__EVENTTARGET", eventTarget));
            values.Add(new("__EVENTARGUMENT", ""));
        }
        // A null button, as when Click's ID matches nothing, posts the form without any button.
        if (button != null)
        {
            string name = button.GetAttribute("name");
            if (button.GetAttribute("type") == "image") { values.Add(new(name + ".x", "1")); values.Add(new(name + ".y", "1")); }
            else values.Add(new(name, button.GetAttribute("value") ?? ""));
        }
        var action = new Uri(Url, form.GetAttribute("action") ?? "");
        HttpContent content;
        if (file == null)
            content = new FormUrlEncodedContent(values);
        else
        {
            var multipart = new MultipartFormDataContent();
            foreach (var v in values) multipart.Add(new StringContent(v.Value, Encoding.UTF8), v.Key);
            multipart.Add(new ByteArrayContent(file.Value.Data), file.Value.Name, file.Value.FileName);
            content = multipart;
        }
        return await client.Send(action, content);
    }
}
