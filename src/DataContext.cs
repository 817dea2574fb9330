/*
 * Provides a LINQ to SQL data context whose reads come from mapped tables through GetTable, while
 * writes made by SubmitChanges are sent to per-entity Insert, Update and Delete methods. Those
 * methods pack an entity's non-null properties into a Hashtable keyed by field name and save it
 * through a lazily created QPublishing DBConnector as an item of a fixed content id, or delete the
 * item row by id. On the way in, string values pass through ReplaceUrls, which turns the site's
 * known upload and site URLs into placeholders; ReplacePlaceholders turns those placeholders back
 * into the short upload URL and LiveSiteUrlRel. Every URL is fetched once per context instance
 * from the connector and cached in a field. StatusType is a plain attribute-mapped entity with
 * change notification.
 */
using System.Web;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Configuration;
using System.Web.Security;
using System.Collections;
using Quantumart.QPublishing.Database;
using System;
namespace Bravavel.GoFr {

/// <summary>
/// Reads go through LINQ to SQL, but writes for most entity types are done by the private Insert,
/// Update and Delete methods below rather than by generated SQL, so adding a mapped type means
/// adding its Pack, Insert, Update and Delete methods too.
/// </summary>
[Database(Name = "")]
public class QPDataContext : DataContext
{
    /// <summary>
    /// One attribute-based mapping source is shared by all instances built with the first three
    /// constructors, so the mapping attributes on entity classes are read into a single shared
    /// model.
    /// </summary>
    private static MappingSource mappingSource = new AttributeMappingSource();

    /// <summary>
    /// Takes its connection string from the "qp_database" entry; the ConnectionStrings indexer
    /// returns null for a missing entry, so a missing entry ends in a NullReferenceException here.
    /// </summary>
    public QPDataContext() :
            base(ConfigurationManager.ConnectionStrings["qp_database"].ConnectionString, mappingSource)
    { 
    }

    public QPDataContext(string connection) : 
            base(connection, mappingSource)
    { 
    }

    public QPDataContext(System.Data.IDbConnection connection) : 
            base(connection, mappingSource)
    { 
    }

    /// <summary>
    /// The mappingSource parameter hides the static field, so these two overloads use the caller's
    /// mapping source instead of the shared one.
    /// </summary>
    public QPDataContext(string connection, MappingSource mappingSource) : 
            base(connection, mappingSource)
    { 
    }

    public QPDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) : 
            base(connection, mappingSource)
    { 
    }

    /// <summary>
    /// Each table property returns the context's Table for one entity type; property names don't
    /// always match type names, e.g. MenuArticles holds Menu and UsersArticles holds Users.
    /// </summary>
    public System.Data.Linq.Table<StatusType> StatusTypes
    {
        get
        {
            return this.GetTable<StatusType>();
        }
    }

    public Table<TemplateParts> TemplateParts
    {
        get
        {
            return this.GetTable<TemplateParts>();
        }
    }

    public Table<Page> Pages
    {
        get
        {
            return this.GetTable<Page>();
        }
    }

    public Table<TemplatesPosition> TemplatesPosition
    {
        get
        {
            return this.GetTable<TemplatesPosition>();
        }
    }

    public Table<Menu> MenuArticles
    {
        get
        {
            return this.GetTable<Menu>();
        }
    }

    public Table<Users> UsersArticles
    {
        get
        {
            return this.GetTable<Users>();
        }
    }

    public Table<Templates> TemplatesArticles
    {
        get
        {
            return this.GetTable<Templates>();
        }
    }

    public Table<PagePosition> PagePosition
    {
        get
        {
            return this.GetTable<PagePosition>();
        }
    }

    public Table<PageParts> PageParts
    {
        get
        {
            return this.GetTable<PageParts>();
        }
    }

    public Table<PageControls> PageControls
    {
        get
        {
            return this.GetTable<PageControls>();
        }
    }

    public Table<TemplateControls> TemplateControls
    {
        get
        {
            return this.GetTable<TemplateControls>();
        }
    }

    public Table<Agency> AgencyArticles
    {
        get
        {
            return this.GetTable<Agency>();
        }
    }

    public Table<Region> Region
    {
        get
        {
            return this.GetTable<Region>();
        }
    }

    public Table<FormOrganization> FormOrganization
    {
        get
        {
            return this.GetTable<FormOrganization>();
        }
    }

