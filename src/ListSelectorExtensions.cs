/*
 * Wraps a list, either a generic IList<TSource> or a non-generic IBindingList, with a projection
 * and add and remove callbacks in a selector object. Each overload only forwards its four
 * arguments to the matching constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
namespace Bravavel.GoFr {
public static class ListSelectorExtensions
{
    public static ListSelector<TSource, T> AsListSelector<TSource, T>(this IList<TSource> source, Func<TSource, T> selector, Action<IList<TSource>, T> onAdd, Action<IList<TSource>, T> onRemove)
    {
        return new ListSelector<TSource, T>(source, selector, onAdd, onRemove);
    }

    public static BindingListSelector<TSource, T> AsListSelector<TSource, T>(this IBindingList source, Func<TSource, T> selector, Action<IList<TSource>, T> onAdd, Action<IList<TSource>, T> onRemove)
    {
        return new BindingListSelector<TSource, T>(source, selector, onAdd, onRemove);
    }
}
}
