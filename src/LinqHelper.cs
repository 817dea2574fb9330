/*
 * Hands out one lazily created QPDataContext per web request, stored in HttpContext.Items, or per
 * thread when no request is current.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Web.Caching;
using System.Data.Linq;
namespace Bravavel.GoFr {

public static class LinqHelper
{
	#region Data Context
	private const string DATACONTEXT_ITEMS_KEY = "LinqUtilDataContextKey";

	/// <summary>
	/// Each thread gets its own copy, used when HttpContext.Current is null.
	/// </summary>
	[ThreadStatic]
	private static QPDataContext _context;
	private static QPDataContext InternalDataContext
	{
		get
		{
			return (HttpContext.Current == null) ?
				_context : (QPDataContext)HttpContext.Current.Items[DATACONTEXT_ITEMS_KEY];
		}
		set
		{
			if (HttpContext.Current == null)
				_context = value;
			else
				HttpContext.Current.Items[DATACONTEXT_ITEMS_KEY] = value;
		}
	}
	public static QPDataContext Context
    {
        get
        {
            // Later reads reuse the instance created by the first.
            if (InternalDataContext == null)
            {
                InternalDataContext = new QPDataContext();
            }
            return InternalDataContext;
        }
    }
	#endregion

}
}