    public Table<AgencyCity> AgencyCitys
    {
        get
        {
            return this.GetTable<AgencyCity>();
        }
    }

    public Table<Book> Book
    {
        get
        {
            return this.GetTable<Book>();
        }
    }

    /// <summary>
    /// Read from configuration on each call, independent of the connection passed to a constructor,
    /// so Cnn and every URL lookup use the "qp_database" entry even when the context itself was
    /// built on another connection.
    /// </summary>
    public string ConnectionString
    {
        get
        {
            return ConfigurationManager.ConnectionStrings["qp_database"].ConnectionString;
        }
    }

    /// <summary>
    /// Created on first read of Cnn and then reused for the life of this context instance; nothing
    /// here disposes it.
    /// </summary>
    private DBConnector _cnn = null;
    public DBConnector Cnn
    {
        get
        {
            if (_cnn == null)
            {
                _cnn = new DBConnector(ConnectionString);
                // Set once, right after creation, so every save made through this connector sees
                // the same setting.
                _cnn.UpdateManyToMany = false;
            }
            return _cnn;
        }
    }

    /// <summary>
    /// Passed unchanged to every site and upload URL lookup below.
    /// </summary>
    public int SiteId
    {
        get
        {
            return 42;
        }
    }

    /// <summary>
    /// Resolves to LiveSiteUrlRel, which is what ReplacePlaceholders puts in place of the site
    /// placeholder.
    /// </summary>
    public string SiteUrl
    {
        get
        {
            return LiveSiteUrlRel;
        }
    }

    /// <summary>
    /// Each cache field stays null until its property is first read; a null answer from the
    /// connector is not cached, so the connector is asked again on the next read.
    /// </summary>
    private string _siteUrl;
    private string _liveSiteUrl;
    private string _liveSiteUrlRel;
    private string _stageSiteUrl;
    private string _stageSiteUrlRel;
    private string _uploadUrl;
    private string _longUploadUrl;
    private string _shortUploadUrl;

    public string LiveSiteUrl
    {
        get
        {
            if (_liveSiteUrl == null)
            {
                // The second argument chooses the live form (true) here and the stage form (false)
                // in StageSiteUrl.
                _liveSiteUrl = Cnn.GetSiteUrl(SiteId, true);
            }
            return _liveSiteUrl;
        }
    }

    public string LiveSiteUrlRel
    {
        get
        {
            if (_liveSiteUrlRel == null)
            {
                _liveSiteUrlRel = Cnn.GetSiteUrlRel(SiteId, true);
            }
            return _liveSiteUrlRel;
        }
    }
    public string StageSiteUrl
    {
        get
        {
            if (_stageSiteUrl == null)
            {
                _stageSiteUrl = Cnn.GetSiteUrl(SiteId, false);
            }
            return _stageSiteUrl;
        }
    }

    public string StageSiteUrlRel
    {
        get
        {
            if (_stageSiteUrlRel == null)
            {
                _stageSiteUrlRel = Cnn.GetSiteUrlRel(SiteId, false);
            }
            return _stageSiteUrlRel;
        }
    }

    /// <summary>
    /// Resolves to ShortUploadUrl, so placeholders are always expanded to the short form even when
    /// ReplaceUrls matched the long one.
    /// </summary>
    public string UploadUrl
    {
        get
        {
            return ShortUploadUrl;
        }
    }

    public string LongUploadUrl
    {
        get
        {
            if (_longUploadUrl == null)
            {
                // Long and short forms come from the same connector call, differing only in the
                // boolean argument: false here, true in ShortUploadUrl.
                _longUploadUrl = Cnn.GetImagesUploadUrl(SiteId, false);
            }
            return _longUploadUrl;
        }
    }
    public string ShortUploadUrl
    {
        get
        {
            if (_shortUploadUrl == null)
            {
                _shortUploadUrl = Cnn.GetImagesUploadUrl(SiteId, true);
            }
            return _shortUploadUrl;
        }
    }

