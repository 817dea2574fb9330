/*
 * Replaces the agency and city tables with data from an uploaded SpreadsheetML file, for requests
 * carrying a valid AuthTime forms-ticket cookie issued by the login page. The upload is saved to
 * disk and parsed with DTDs prohibited. Both tables are then cleared, one city is inserted for
 * each distinct first-column value, and one agency is inserted for each row, linked to its city by
 * title. Each insert uses its own data context and commit.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Linq;
using log4net;
using Bravavel.GoFr;

namespace VELSABEX.UploadContent
{
    public partial class Upload : System.Web.UI.Page
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Upload));
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response here, so the upload controls never render for an
            // unauthorized request.
            if (!IsAuthorized(Request))
            {
                Response.Redirect("UploadLogin.aspx");
            }
        }

        /// <summary>
        /// Returns true only when the AuthTime cookie holds a forms ticket that decrypts and has
        /// not expired; a missing or empty cookie, or a decryption exception, gives false.
        /// </summary>
        internal static bool IsAuthorized(HttpRequest request)
        {
            HttpCookie cookie = request.Cookies["AuthTime"];
            if (cookie == null || String.IsNullOrEmpty(cookie.Value))
            {
                return false;
            }
            try
            {
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);
                return ticket != null && !ticket.Expired;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected void ButtonUploadContent_Click(object sender, EventArgs e)
        {
            bool IsXML = false;
            String SaveLocation = Server.MapPath("../upload/images/");
            if (FileUploadXML.HasFile)
            {
                String Extension = System.IO.Path.GetExtension(FileUploadXML.FileName);
                // Only the extension is checked, and without regard to case, so "Agencies.XML"
                // passes; the content is tested only when it is parsed below.
                if (String.Equals(Extension, ".xml", StringComparison.OrdinalIgnoreCase))
                {
                    IsXML = true;
                }
            }

            if (IsXML)
            {
                try
                {
                    // The saved copy is what gets parsed next, so it must be written before the
                    // reader opens it.
                    FileUploadXML.PostedFile.SaveAs(SaveLocation + FileUploadXML.FileName);

                    XmlReaderSettings settings = new XmlReaderSettings();
                    // Prohibiting DTDs and clearing the resolver stop the parser from expanding
                    // entities or fetching external resources named in the file.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    XElement xmlFile;
                    using (XmlReader reader = XmlReader.Create(SaveLocation + FileUploadXML.FileName, settings))
                    {
                        xmlFile = XElement.Load(reader);
                    }

                    //Сначала чистим БД
                    using (QPDataContext context = new QPDataContext())
                    {
                        // Both tables are emptied and committed before any row is read, so an
                        // exception later in parsing leaves them empty or only partly refilled.
                        var c = from a in context.AgencyCitys
                                select a;
                        context.AgencyCitys.DeleteAllOnSubmit(c);
                        context.SubmitChanges();

                        var s = from a in context.AgencyArticles
                                select a;
                        context.AgencyArticles.DeleteAllOnSubmit(s);
                        context.SubmitChanges();
                    }
                    // Only Worksheet elements whose first attribute equals "Лист1" are read;
                    // elements are matched by local name, so the SpreadsheetML namespace is
                    // ignored.
                    var sheets =
                        from c in xmlFile.Elements()
                        where c.Name.LocalName == "Worksheet" && c.FirstAttribute.Value == "Лист1"
                        select c;

                    var tables = from qq in sheets.Elements()
                                 where qq.Name.LocalName == "Table"
                                 select qq;

                    var cities = from r in tables.Elements()
                                 where r.Name.LocalName == "Row"
                                 select r.Elements().First().Value;

                    // Distinct removes repeated city names, so a city that appears on ten rows is
                    // inserted once; empty names and the literal "Worksheet" are skipped.
                    foreach (var city in cities.Distinct())
                    {
                        using (QPDataContext context = new QPDataContext())
                        {
                            if (!String.IsNullOrEmpty(city) && city != "Worksheet")
                            {
                                AgencyCity agencycity = new AgencyCity();

                                agencycity.Title = city;

                                context.AgencyCitys.InsertOnSubmit(agencycity);
                                context.SubmitChanges();
                            }
                        }
                    }

                    var rows =
                        from r in tables.Elements()
                        where r.Name.LocalName == "Row"
                        select r.Elements();

                    foreach (var row in rows)
                    {
                        using (QPDataContext context = new QPDataContext())
                        {
                            if (!String.IsNullOrEmpty(row.First().Value) && row.First().Value != "Worksheet")
                            {
                                // The city is found by title among the rows just inserted;
                                // FirstOrDefault gives 0 when none matches.
                                int id = (from ac in context.AgencyCitys
                                          where ac.Title == row.First().Value
                                          select ac.Id).FirstOrDefault();

                                Agency agency = new Agency();

                                agency.RelationAgencyCity_ID = id;

                                // Columns 3, 4, 5 and 7 map to title, phone, email and URL, and
                                // Cell accounts for skipped empty cells.
                                agency.Title = Cell(row, 3);
                                agency.Phone = Cell(row, 4);
                                agency.Email = Cell(row, 5);
                                agency.URL = Cell(row, 7);

                                context.AgencyArticles.InsertOnSubmit(agency);
                                context.SubmitChanges();
                            }
                        }
                    }
                    LabelMsg.ForeColor = System.Drawing.Color.Green;
                    LabelMsg.Text = "Данные загружены";
                }
                catch (Exception ex)
                {
                    LabelMsg.ForeColor = System.Drawing.Color.Red;
                    // The full exception text, including the stack trace, is shown in the label.
                    LabelMsg.Text = "Произошли ошибки: <br/>" + ex.ToString();
                }
            }
            else
            {
                LabelMsg.ForeColor = System.Drawing.Color.Red;
                LabelMsg.Text = "Загруженный файл не является файлом Microsoft Office Excel 97-2003 (.xls) или файл не загружен";
            }
        }

        /// <summary>
        /// The value of the row's cell in the given column (from 1). The spreadsheet omits empty
        /// cells, and the cell after a gap names its column in ss:Index; an omitted cell is "".
        /// </summary>
        private static string Cell(System.Collections.Generic.IEnumerable<XElement> row, int column)
        {
            int current = 0;
            foreach (XElement cell in row)
            {
                XAttribute index = cell.Attribute(XName.Get("Index", "urn:schemas-microsoft-com:office:spreadsheet"));
                // An ss:Index attribute sets the position directly, otherwise the position
                // advances by one. For cells A, B with Index=4, then C, the columns are 1, 4 and
                // 5, so Cell(row, 5) returns C and Cell(row, 3) returns "".
                current = index != null ? Convert.ToInt32(index.Value) : current + 1;
                if (current == column) return cell.Value;
            }
            return String.Empty;
        }
    }
}
