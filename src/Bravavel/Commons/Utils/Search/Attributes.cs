using System;

namespace Bravavel.Commons.Utils.Search
{
    /// <summary>Marks a class whose instances can be put into a search index.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IndexableAttribute : Attribute
    {
    }

    /// <summary>Marks a field that a search query looks in.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SearchableAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a field kept in the index: Analyze splits and stems its text; IsTitleHighLight and
    /// IsSnippetHighLight ask for the hit's title and snippet with the found words marked; KeyField
    /// names the field that identifies an item, so adding it again replaces it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class IndexAttribute : Attribute
    {
        public bool Analyze { get; set; }
        public bool IsSnippetHighLight { get; set; }
        public bool IsTitleHighLight { get; set; }
        public bool KeyField { get; set; }
    }

    /// <summary>An item that gives its own weight in the ranking.</summary>
    public interface IBoostItem
    {
        float GetBoost();
    }
}
