/*
 * Adds two query filters to each of fifteen entity types, all written the same way. Published
 * keeps rows whose related StatusType is named exactly "Published". ForFrontEnd first keeps rows
 * that are Visible and not Archive, then chains into the same type's Published, so front-end
 * queries apply all three conditions. Both methods only add Where clauses to the IQueryable and
 * run nothing, so a LINQ provider can translate the whole chain into one query when it is
 * enumerated.
 */
using System.Data.SqlClient;
using System.Linq;
namespace Bravavel.GoFr {

public static class UserExtensions
{
    public static IQueryable<TemplateParts> Published(this IQueryable<TemplateParts> e)
    {
        // The status is matched against a fixed literal. In memory this is an ordinal,
        // case-sensitive comparison, and a row with a null StatusType throws. A database provider
        // applies its own collation and join rules instead.
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<TemplateParts> ForFrontEnd(this IQueryable<TemplateParts> e)
    {
        // If Visible or Archive are nullable, a null value fails both the == true and == false
        // tests, so such rows are dropped.
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        // Chaining two Where clauses gives the same rows in either order. The call binds to the
        // TemplateParts overload because r is statically IQueryable<TemplateParts>.
        return r.Published();
    }

    public static IQueryable<Page> Published(this IQueryable<Page> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<Page> ForFrontEnd(this IQueryable<Page> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        // Overload choice is made at compile time from r's element type. Removing the Page
        // Published overload breaks this line at compile time; it does not fall back to another
        // overload.
        return r.Published();
    }

    public static IQueryable<TemplatesPosition> Published(this IQueryable<TemplatesPosition> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<TemplatesPosition> ForFrontEnd(this IQueryable<TemplatesPosition> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

    public static IQueryable<Menu> Published(this IQueryable<Menu> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<Menu> ForFrontEnd(this IQueryable<Menu> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

    public static IQueryable<Users> Published(this IQueryable<Users> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<Users> ForFrontEnd(this IQueryable<Users> e)
    {
        // Users pass through the same Visible, Archive and status rules as content rows. A hidden
        // or archived user is therefore never in a ForFrontEnd result.
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

    public static IQueryable<Templates> Published(this IQueryable<Templates> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<Templates> ForFrontEnd(this IQueryable<Templates> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

    public static IQueryable<PagePosition> Published(this IQueryable<PagePosition> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<PagePosition> ForFrontEnd(this IQueryable<PagePosition> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

    public static IQueryable<PageParts> Published(this IQueryable<PageParts> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<PageParts> ForFrontEnd(this IQueryable<PageParts> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

    public static IQueryable<PageControls> Published(this IQueryable<PageControls> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<PageControls> ForFrontEnd(this IQueryable<PageControls> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

    public static IQueryable<TemplateControls> Published(this IQueryable<TemplateControls> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<TemplateControls> ForFrontEnd(this IQueryable<TemplateControls> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

	public static IQueryable<Agency> Published(this IQueryable<Agency> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    /// <summary>
    /// Adding a new entity type to these filters needs both a Published and a ForFrontEnd overload,
    /// because ForFrontEnd depends on its matching Published.
    /// </summary>
    public static IQueryable<Agency> ForFrontEnd(this IQueryable<Agency> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

	public static IQueryable<Region> Published(this IQueryable<Region> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<Region> ForFrontEnd(this IQueryable<Region> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

	public static IQueryable<FormOrganization> Published(this IQueryable<FormOrganization> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<FormOrganization> ForFrontEnd(this IQueryable<FormOrganization> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

	public static IQueryable<AgencyCity> Published(this IQueryable<AgencyCity> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    public static IQueryable<AgencyCity> ForFrontEnd(this IQueryable<AgencyCity> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }

	public static IQueryable<Book> Published(this IQueryable<Book> e)
    {
        return from n in e where n.StatusType.Name == "Published" select n;
    }

    /// <summary>
    /// For example, a Book that is Visible and not Archive but has status "Draft" passes this first
    /// Where and is then removed by Published.
    /// </summary>
    public static IQueryable<Book> ForFrontEnd(this IQueryable<Book> e)
    {
        var r = from n in e where n.Visible == true && n.Archive == false select n;
        return r.Published();
    }
}
}
