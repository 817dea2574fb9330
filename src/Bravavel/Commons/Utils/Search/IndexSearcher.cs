/*
 * Runs a text query over the index that IndexBuilder writes and rebuilds an item of T for each
 * hit. The text is escaped and parsed against every [Searchable] field, using the analyzer from
 * IndexSchema that the builder also uses. The top start+count hits are fetched, and those from
 * start on are turned back into items field by field. Title and snippet are highlighted from the
 * stored field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FieldInfo = System.Reflection.FieldInfo;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Search.Highlight;
using Lucene.Net.Util;

namespace Bravavel.Commons.Utils.Search
{
    /// <summary>One hit: the item read back from the index, its title and snippet as HTML-encoded text with the found words marked.</summary>
    public class SearchHit<T>
    {
        public T Item { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
    }

    /// <summary>Searches the [Searchable] fields of the index that IndexBuilder&lt;T&gt; wrote.</summary>
    public class IndexSearcher<T> where T : new()
    {
        private readonly string folder;

        public IndexSearcher(string folder)
        {
            this.folder = folder;
        }

        /// <summary>The hits from start (0-based) on, at most count of them; total is the number of all hits.</summary>
        public IList<SearchHit<T>> Search(string text, int start, int count, out int total)
        {
            // GetFields returns public fields only, so a [Searchable] property adds no field to
            // the query.
            string[] searchable = typeof(T).GetFields().Where(f => f.IsDefined(typeof(SearchableAttribute), false)).Select(f => f.Name).ToArray();
            // A new reader is opened on each call and disposed at the end, so every search sees
            // the latest commit in the folder.
            using (Analyzer analyzer = IndexSchema<T>.NewAnalyzer())
            using (DirectoryReader reader = DirectoryReader.Open(IndexSchema<T>.OpenFolder(folder)))
            {
                MultiFieldQueryParser parser = new MultiFieldQueryParser(LuceneVersion.LUCENE_48, searchable, analyzer);
                // Escape makes query syntax characters literal, so input such as "a+b" or "x:y" is
                // searched as plain words.
                Query query = parser.Parse(QueryParserBase.Escape(text));
                Lucene.Net.Search.IndexSearcher searcher = new Lucene.Net.Search.IndexSearcher(reader);
                // Hits from 0 to start are fetched only to be skipped. For example, start 20 and
                // count 10 fetch the top 30, and Skip leaves at most 10. total counts every match.
                TopDocs top = searcher.Search(query, start + count);
                total = top.TotalHits;
                Highlighter highlighter = new Highlighter(new SimpleHTMLFormatter("<b>", "</b>"), new SimpleHTMLEncoder(), new QueryScorer(query));
                List<SearchHit<T>> hits = new List<SearchHit<T>>();
                foreach (ScoreDoc score in top.ScoreDocs.Skip(start))
                {
                    Document document = searcher.Doc(score.Doc);
                    SearchHit<T> hit = new SearchHit<T> { Item = new T() };
                    foreach (FieldInfo field in IndexSchema<T>.Fields)
                    {
                        // A field missing from the document reads as an empty string.
                        string value = document.Get(field.Name) ?? "";
                        // Convert.ChangeType parses non-string values with the current culture,
                        // just as the builder's Convert.ToString wrote them.
                        field.SetValue(hit.Item, field.FieldType == typeof(string) ? value : Convert.ChangeType(value, field.FieldType));
                        IndexAttribute index = IndexSchema<T>.Of(field);
                        if (index.IsTitleHighLight)
                            hit.Title = highlighter.GetBestFragment(analyzer, field.Name, value) ?? System.Net.WebUtility.HtmlEncode(value);
                        if (index.IsSnippetHighLight)
                            hit.Snippet = highlighter.GetBestFragments(analyzer.GetTokenStream(field.Name, value), value, 3, "...");
                    }
                    hits.Add(hit);
                }
                return hits;
            }
        }
    }
}
