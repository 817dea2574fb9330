using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FieldInfo = System.Reflection.FieldInfo;
using System.Web.Hosting;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Ru;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace Bravavel.Commons.Utils.Search
{
    /// <summary>The [Index] fields of T and how the index keeps them, shared by the builder and the searcher.</summary>
    internal static class IndexSchema<T>
    {
        public static readonly FieldInfo[] Fields = typeof(T).GetFields().Where(f => f.IsDefined(typeof(IndexAttribute), false)).ToArray();

        public static IndexAttribute Of(FieldInfo field)
        {
            return (IndexAttribute)field.GetCustomAttributes(typeof(IndexAttribute), false)[0];
        }

        public static Analyzer NewAnalyzer()
        {
            return new RussianAnalyzer(LuceneVersion.LUCENE_48);
        }

        public static FSDirectory OpenFolder(string folder)
        {
            return FSDirectory.Open(folder.StartsWith("~") ? HostingEnvironment.MapPath(folder) : folder);
        }
    }

    /// <summary>Writes items of T into the Lucene index kept in a folder, one document an item.</summary>
    public class IndexBuilder<T> where T : IBoostItem
    {
        private readonly string folder;
        private bool create;
        private IndexWriter writer;

        /// <param name="create">true starts a new index in place of the one in the folder.</param>
        public IndexBuilder(string folder, bool create)
        {
            if (!typeof(T).IsDefined(typeof(IndexableAttribute), false))
                throw new ArgumentException(typeof(T).Name + " is not [Indexable]");
            this.folder = folder;
            this.create = create;
        }

        private IndexWriter Writer
        {
            get
            {
                if (writer == null)
                {
                    IndexWriterConfig config = new IndexWriterConfig(LuceneVersion.LUCENE_48, IndexSchema<T>.NewAnalyzer());
                    config.OpenMode = create ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND;
                    create = false;
                    writer = new IndexWriter(IndexSchema<T>.OpenFolder(folder), config);
                }
                return writer;
            }
        }

        /// <summary>Adds the item, or replaces the one with the same key field; commit writes it to the folder.</summary>
        public void AddOrUpdateItem(T item, bool commit)
        {
            Document document = new Document();
            Term key = null;
            foreach (FieldInfo field in IndexSchema<T>.Fields)
            {
                IndexAttribute index = IndexSchema<T>.Of(field);
                string value = Convert.ToString(field.GetValue(item)) ?? "";
                if (index.Analyze)
                    document.Add(new TextField(field.Name, value, Field.Store.YES) { Boost = item.GetBoost() });
                else
                    document.Add(new StringField(field.Name, value, Field.Store.YES));
                if (index.KeyField)
                    key = new Term(field.Name, value);
            }
            if (key != null)
                Writer.UpdateDocument(key, document);
            else
                Writer.AddDocument(document);
            if (commit)
                Writer.Commit();
        }

        /// <summary>Adds the items, then commits and, when asked, merges the index, and closes it.</summary>
        public void Prepare(IList<T> items, bool optimize)
        {
            foreach (T item in items)
                AddOrUpdateItem(item, false);
            Writer.Commit();
            if (optimize)
                Writer.ForceMerge(1);
            writer.Dispose();
            writer = null;
        }
    }
}
