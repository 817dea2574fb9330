/*
 * Shows a list of TSource as a list of T without caching anything. Reads and enumeration project
 * items through selector each time. Add, Remove, Clear and RemoveAt call the onAdd and onRemove
 * callbacks, which must change source themselves, while index set and Insert throw.
 * BindingListSelector wraps an untyped IBindingList in a typed copy. That copy passes inserts,
 * removals, sets and clears on to the binding list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace Bravavel.GoFr {

/// <summary>
/// A list view of selector over the source: reading projects each source item; adding and removing
/// a value are handed to onAdd and onRemove, which change the source.
/// </summary>
public class ListSelector<TSource, T> : IList<T>
{
    private readonly IList<TSource> source;
    private readonly Func<TSource, T> selector;
    private readonly Action<IList<TSource>, T> onAdd;
    private readonly Action<IList<TSource>, T> onRemove;

    public ListSelector(IList<TSource> source, Func<TSource, T> selector, Action<IList<TSource>, T> onAdd, Action<IList<TSource>, T> onRemove)
    {
        this.source = source;
        this.selector = selector;
        this.onAdd = onAdd;
        this.onRemove = onRemove;
    }

    public T this[int index]
    {
        get { return selector(source[index]); }
        set { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Count follows source, so an onAdd that adds nothing leaves Count unchanged.
    /// </summary>
    public int Count { get { return source.Count; } }
    public bool IsReadOnly { get { return false; } }
    public void Add(T item) { onAdd(source, item); }
    public bool Remove(T item)
    {
        // Returns true whenever the projected value is present, even if onRemove then removes
        // nothing.
        if (!Contains(item)) return false;
        onRemove(source, item);
        return true;
    }
    /// <summary>
    /// ToList takes a snapshot first, so onRemove can change source while the loop runs.
    /// </summary>
    public void Clear() { foreach (T item in this.ToList()) onRemove(source, item); }
    public bool Contains(T item) { return IndexOf(item) >= 0; }
    /// <summary>
    /// Each call projects the whole source and compares with T's default equality. This makes
    /// Contains and Remove linear in the number of items.
    /// </summary>
    public int IndexOf(T item) { return this.ToList().IndexOf(item); }
    public void CopyTo(T[] array, int arrayIndex) { this.ToList().CopyTo(array, arrayIndex); }
    public void Insert(int index, T item) { throw new NotSupportedException(); }
    /// <summary>
    /// onRemove receives the projected value, not the index. With values [a, a], RemoveAt(1) calls
    /// onRemove(source, a), and the callback decides which entry goes.
    /// </summary>
    public void RemoveAt(int index) { onRemove(source, this[index]); }
    public IEnumerator<T> GetEnumerator() { return source.Select(selector).GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}

/// <summary>ListSelector over an untyped IBindingList whose items are TSource.</summary>
public class BindingListSelector<TSource, T> : ListSelector<TSource, T>
{
    public BindingListSelector(IBindingList source, Func<TSource, T> selector, Action<IList<TSource>, T> onAdd, Action<IList<TSource>, T> onRemove)
        : base(new TypedList(source), selector, onAdd, onRemove)
    {
    }

    /// <summary>The binding list seen as IList&lt;TSource&gt;.</summary>
    private class TypedList : System.Collections.ObjectModel.Collection<TSource>
    {
        private readonly IList list;

        /// <summary>
        /// Items are copied once here, so later changes made directly to the binding list are not
        /// seen by this view.
        /// </summary>
        public TypedList(IList list) { this.list = list; foreach (TSource item in list) Items.Add(item); }
        /// <summary>
        /// The binding list is changed first. If it throws, for example because it is read-only or
        /// fixed-size, the typed copy stays unchanged.
        /// </summary>
        protected override void InsertItem(int index, TSource item) { list.Insert(index, item); base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { list.RemoveAt(index); base.RemoveItem(index); }
        protected override void SetItem(int index, TSource item) { list[index] = item; base.SetItem(index, item); }
        protected override void ClearItems() { list.Clear(); base.ClearItems(); }
    }
}
}
