/*
 * Describes one search-index record for an article: Text and Title are analyzed and highlighted,
 * and ArticleId is the key field.
 */
using System;
using Bravavel.Commons.Utils.Search;

namespace Bravavel.GoFr.DataLayer
{
    [Indexable]
    public class IndexClass : IBoostItem
    {
        [Searchable]
        [Index(Analyze = true, IsSnippetHighLight = true)]
        public string Text;

        [Searchable]
        [Index(Analyze = true, IsTitleHighLight = true)]
        public string Title;

        [Index]
        public int ParentId;

        [Index(KeyField = true)]
        public int ArticleId;

        [Index]
        public string IsContainer;

        /// <summary>
        /// Every record returns the same boost, 1.0.
        /// </summary>
        public float GetBoost() {
            return 1.0f;
        }
    }

}
