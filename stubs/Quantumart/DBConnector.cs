// Stand-in for the CMS's database library: DBConnector reads site URLs and field names and saves
// content items with SqlClient, against the tables of the site's content database
// (db/schema.sql): site, content_attribute, content_item and the CONTENT_<id> tables.
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Quantumart.QPublishing.Database
{
    public class DBConnector
    {
        private readonly string connectionString;

        public DBConnector(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>Kept for the caller; this stand-in saves no many-to-many links either way.</summary>
        public bool UpdateManyToMany { get; set; }

        private object Scalar(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.AddRange(parameters);
                cn.Open();
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        // site: site_id, live_url, live_url_rel, stage_url, stage_url_rel, upload_url, upload_url_rel
        private string SiteValue(int siteId, string column)
        {
            return (string)Scalar("SELECT " + column + " FROM site WHERE site_id = @siteId", new SqlParameter("@siteId", siteId));
        }

        public string GetSiteUrl(int siteId, bool isLive)
        {
            return SiteValue(siteId, isLive ? "live_url" : "stage_url");
        }

        public string GetSiteUrlRel(int siteId, bool isLive)
        {
            return SiteValue(siteId, isLive ? "live_url_rel" : "stage_url_rel");
        }

        public string GetImagesUploadUrl(int siteId, bool asShortUrl)
        {
            return SiteValue(siteId, asShortUrl ? "upload_url_rel" : "upload_url");
        }

        // content_attribute: attribute_id, content_id, site_id; site: upload_url_rel, upload_dir (of the content's site)
        private string FileAttributeFolder(int fieldId, string siteColumn)
        {
            object contentId = Scalar("SELECT content_id FROM content_attribute WHERE attribute_id = @fieldId", new SqlParameter("@fieldId", fieldId));
            string root = (string)Scalar("SELECT s." + siteColumn + " FROM content_attribute a, site s WHERE a.attribute_id = @fieldId AND s.site_id = a.site_id",
                new SqlParameter("@fieldId", fieldId));
            return root + "contents/" + Convert.ToInt32(contentId);
        }

        public string GetUrlForFileAttribute(int fieldId)
        {
            return FileAttributeFolder(fieldId, "upload_url_rel");
        }

        public string GetDirectoryForFileAttribute(int fieldId)
        {
            return FileAttributeFolder(fieldId, "upload_dir");
        }

        /// <summary>Runs a statement or batch that returns no rows.</summary>
        public void ProcessData(string sql)
        {
            Scalar(sql);
        }

        /// <summary>
        /// Saves the "field_N" values and the status into the content's CONTENT_&lt;contentId&gt; row: a
        /// new content_item and row when itemId is 0, else an update of that row. Returns the item's id.
        /// </summary>
        public int SaveContentItem(int contentId, Hashtable values, int itemId, int statusTypeId)
        {
            // content_attribute: attribute_id -> attribute_name of the CONTENT_<id> column
            string[] columns = new string[values.Count];
            SqlParameter[] parameters = new SqlParameter[values.Count];
            int i = 0;
            foreach (DictionaryEntry entry in values)
            {
                int fieldId = int.Parse(((string)entry.Key).Substring("field_".Length));
                columns[i] = (string)Scalar("SELECT attribute_name FROM content_attribute WHERE attribute_id = @fieldId AND content_id = @contentId",
                    new SqlParameter("@fieldId", fieldId), new SqlParameter("@contentId", contentId));
                if (columns[i] == null) throw new ArgumentException("No field " + entry.Key + " in content " + contentId);
                parameters[i] = new SqlParameter("@v" + i, SqlDbType.NVarChar) { Value = (object)entry.Value ?? DBNull.Value };
                i++;
            }
            string table = "CONTENT_" + contentId;
            if (itemId == 0)
            {
                // content_item: content_item_id (identity), content_id, status_type_id, visible, archive, created, modified, last_modified_by
                itemId = Convert.ToInt32(Scalar("INSERT INTO content_item (content_id, status_type_id, visible, archive, created, modified, last_modified_by) "
                    + "VALUES (@contentId, @status, 1, 0, GETDATE(), GETDATE(), 1); SELECT SCOPE_IDENTITY()", new SqlParameter("@contentId", contentId), new SqlParameter("@status", statusTypeId)));
                Scalar("INSERT INTO " + table + " (CONTENT_ITEM_ID, STATUS_TYPE_ID, VISIBLE, ARCHIVE, CREATED, MODIFIED, LAST_MODIFIED_BY"
                    + string.Concat(columns.Select(c => ", [" + c + "]")) + ") VALUES (@itemId, @status, 1, 0, GETDATE(), GETDATE(), 1"
                    + string.Concat(parameters.Select(p => ", " + p.ParameterName)) + ")",
                    parameters.Concat(new[] { new SqlParameter("@itemId", itemId), new SqlParameter("@status", statusTypeId) }).ToArray());
            }
            else
            {
                Scalar("UPDATE " + table + " SET MODIFIED = GETDATE(), STATUS_TYPE_ID = @status" + string.Concat(columns.Select((c, n) => ", [" + c + "] = " + parameters[n].ParameterName))
                    + " WHERE CONTENT_ITEM_ID = @itemId", parameters.Concat(new[] { new SqlParameter("@itemId", itemId), new SqlParameter("@status", statusTypeId) }).ToArray());
                Scalar("UPDATE content_item SET modified = GETDATE(), status_type_id = @status WHERE content_item_id = @itemId", new SqlParameter("@itemId", itemId), new SqlParameter("@status", statusTypeId));
            }
            return itemId;
        }
    }
}