    /// <summary>
    /// These two tokens are the only text ReplacePlaceholders expands and ReplaceUrls produces;
    /// changing either makes stored text written with the old token stay unexpanded.
    /// </summary>
    private string uploadPlaceholder = "<%=upload_url%>";
    private string sitePlaceholder = "<%=site_url%>";
    /// <summary>
    /// Maps stored text back to usable URLs; null input is returned as null. For example, if
    /// ShortUploadUrl were "/up/" and LiveSiteUrlRel "/s/", then "&lt;%=upload_url%&gt;a.jpg and
    /// &lt;%=site_url%&gt;p" becomes "/up/a.jpg and /s/p".
    /// </summary>
    public string ReplacePlaceholders(string input)
    {
        string output = input;
        if (output != null)
        {
            output = output.Replace(uploadPlaceholder, UploadUrl);
            output = output.Replace(sitePlaceholder, SiteUrl);
        }
        return output;
    }
    /// <summary>
    /// Turns every known absolute or prefix form of the upload and site URLs into the two
    /// placeholders before text is saved, so stored text does not carry a fixed host or path. Null
    /// input is returned as null; String.Replace throws if any URL it searches for is null or
    /// empty.
    /// </summary>
    public string ReplaceUrls(string input)
    {
        string output = input;
        if (output != null)
        {
            // Upload URLs are replaced before site URLs; if a site URL occurred inside an upload
            // URL and were replaced first, the upload URL would no longer match and would be left
            // as a site placeholder plus a tail.
            output = output.Replace(LongUploadUrl, uploadPlaceholder);
            output = output.Replace(ShortUploadUrl, uploadPlaceholder);
            // Full site URLs are replaced before LiveSiteUrlRel and StageSiteUrlRel for the same
            // reason: a Rel value found inside a full URL would otherwise break the full URL's
            // match.
            output = output.Replace(LiveSiteUrl, sitePlaceholder);
            output = output.Replace(StageSiteUrl, sitePlaceholder);
            // A Rel value of "/" is skipped because replacing it would turn every slash into a
            // placeholder, e.g. "a/b" would become "a<%=site_url%>b".
            if (!String.Equals(LiveSiteUrlRel, "/"))
                output = output.Replace(LiveSiteUrlRel, sitePlaceholder);
            if (!String.Equals(StageSiteUrlRel, "/"))
                output = output.Replace(StageSiteUrlRel, sitePlaceholder);           

        }
        return output;
    }

    /// <summary>
    /// Builds the field table passed to SaveContentItem. Only non-null properties add a key, so a
    /// null property is left out of the table rather than sent as an empty value. Text goes through
    /// ReplaceUrls, numbers through ToString and booleans become "1" or "0".
    /// </summary>
    private System.Collections.Hashtable PackTemplateParts(TemplateParts instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1803", ReplaceUrls(instance.Title));
        }
        if (instance.AuthUser != null) {
            values.Add("field_1805", ReplaceUrls(instance.AuthUser));
        }
        if (instance.GuestUser != null) {
            values.Add("field_1806", ReplaceUrls(instance.GuestUser));
        }
        if (instance.OrderBy.HasValue) {
            // ToString on a nullable with a value gives the plain number text, e.g. OrderBy = 5
            // gives "5".
            values.Add("field_1808", instance.OrderBy.ToString());
        }
        if (instance.IsActiv.HasValue) {
            // Booleans are written as "1"/"0", so IsActiv = true stores "1".
            values.Add("field_1810", (instance.IsActiv.Value ? "1" : "0"));
        }
        if (instance.RelationPosition_ID.HasValue) {
            values.Add("field_1811", instance.RelationPosition_ID.ToString());
        }
        if (instance.RelationMasterPage_ID.HasValue) {
            values.Add("field_1836", instance.RelationMasterPage_ID.ToString());
        }

