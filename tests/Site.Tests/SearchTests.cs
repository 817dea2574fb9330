/*
 * Submits searches from the home page's search box and checks the results page's links, the
 * highlighted word and the hit count, as well as the messages shown for no hits and for an empty
 * query.
 */
namespace Site.Tests;

/// <summary>The site search over the book's index.</summary>
public class SearchTests
{
    private static async Task<WebPage> Search(SiteClient client, string words) =>
        await (await client.Get("Default.aspx")).Click("ButtonSearch", ("TextBoxSearch", words));

    [Fact]
    public async Task IndexedBookIsFoundByAnotherFormOfAWord()
    {
        var client = new SiteClient();
        Assert.Contains("Статья 1.1. Нефинансовые активы", (await client.Get("SearchInd.aspx")).Text);
        var page = await Search(client, "балансовую");
        Assert.EndsWith("/SearchResult.aspx", page.Url.AbsolutePath);
        var hit = page.Document.QuerySelectorAll("li a").FirstOrDefault(a => a.GetAttribute("href") == "Article.aspx?id=402");
        Assert.NotNull(hit);
        // The query "балансовую" differs in its ending from the highlighted "балансовой" in
        // article 402's entry, so this hit needs matching across word forms rather than exact
        // text.
        Assert.Equal("балансовой", hit.ParentElement.QuerySelector("p b").TextContent);
        Assert.EndsWith("из 1", page.Document.QuerySelector(".count").TextContent.Trim());
    }

    [Fact]
    public async Task WordsWithoutAHitSayNothingWasFound()
    {
        var client = new SiteClient();
        await client.Get("SearchInd.aspx");
        Assert.Contains("По запросу «квазар» ничего не найдено.", (await Search(client, "квазар")).Text);
    }

    [Fact]
    public async Task EmptyQueryAsksForWords()
    {
        Assert.Contains("Введите слова для поиска.", (await Search(new SiteClient(), "")).Text);
    }
}