        return values;
    }

    /// <summary>
    /// Only the item id selects the row, so the same statement serves every entity type; the
    /// content id plays no part in a delete.
    /// </summary>
    private void DeleteTemplateParts(TemplateParts instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    /// <summary>
    /// LINQ to SQL calls Insert and Update plus the entity type during SubmitChanges in place of its
    /// own INSERT and UPDATE, as with Delete. The packed values are saved through the connector into
    /// the entity's content (CONTENT_431 is content 431); a new item gets its Id from the saved item.
    /// </summary>
    private void InsertTemplateParts(TemplateParts instance)
    {
        // Passing 0 as the item id makes this a new item; the id returned by the connector is
        // written back into the entity so that later updates and deletes address the saved item.
        instance.Id = Cnn.SaveContentItem(431, PackTemplateParts(instance), 0, instance.StatusTypeId);
    }

    private void UpdateTemplateParts(TemplateParts instance)
    {
        // The returned id is ignored because the existing instance.Id already names the item being
        // saved.
        Cnn.SaveContentItem(431, PackTemplateParts(instance), instance.Id, instance.StatusTypeId);
    }

    /// <summary>
    /// Each Pack method uses its own field keys; the keys of different entity types never overlap,
    /// and each key is added at most once per call, so Hashtable.Add does not meet a duplicate.
    /// </summary>
    private System.Collections.Hashtable PackPage(Page instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1804", ReplaceUrls(instance.Title));
        }
        if (instance.RelationMasterPage_ID.HasValue) {
            values.Add("field_1823", instance.RelationMasterPage_ID.ToString());
        }
        if (instance.PageName != null) {
            values.Add("field_1841", ReplaceUrls(instance.PageName));
        }

        return values;
    }

    private void DeletePage(Page instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertPage(Page instance)
    {
        // Pages are saved into content 432; each entity type below has its own fixed content id,
        // shared by its Insert and Update.
        instance.Id = Cnn.SaveContentItem(432, PackPage(instance), 0, instance.StatusTypeId);
    }

    private void UpdatePage(Page instance)
    {
        Cnn.SaveContentItem(432, PackPage(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackTemplatesPosition(TemplatesPosition instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1807", ReplaceUrls(instance.Title));
        }

        return values;
    }

    private void DeleteTemplatesPosition(TemplatesPosition instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertTemplatesPosition(TemplatesPosition instance)
    {
        instance.Id = Cnn.SaveContentItem(433, PackTemplatesPosition(instance), 0, instance.StatusTypeId);
    }

    private void UpdateTemplatesPosition(TemplatesPosition instance)
    {
        Cnn.SaveContentItem(433, PackTemplatesPosition(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackMenu(Menu instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1813", ReplaceUrls(instance.Title));
        }
        if (instance.RelationPage_ID.HasValue) {
            values.Add("field_1814", instance.RelationPage_ID.ToString());
        }
        if (instance.OrderBy.HasValue) {
            values.Add("field_1815", instance.OrderBy.ToString());
        }

        return values;
    }

    private void DeleteMenu(Menu instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertMenu(Menu instance)
    {
        instance.Id = Cnn.SaveContentItem(434, PackMenu(instance), 0, instance.StatusTypeId);
    }

    private void UpdateMenu(Menu instance)
    {
        Cnn.SaveContentItem(434, PackMenu(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackUsers(Users instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.FirstName != null) {
            values.Add("field_1816", ReplaceUrls(instance.FirstName));
        }
        if (instance.MiddleName != null) {
            values.Add("field_1817", ReplaceUrls(instance.MiddleName));
        }
        if (instance.LastName != null) {
            values.Add("field_1818", ReplaceUrls(instance.LastName));
        }
        if (instance.Email != null) {
            values.Add("field_1819", ReplaceUrls(instance.Email));
        }
        if (instance.Login != null) {
            values.Add("field_1820", ReplaceUrls(instance.Login));
        }
        if (instance.Phone != null) {
            values.Add("field_1847", ReplaceUrls(instance.Phone));
        }
        if (instance.Region_ID.HasValue) {
            values.Add("field_1849", instance.Region_ID.ToString());
        }
        if (instance.FormReferense_ID.HasValue) {
            values.Add("field_1863", instance.FormReferense_ID.ToString());
        }
        if (instance.Form != null) {
            values.Add("field_1850", ReplaceUrls(instance.Form));
        }
        if (instance.Company != null) {
            values.Add("field_1851", ReplaceUrls(instance.Company));
        }
        if (instance.INN != null) {
            values.Add("field_1852", ReplaceUrls(instance.INN));
        }
        if (instance.City != null) {
            values.Add("field_1853", ReplaceUrls(instance.City));
        }
        if (instance.Street != null) {
            values.Add("field_1854", ReplaceUrls(instance.Street));
        }
        if (instance.House != null) {
            values.Add("field_1855", ReplaceUrls(instance.House));
        }
        if (instance.DopInfo != null) {
            values.Add("field_1856", ReplaceUrls(instance.DopInfo));
        }
        if (instance.RegDate.HasValue) {
            // DateTime's ToString uses the current culture's format, so the stored text for
            // RegDate depends on the culture of the thread that submits.
            values.Add("field_1857", instance.RegDate.ToString());
        }
        if (instance.Comment != null) {
            values.Add("field_1858", ReplaceUrls(instance.Comment));
        }
        if (instance.Adress != null) {
            values.Add("field_1859", ReplaceUrls(instance.Adress));
        }
        if (instance.IsEmailConfirmed.HasValue) {
            values.Add("field_1860", (instance.IsEmailConfirmed.Value ? "1" : "0"));
        }
        if (instance.IsSubscriber.HasValue) {
            values.Add("field_1861", (instance.IsSubscriber.Value ? "1" : "0"));
        }
        if (instance.FullProfile.HasValue) {
            values.Add("field_1862", (instance.FullProfile.Value ? "1" : "0"));
        }
        if (instance.UserId.HasValue) {
            values.Add("field_1864", instance.UserId.ToString());
        }
        if (instance.File != null) {
            // File is the only text property here stored as given, without URL placeholders.
            values.Add("field_1865", instance.File);
        }
        if (instance.Index != null) {
            values.Add("field_1866", ReplaceUrls(instance.Index));
        }

        return values;
    }

    private void DeleteUsers(Users instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertUsers(Users instance)
    {
        // Same insert pattern as the other types: item id 0 in, the new item's id written back to
        // instance.Id.
        instance.Id = Cnn.SaveContentItem(435, PackUsers(instance), 0, instance.StatusTypeId);
    }

    private void UpdateUsers(Users instance)
    {
        Cnn.SaveContentItem(435, PackUsers(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackTemplates(Templates instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1822", ReplaceUrls(instance.Title));
        }

        return values;
    }

    private void DeleteTemplates(Templates instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertTemplates(Templates instance)
    {
        instance.Id = Cnn.SaveContentItem(436, PackTemplates(instance), 0, instance.StatusTypeId);
    }

    private void UpdateTemplates(Templates instance)
    {
        Cnn.SaveContentItem(436, PackTemplates(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackPagePosition(PagePosition instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1827", ReplaceUrls(instance.Title));
        }

        return values;
    }

    private void DeletePagePosition(PagePosition instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertPagePosition(PagePosition instance)
    {
        instance.Id = Cnn.SaveContentItem(439, PackPagePosition(instance), 0, instance.StatusTypeId);
    }

    private void UpdatePagePosition(PagePosition instance)
    {
        Cnn.SaveContentItem(439, PackPagePosition(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackPageParts(PageParts instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1829", ReplaceUrls(instance.Title));
        }
        if (instance.AuthUser != null) {
            values.Add("field_1830", ReplaceUrls(instance.AuthUser));
        }
        if (instance.GuestUser != null) {
            values.Add("field_1831", ReplaceUrls(instance.GuestUser));
        }
        if (instance.OrderBy.HasValue) {
            values.Add("field_1832", instance.OrderBy.ToString());
        }
        if (instance.IsActiv.HasValue) {
            values.Add("field_1833", (instance.IsActiv.Value ? "1" : "0"));
        }
        if (instance.RelationPage_ID.HasValue) {
            values.Add("field_1834", instance.RelationPage_ID.ToString());
        }
        if (instance.RelationPosition_ID.HasValue) {
            values.Add("field_1837", instance.RelationPosition_ID.ToString());
        }
        if (instance.RelationControls_ID.HasValue) {
            values.Add("field_1840", instance.RelationControls_ID.ToString());
        }

        return values;
    }

    private void DeletePageParts(PageParts instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertPageParts(PageParts instance)
    {
        instance.Id = Cnn.SaveContentItem(440, PackPageParts(instance), 0, instance.StatusTypeId);
    }

    private void UpdatePageParts(PageParts instance)
    {
        Cnn.SaveContentItem(440, PackPageParts(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackPageControls(PageControls instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1838", ReplaceUrls(instance.Title));
        }

        return values;
    }

    private void DeletePageControls(PageControls instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertPageControls(PageControls instance)
    {
        instance.Id = Cnn.SaveContentItem(441, PackPageControls(instance), 0, instance.StatusTypeId);
    }

    private void UpdatePageControls(PageControls instance)
    {
        Cnn.SaveContentItem(441, PackPageControls(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackTemplateControls(TemplateControls instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1839", ReplaceUrls(instance.Title));
        }

        return values;
    }

    private void DeleteTemplateControls(TemplateControls instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertTemplateControls(TemplateControls instance)
    {
        instance.Id = Cnn.SaveContentItem(442, PackTemplateControls(instance), 0, instance.StatusTypeId);
    }

    private void UpdateTemplateControls(TemplateControls instance)
    {
        Cnn.SaveContentItem(442, PackTemplateControls(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackAgency(Agency instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1868", ReplaceUrls(instance.Title));
        }
        if (instance.Phone != null) {
            values.Add("field_1869", ReplaceUrls(instance.Phone));
        }
        if (instance.Email != null) {
            values.Add("field_1870", ReplaceUrls(instance.Email));
        }
        if (instance.URL != null) {
            values.Add("field_1871", ReplaceUrls(instance.URL));
        }
        if (instance.RelationAgencyCity_ID.HasValue) {
            values.Add("field_1872", instance.RelationAgencyCity_ID.ToString());
        }

        return values;
    }

    private void DeleteAgency(Agency instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertAgency(Agency instance)
    {
        instance.Id = Cnn.SaveContentItem(443, PackAgency(instance), 0, instance.StatusTypeId);
    }

    private void UpdateAgency(Agency instance)
    {
        Cnn.SaveContentItem(443, PackAgency(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackRegion(Region instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1844", ReplaceUrls(instance.Title));
        }
        if (instance.Parent_ID.HasValue) {
            // Parent_ID holds another item id as number text, in the same way the Relation..._ID
            // and ParentId_ID properties of the other types do.
            values.Add("field_1845", instance.Parent_ID.ToString());
        }

        return values;
    }

    private void DeleteRegion(Region instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertRegion(Region instance)
    {
        instance.Id = Cnn.SaveContentItem(444, PackRegion(instance), 0, instance.StatusTypeId);
    }

    private void UpdateRegion(Region instance)
    {
        Cnn.SaveContentItem(444, PackRegion(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackFormOrganization(FormOrganization instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1846", ReplaceUrls(instance.Title));
        }

        return values;
    }

    private void DeleteFormOrganization(FormOrganization instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertFormOrganization(FormOrganization instance)
    {
        instance.Id = Cnn.SaveContentItem(445, PackFormOrganization(instance), 0, instance.StatusTypeId);
    }

    private void UpdateFormOrganization(FormOrganization instance)
    {
        Cnn.SaveContentItem(445, PackFormOrganization(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackAgencyCity(AgencyCity instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1867", ReplaceUrls(instance.Title));
        }

        return values;
    }

    private void DeleteAgencyCity(AgencyCity instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertAgencyCity(AgencyCity instance)
    {
        instance.Id = Cnn.SaveContentItem(446, PackAgencyCity(instance), 0, instance.StatusTypeId);
    }

    private void UpdateAgencyCity(AgencyCity instance)
    {
        Cnn.SaveContentItem(446, PackAgencyCity(instance), instance.Id, instance.StatusTypeId);
    }

    private System.Collections.Hashtable PackBook(Book instance)
    {
        
        System.Collections.Hashtable values = new System.Collections.Hashtable();
        if (instance.Title != null) {
            values.Add("field_1873", ReplaceUrls(instance.Title));
        }
        if (instance.ParentId_ID.HasValue) {
            values.Add("field_1874", instance.ParentId_ID.ToString());
        }
        if (instance.Text != null) {
            values.Add("field_1875", ReplaceUrls(instance.Text));
        }
        if (instance.IsContainer.HasValue) {
            // IsContainer follows the same "1"/"0" encoding as the other booleans.
            values.Add("field_1876", (instance.IsContainer.Value ? "1" : "0"));
        }
        if (instance.SortOrder.HasValue) {
            values.Add("field_1877", instance.SortOrder.ToString());
        }

        return values;
    }

    private void DeleteBook(Book instance)
    {
        Cnn.ProcessData(@"EXEC sp_executesql N'delete from content_item where content_item_id = @itemId', N'@itemId NUMERIC', @itemId = " + instance.Id.ToString());
    }

    private void InsertBook(Book instance)
    {
        instance.Id = Cnn.SaveContentItem(447, PackBook(instance), 0, instance.StatusTypeId);
    }

    private void UpdateBook(Book instance)
    {
        Cnn.SaveContentItem(447, PackBook(instance), instance.Id, instance.StatusTypeId);
    }

    private void InsertStatusType(StatusType instance)
    {
    }

    private void UpdateStatusType(StatusType instance)
    {
    }

    private void DeleteStatusType(StatusType instance)
    {
    }
}


/// <summary>
/// Mapped directly to the STATUS_TYPE table through its attributes. Setters raise PropertyChanging
/// before and PropertyChanged after each real change, which lets LINQ to SQL track changes without
/// keeping a copy of every loaded row.
/// </summary>
[Table(Name="STATUS_TYPE")]
public class StatusType : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
{
    
    /// <summary>
    /// One shared instance with an empty property name serves every PropertyChanging event, so
    /// changing handlers are told that something changed but not which property.
    /// </summary>
    private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
    
    private int _SiteId;
    
    private int _Id;
    
    private string _Name;
    
    private int _Weight;
    
    private string _Description;
    
    private System.DateTime _Created;
    
    private System.DateTime _Modified;
    
    private int _LastModifiedBy;
    
    public StatusType()
    {
    }
    
    /// <summary>
    /// Storage names the backing field, so LINQ to SQL sets _SiteId directly when loading a row and
    /// no change events fire during loads.
    /// </summary>
    [Column(Name="SITE_ID", Storage="_SiteId", DbType="Decimal(18,0) NOT NULL")]
    public int SiteId
    {
        get
        {
            return this._SiteId;
        }
        set
        {
            // The equality check keeps a same-value assignment from raising events or marking the
            // entity as changed.
            if ((this._SiteId != value))
            {
                this.SendPropertyChanging();
                this._SiteId = value;
                this.SendPropertyChanged("SiteId");
            }
        }
    }
    
    /// <summary>
    /// Primary key filled by the database: with IsDbGenerated and AutoSync.OnInsert, LINQ to SQL
    /// reads the generated value back into _Id after an insert.
    /// </summary>
    [Column(Name="STATUS_TYPE_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
    public int Id
    {
        get
        {
            return this._Id;
        }
        set
        {
            if ((this._Id != value))
            {
                this.SendPropertyChanging();
                this._Id = value;
                this.SendPropertyChanged("Id");
            }
        }
    }
    
    /// <summary>
    /// CanBeNull=false makes LINQ to SQL treat a null Name as invalid for this NOT NULL column
    /// instead of sending it to the database.
    /// </summary>
    [Column(Name="STATUS_TYPE_NAME", Storage="_Name", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
    public string Name
    {
        get
        {
            return this._Name;
        }
        set
        {
            if ((this._Name != value))
            {
                this.SendPropertyChanging();
                this._Name = value;
                this.SendPropertyChanged("Name");
            }
        }
    }
    
    [Column(Name="WEIGHT", Storage="_Weight", DbType="Decimal(18,0) NOT NULL")]
    public int Weight
    {
        get
        {
            return this._Weight;
        }
        set
        {
            if ((this._Weight != value))
            {
                this.SendPropertyChanging();
                this._Weight = value;
                this.SendPropertyChanged("Weight");
            }
        }
    }
    
    [Column(Name="DESCRIPTION", Storage="_Description", DbType="NVarChar(512)")]
    public string Description
    {
        get
        {
            return this._Description;
        }
        set
        {
            if ((this._Description != value))
            {
                this.SendPropertyChanging();
                this._Description = value;
                this.SendPropertyChanged("Description");
            }
        }
    }
    
    [Column(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
    public System.DateTime Created
    {
        get
        {
            return this._Created;
        }
        set
        {
            if ((this._Created != value))
            {
                this.SendPropertyChanging();
                this._Created = value;
                this.SendPropertyChanged("Created");
            }
        }
    }
    
    [Column(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
    public System.DateTime Modified
    {
        get
        {
            return this._Modified;
        }
        set
        {
            if ((this._Modified != value))
            {
                this.SendPropertyChanging();
                this._Modified = value;
                this.SendPropertyChanged("Modified");
            }
        }
    }
    
    [Column(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
    public int LastModifiedBy
    {
        get
        {
            return this._LastModifiedBy;
        }
        set
        {
            if ((this._LastModifiedBy != value))
            {
                this.SendPropertyChanging();
                this._LastModifiedBy = value;
                this.SendPropertyChanged("LastModifiedBy");
            }
        }
    }
    
    public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Must run before the backing field is assigned so a listener can still see the old value; the
    /// setters keep that order.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        if ((this.PropertyChanging != null))
        {
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }
    
    /// <summary>
    /// Raised after assignment with the property's name; a new args object is built per call,
    /// unlike the shared changing args.
    /// </summary>
    protected virtual void SendPropertyChanged(string propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
}
