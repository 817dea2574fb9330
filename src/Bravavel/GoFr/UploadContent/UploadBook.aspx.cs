/*
 * Imports an XML export of a book into the Book table, under a top-level section chosen on the
 * page. Page_Load checks authorization and fills the section list with parentless Book rows.
 * ButtonUploadContent_Click saves the posted .xml file, loads it, and walks the child elements of
 * every Story element in order, turning each into HTML fragments. An h1 element finds or creates a
 * chapter row under the section, and a header2 element finds or creates a sub-row under the
 * current chapter; the text gathered for the previous chapter or sub-row is written back when the
 * next heading arrives and once more after the loop. The locals id, header2Id, text, textheader2,
 * IsFirstHeader2, j and k carry this state across all stories, so results depend on element order.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Drawing;
using System.IO;
using System.Data.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Bravavel.GoFr.UploadContent
{
    public partial class UploadBook : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, and the authorization check comes first, so an unauthorized user
        /// is redirected before any data is read. The section list is filled only on the first
        /// request. On postback, view state restores the items, and adding them again would
        /// duplicate every entry.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {            
            // Response.Redirect with a single argument ends the response. The rest of Page_Load
            // and any click handler therefore do not run for a request that fails IsAuthorized.
            if (!VELSABEX.UploadContent.Upload.IsAuthorized(Request))
            {
                Response.Redirect("UploadLogin.aspx");
            }
            if (!IsPostBack)
            {
                using (QPDataContext qpDataContext = new QPDataContext())
                {
                    // Top-level rows (ParentId_ID null) are the sections a book can be imported
                    // into. Their Id becomes the item value, which the click handler later
                    // converts to an integer and uses as the parent id of new chapters.
                    var sections = from r in qpDataContext.Book
                                   where r.ParentId_ID == null                               
                                   select r;
                    // The placeholder value -1 is what ButtonUploadContent_Click tests to detect
                    // that no section was chosen. It is added before the query results, so it is
                    // the first item and the default selection.
                    DropDownListrazdel.Items.Add(new ListItem(".....", "-1"));
                    foreach (var section in sections)
                    {
                        DropDownListrazdel.Items.Add(new ListItem(section.Title, section.Id.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Validates the upload, then parses the XML and writes Book rows through several
        /// short-lived QPDataContext instances. Validation problems and exceptions turn LabelMsg
        /// red, and success turns it green. Each SubmitChanges call commits on its own, so rows
        /// written before a later exception stay in the database.
        /// </summary>
        protected void ButtonUploadContent_Click(object sender, EventArgs e)
        {
            bool IsXML = false;
            // MapPath resolves the folder relative to this page's directory. The uploaded XML file
            // is stored there before it is parsed.
            string savepath = Server.MapPath("../upload/images/");

            // Only the extension of the client-supplied name is checked, and the comparison
            // ignores case, so book.XML is accepted. The content itself is only checked later,
            // when the XML parser reads it.
            if (FileUploadXML.HasFile)
            {
                String Extension = Path.GetExtension(FileUploadXML.FileName);
                String NeedExtension = ".xml";

                if (String.Equals(Extension, NeedExtension, StringComparison.OrdinalIgnoreCase))
                {
                    IsXML = true;
                }
            }

            // A valid file with the placeholder section selected is rejected before anything is
            // saved. Every chapter row needs the selected section's id as its parent.
            if (IsXML == true && DropDownListrazdel.SelectedValue == "-1")
            {
                LabelMsg.ForeColor = Color.Red;
                LabelMsg.Text = "Выберите раздел книги";
            }
            else if (IsXML == true)
            {
                try
                {
                    // id names the Book row that currently receives text: the section first, then
                    // each chapter. header2Id names the row that receives textheader2. Zero means
                    // no row yet, which is why the h1 branch skips its save while id is 0.
                    Int32 id = 0;
                    Int32 header2Id = 0;
                    // Path.GetFileName drops any directory part of the posted name. The full-path
                    // check below confirms that the combined path still lies inside the upload
                    // folder. A failure throws ArgumentException, which the catch block turns into
                    // the red error message.
                    string uploadFileName = Path.GetFileName(FileUploadXML.FileName);
                    string uploadFilePath = Path.GetFullPath(Path.Combine(savepath, uploadFileName));
                    string uploadBasePath = Path.GetFullPath(savepath);
                    // The trailing separator makes the prefix test match whole folder names.
                    // Without it, a path such as ...\images2\x.xml would pass a StartsWith test
                    // against ...\images.
                    if (!uploadBasePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        uploadBasePath += Path.DirectorySeparatorChar;
                    }
                    if (String.IsNullOrEmpty(uploadFileName) || !uploadFilePath.StartsWith(uploadBasePath, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new ArgumentException("Invalid file name.");
                    }
                    FileUploadXML.PostedFile.SaveAs(uploadFilePath);

                    // Whitespace-only text nodes are dropped, so Elements and Value see only
                    // content. DTDs are parsed, but with XmlResolver null no external resource is
                    // fetched. Entity expansion beyond 10,000,000 characters makes the reader
                    // throw an XmlException, which ends in the catch block.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.IgnoreWhitespace = true;
                    readerSettings.DtdProcessing = DtdProcessing.Parse;
                    readerSettings.MaxCharactersFromEntities = 10000000;
                    readerSettings.XmlResolver = null;

                    XElement books;
                    // XElement.Load reads the whole document into memory, so the stream and reader
                    // can be closed before any processing starts.
                    using (FileStream stream = File.OpenRead(uploadFilePath))
                    using (XmlReader reader = XmlReader.Create(stream, readerSettings))
                    {
                        books = XElement.Load(reader);
                    }

                    // Each item is the sequence of direct child elements of one Story. Story
                    // elements are found at any depth, in document order. The query is deferred
                    // and runs when the foreach starts.
                    var storys = from s in books.Descendants("Story") select s.Elements();

                    // i counts processed stories, so only the first story can take the intro
                    // branch. j and k feed the SortOrder values of chapter and sub-section rows.
                    // Both start at 1, grow by one at the start of every story, and grow again
                    // after some saves. Example: with an intro story followed by a story that
                    // opens with h1, j is 3 when the h1 is reached, so the section gets SortOrder
                    // 33 and a new chapter gets 40.
                    int i = 0;
                    int j = 1;
                    int k = 1;

                    // text collects HTML for the row named by id. textheader2 collects HTML for
                    // the row named by header2Id while IsFirstHeader2 is true, that is, after a
                    // header2 and before the next h1.
                    string text = String.Empty;
                    string textheader2 = String.Empty;
                    bool IsFirstHeader2 = false;

                    foreach (var story in storys)
                    {
                        j++;
                        k++;

                        // The intro branch applies only to the first story, and only if its first
                        // child is a normal element. It targets the selected section itself, so
                        // this content becomes the section's Text when the first h1 or the final
                        // flush saves it. First throws InvalidOperationException on a Story with
                        // no child elements, which ends the import through the catch block.
                        if (i == 0 && story.First().Name == "normal")
                        {
                            id = Convert.ToInt32(DropDownListrazdel.SelectedValue);
                            foreach (var element in story)
                            {                                
                                // Debug trace: the name and full concatenated text of each element
                                // are appended to the literal, one line per element, and a rule is
                                // added after each story.
                                lit.Text = lit.Text + element.Name.ToString() + " ||| " + element.Value + "<br/>";
                                if (element.Name == "normal")
                                {
                                    // For a paragraph with inline children, Value is the
                                    // paragraph's full concatenated text. The text of each bold or
                                    // hyperlink child is wrapped in place with String.Replace,
                                    // which changes every occurrence. Example: Value "Hello World"
                                    // with a b child "World" gives "Hello <b>World</b>". Empty
                                    // child values are skipped, because String.Replace throws on
                                    // an empty search string.
                                    if (element.HasElements)
                                    {
                                        string ntext = element.Value;

                                        foreach (var ele in element.Elements())
                                        {
                                            if (ele.Name == "b" && ele.Value != "") ntext = ntext.Replace(ele.Value, "<b>" + ele.Value + "</b>");
                                            if (ele.Name == "hyperlink" && ele.Value != "") ntext = ntext.Replace(ele.Value, "<h4>" + ele.Value + "</h4>");
                                        }
                                        text = String.Format("{0}<p>{1}</p>", text, ntext);
                                    }
                                    else
                                    {
                                        text = String.Format("{0}<p>{1}</p>", text, element.Value);
                                    }
                                }

                                if (element.Name == "hyperlink")
                                {
                                    text = String.Format("{0}<h4>{1}</h4>", text, element.Value);
                                }

                                if (element.Name == "header3")
                                {
                                    text = String.Format("{0}<h2>{1}</h2>", text, element.Value);
                                }

                                // A b element with children is laid out as a table. The cells of
                                // all its Table children are placed in rows whose width is the
                                // value of the last attribute of the last Table child, read again
                                // for each cell. A b element without children becomes an h5
                                // heading.
                                if (element.Name == "b")
                                {
                                    if (element.HasElements)
                                    {
                                        String tabletext = String.Empty;
                                        Int32 icol = 1;
                                        foreach (XElement z in element.Elements("Table").Elements())
                                        {
                                            // A row closes when the column counter reaches the
                                            // width. Example with width 3 and cells a, b, c, d: a
                                            // opens a row and icol goes to 2, b adds a cell and
                                            // icol goes to 3, c closes the row and resets icol to
                                            // 1, and d opens the next row.
                                            if (! (icol == Convert.ToInt32(element.Elements("Table").Attributes().Last().Value)))
                                            {
                                                if(icol==1)
                                                {
                                                    tabletext = String.Format("{0}<tr><td>{1}</td>", tabletext, z.Value);
                                                }
                                                else
                                                {
                                                    tabletext = String.Format("{0}<td>{1}</td>", tabletext, z.Value);
                                                }
                                                icol++;
                                            }
                                            else
                                            {
                                                tabletext = String.Format("{0}<td>{1}</td></tr>", tabletext, z.Value);
                                                icol = 1;
                                            }
                                        }
                                        text = String.Format("{0}<table>{1}</table>", text,  tabletext);
                                    }
                                    else
                                    {
                                        text = String.Format("{0}<h5>{1}</h5>", text, element.Value);
                                    }
                                }
                                // Table layout with spans: the row width is the value of the
                                // Table's last attribute. The code expects each cell to carry at
                                // least two attributes: the second may be named crows (rows
                                // spanned) and the last may be named ccols (columns spanned). A
                                // cell with fewer attributes leaves FirstAttribute or
                                // NextAttribute null, and the resulting NullReferenceException
                                // ends in the catch block.
                                if (element.Name == "Table")
                                {
                                    String tabletext = String.Empty;
                                    Int32 icol = 1;
                                    // plus and count track a pending rowspan. count holds how many
                                    // row ends a spanning cell still covers. While count is above
                                    // zero, plus narrows the row by one column, because that
                                    // column is filled from above.
                                    Int32 plus = 0;
                                    Int32 count = 0;
                                    String addparam = String.Empty;
                                    foreach (XElement z in element.Elements())
                                    {
                                        if(count>0)
                                        {
                                            plus = 1;
                                        }
                                        else
                                        {
                                            plus = 0;
                                        }
                                        // Handles cells before the last column of the row. The
                                        // first cell opens a row, and later cells only add a td.
                                        if(icol < Convert.ToInt32(element.Attributes().Last().Value) - plus)
                                        {
                                            addparam = String.Empty;
                                            if (icol == 1)
                                            {
                                                // LocalName never contains '}', so this Split keeps
                                                // it whole. For the second attribute,
                                                // Name.ToString() includes a {namespace} prefix when
                                                // one is set, and Split('}').Last() strips it back
                                                // to the local name.
                                                if(z.LastAttribute.Name.LocalName.Split('}').Last() == "ccols")
                                                {
                                                    if(z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if( Convert.ToInt32( z.FirstAttribute.NextAttribute.Value) >1 )
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    // A first cell that spans columns moves the counter
                                                    // to its span and then one past it. Example with
                                                    // width 3 and ccols 2: icol becomes 2, the cell is
                                                    // written with colspan='2', and icol becomes 3. The
                                                    // next cell then takes the row-closing branch,
                                                    // giving a row of the spanning cell plus one more
                                                    // cell.
                                                    icol = Convert.ToInt32(z.LastAttribute.Value);
                                                    tabletext = String.Format("{0}<tr><td{3} colspan='{2}'>{1}</td>", tabletext, z.Value, icol.ToString(), addparam);
                                                    icol++;
                                                }
                                                else
                                                {
                                                    if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    tabletext = String.Format("{0}<tr><td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                    icol++;
                                                }
                                            }
                                            else
                                            {
                                                if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                {
                                                    if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                    {
                                                        addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                        count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                    }
                                                }
                                                tabletext = String.Format("{0}<td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                icol++;
                                            }
                                        }
                                        else
                                        {
                                            addparam = String.Empty;
                                            // Handles a counter that has already passed the row
                                            // width. This happens when a colspan or a newly
                                            // pending rowspan made the row narrower than the cells
                                            // already counted. The cell then closes the current
                                            // row, opens a new one and becomes its first column,
                                            // so icol is set to 2 whatever its colspan.
                                            if (icol > Convert.ToInt32(element.Attributes().Last().Value) - plus)
                                            {
                                                if (z.LastAttribute.Name.LocalName.Split('}').Last() == "ccols")
                                                {
                                                    if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    icol = Convert.ToInt32(z.LastAttribute.Value);
                                                    tabletext = String.Format("{0}</tr><tr><td{2} colspan='" + icol.ToString() + "'>{1}</td>", tabletext, z.Value, addparam);
                                                    icol = 2;
                                                    // count drops at every row end. A rowspan of 2 set
                                                    // in one row therefore keeps plus at 1 for the rest
                                                    // of that row and for all cells of the next row.
                                                    count--;
                                                }
                                                else
                                                {
                                                    if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    tabletext = String.Format("{0}</tr><tr><td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                    icol = 2;
                                                    count--;
                                                }
                                            }
                                            else
                                            {
                                                if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                {
                                                    if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                    {
                                                        addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                        count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                    }
                                                }
                                                tabletext = String.Format("{0}<td{2}>{1}</td></tr>", tabletext, z.Value, addparam);
                                                icol = 1;
                                                count--;
                                            }
                                        }
                                    }
                                    // Each Table element yields its own table appended to text.
                                    // tabletext is local, so nothing carries over between tables.
                                    text = String.Format("{0}<table>{1}</table>", text, tabletext);
                                }

                                // Any element name not handled above is emitted as an HTML tag of
                                // the same name around its text; for example, an element named i
                                // becomes <i>…</i>.
                                if (element.Name != "b" && element.Name != "normal" && element.Name != "header3" && element.Name != "Table") 
                                    text = String.Format("{0}<{2}>{1}</{2}>", text, element.Value, element.Name);                                
                            }
                        }
                        else
                        {
                            // Handles every story after the first, and also the first story when
                            // it does not open with a normal element. Headings here change which
                            // Book row receives later content, and whether content goes to text or
                            // textheader2.
                            foreach (var element in story)
                            {
                                // An h1 starts a chapter. The text gathered so far is saved into
                                // the current row, then the chapter row under the selected section
                                // is found by title or created, and id is pointed at it. If there
                                // is no intro story, text gathered before the first h1 is
                                // discarded, because id is still 0 and text is cleared below.
                                if (element.Name == "h1")
                                {
                                    // Content after an h1 goes back to text until a header2
                                    // appears.
                                    IsFirstHeader2 = false;

                                    using (QPDataContext qpDataContext = new QPDataContext())
                                    {
                                        if (id!=0)
                                        {
                                            // Flushes the pending text into the row that was
                                            // current before this heading. Its SortOrder is
                                            // j*10+3, which is never a multiple of ten, so it
                                            // differs from the j*10 given to new chapters.
                                            Book thisbook = qpDataContext.Book.Where(r => r.Id == id).FirstOrDefault();
                                            thisbook.Text = text;
                                            thisbook.SortOrder = j * 10 + 3;
                                            thisbook.IsContainer = true;
                                            qpDataContext.SubmitChanges();
                                            j++;
                                        }
                                    }

                                    // Each Thread.Sleep blocks the request thread for one second.
                                    // An import therefore takes about two extra seconds per h1 and
                                    // one per header2.
                                    System.Threading.Thread.Sleep(1000);
                                    using (QPDataContext qpDataContext = new QPDataContext())
                                    {
                                        text = String.Empty;
                                        // Chapters are matched by exact title under the selected
                                        // section, so importing the same file again reuses
                                        // existing chapter rows instead of inserting new ones. If
                                        // several rows share the title, the query has no ordering,
                                        // so whichever row the database returns first is used.
                                        var idx = from g in qpDataContext.Book
                                                  where g.Title == element.Value && g.ParentId_ID == Convert.ToInt32(DropDownListrazdel.SelectedValue)
                                                  select g;
                                        if (idx.FirstOrDefault() != null)
                                        {
                                            id = idx.First().Id;
                                        }
                                        else
                                        {
                                            // A new chapter is a container row with SortOrder
                                            // j*10. Its Id is read by the query that follows, not
                                            // from newbook.
                                            Book newbook = new Book();
                                            newbook.Title = element.Value;
                                            newbook.SortOrder = j * 10;
                                            newbook.IsContainer = true;
                                            newbook.ParentId_ID = Convert.ToInt32(DropDownListrazdel.SelectedValue);
                                            qpDataContext.Book.InsertOnSubmit(newbook);
                                            qpDataContext.SubmitChanges();                                            
                                            j++;
                                        }
                                    }

                                    System.Threading.Thread.Sleep(1000);
                                    // Re-reads the chapter by title and parent, so id also points
                                    // at a row inserted just above. If no row matches, id keeps
                                    // its previous value, and later text goes to that earlier row.
                                    using (QPDataContext qpDataContext = new QPDataContext())
                                    {
                                        var idx = from g in qpDataContext.Book
                                                  where g.Title == element.Value && g.ParentId_ID == Convert.ToInt32(DropDownListrazdel.SelectedValue)
                                                  select g;
                                        if (idx.FirstOrDefault() != null)
                                        {
                                            id = idx.First().Id;
                                        }
                                    }
                                }

                                // Paragraphs are handled as in the intro branch, except that
                                // inline bold text becomes h5 instead of b, and output goes to
                                // textheader2 while a header2 is open.
                                if (element.Name == "normal")
                                {
                                    if (element.HasElements)
                                    {
                                        string ntext = element.Value;

                                        foreach(var ele in element.Elements())
                                        {
                                            if (ele.Name == "b" && ele.Value != "") ntext = ntext.Replace(ele.Value, "<h5>" + ele.Value + "</h5>");
                                            if (ele.Name == "hyperlink" && ele.Value != "") ntext = ntext.Replace(ele.Value, "<h4>" + ele.Value + "</h4>");
                                        }

                                        // IsFirstHeader2 chooses the target buffer: after a
                                        // header2 the paragraph belongs to the sub-section,
                                        // otherwise to the chapter or section.
                                        if(IsFirstHeader2)
                                        {
                                            textheader2 = String.Format("{0}<p>{1}</p>", textheader2, ntext);
                                        }
                                        else
                                        {
                                            text = String.Format("{0}<p>{1}</p>", text, ntext);
                                        }
                                    }
                                    else
                                    {
                                        if (IsFirstHeader2)
                                        {
                                            textheader2 = String.Format("{0}<p>{1}</p>", textheader2, element.Value);
                                        }
                                        else
                                        {
                                            text = String.Format("{0}<p>{1}</p>", text, element.Value);
                                        }
                                    }
                                }

                                if (element.Name == "header3")
                                {
                                    if (IsFirstHeader2)
                                    {
                                        textheader2 = String.Format("{0}<h2>{1}</h2>", textheader2, element.Value);
                                    }
                                    else
                                    {
                                        text = String.Format("{0}<h2>{1}</h2>", text, element.Value);
                                    }
                                }

                                // Here every child of a b element is laid out as a separate table.
                                // Each child's last attribute gives the row width, its children
                                // are the cells, and the same span rules as the Table branch
                                // apply. tabletext restarts for each child.
                                if (element.Name == "b")
                                {
                                    if (element.HasElements)
                                    {                                        
                                        String tabletext = String.Empty;
                                        foreach (var ele in element.Elements())
                                        {
                                            tabletext = String.Empty;
                                            Int32 icol = 1;
                                            Int32 plus = 0;
                                            Int32 count = 0;
                                            String addparam = String.Empty;
                                            foreach (XElement z in ele.Elements())
                                            {                                                
                                                if (count > 0)
                                                {
                                                    plus = 1;
                                                }
                                                else
                                                {
                                                    plus = 0;
                                                }
                                                // Same column walk as the Table branch, with the
                                                // width taken from the current child instead of the
                                                // whole b element.
                                                if (icol < Convert.ToInt32(ele.Attributes().Last().Value) - plus)
                                                {
                                                    addparam = String.Empty;
                                                    if (icol == 1)
                                                    {
                                                        if (z.LastAttribute.Name.LocalName.Split('}').Last() == "ccols")
                                                        {
                                                            if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                            {
                                                                if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                                {
                                                                    addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                                    count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                                }
                                                            }
                                                            icol = Convert.ToInt32(z.LastAttribute.Value);
                                                            tabletext = String.Format("{0}<tr><td{3} colspan='{2}'>{1}</td>", tabletext, z.Value, icol.ToString(), addparam);
                                                            icol++;
                                                        }
                                                        else
                                                        {
                                                            if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                            {
                                                                if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                                {
                                                                    addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                                    count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                                }
                                                            }
                                                            tabletext = String.Format("{0}<tr><td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                            icol++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                        {
                                                            if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                            {
                                                                addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                                count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                            }
                                                        }
                                                        tabletext = String.Format("{0}<td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                        icol++;
                                                    }
                                                }
                                                else
                                                {
                                                    addparam = String.Empty;
                                                    // Handles a counter that has passed the narrowed
                                                    // width. The cell opens a new row and counts as its
                                                    // first column.
                                                    if (icol > Convert.ToInt32(ele.Attributes().Last().Value) - plus)
                                                    {
                                                        if (z.LastAttribute.Name.LocalName.Split('}').Last() == "ccols")
                                                        {
                                                            if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                            {
                                                                if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                                {
                                                                    addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                                    count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                                }
                                                            }
                                                            icol = Convert.ToInt32(z.LastAttribute.Value);
                                                            tabletext = String.Format("{0}</tr><tr><td{2} colspan='" + icol.ToString() + "'>{1}</td>", tabletext, z.Value, addparam);
                                                            icol = 2;
                                                            count--;
                                                        }
                                                        else
                                                        {
                                                            if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                            {
                                                                if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                                {
                                                                    addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                                    count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                                }
                                                            }
                                                            tabletext = String.Format("{0}</tr><tr><td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                            icol = 2;
                                                            count--;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                        {
                                                            if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                            {
                                                                addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                                count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                            }
                                                        }
                                                        tabletext = String.Format("{0}<td{2}>{1}</td></tr>", tabletext, z.Value, addparam);
                                                        icol = 1;
                                                        count--;
                                                    }
                                                }
                                            }
                                            // Each finished table is routed to the sub-section
                                            // buffer or the chapter buffer, depending on whether a
                                            // header2 is open.
                                            if (IsFirstHeader2)
                                            {
                                                textheader2 = String.Format("{0}<table>{1}</table>", textheader2, tabletext);
                                            }
                                            else
                                            {
                                                text = String.Format("{0}<table>{1}</table>", text, tabletext);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (IsFirstHeader2)
                                        {
                                            // A b element without children is a heading in h5,
                                            // routed like the other content.
                                            textheader2 = String.Format("{0}<h5>{1}</h5>", textheader2, element.Value);
                                        }
                                        else
                                        {
                                            text = String.Format("{0}<h5>{1}</h5>", text, element.Value);
                                        }
                                    }
                                }
                                // Table elements use the span-aware layout described for the intro
                                // branch. The result goes to the sub-section text or the chapter
                                // text.
                                if (element.Name == "Table")
                                {
                                    String tabletext = String.Empty;
                                    Int32 icol = 1;
                                    Int32 plus = 0;
                                    Int32 count = 0;
                                    String addparam = String.Empty;
                                    foreach (XElement z in element.Elements())
                                    {
                                        if (count > 0)
                                        {
                                            plus = 1;
                                        }
                                        else
                                        {
                                            plus = 0;
                                        }
                                        // The row width is the Table's last attribute value, minus
                                        // one while a rowspan is pending.
                                        if (icol < Convert.ToInt32(element.Attributes().Last().Value) - plus)
                                        {
                                            addparam = String.Empty;
                                            if (icol == 1)
                                            {
                                                if (z.LastAttribute.Name.LocalName.Split('}').Last() == "ccols")
                                                {
                                                    if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    icol = Convert.ToInt32(z.LastAttribute.Value);
                                                    tabletext = String.Format("{0}<tr><td{3} colspan='{2}'>{1}</td>", tabletext, z.Value, icol.ToString(), addparam);
                                                    icol++;
                                                }
                                                else
                                                {
                                                    if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    tabletext = String.Format("{0}<tr><td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                    icol++;
                                                }
                                            }
                                            else
                                            {
                                                if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                {
                                                    if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                    {
                                                        addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                        count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                    }
                                                }
                                                tabletext = String.Format("{0}<td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                icol++;
                                            }
                                        }
                                        else
                                        {
                                            addparam = String.Empty;
                                            // Overflow case: the cell closes the row, opens a new
                                            // one, and restarts the counter at 2.
                                            if (icol > Convert.ToInt32(element.Attributes().Last().Value) - plus)
                                            {
                                                if (z.LastAttribute.Name.LocalName.Split('}').Last() == "ccols")
                                                {
                                                    if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    icol = Convert.ToInt32(z.LastAttribute.Value);
                                                    tabletext = String.Format("{0}</tr><tr><td{2} colspan='" + icol.ToString() + "'>{1}</td>", tabletext, z.Value, addparam);
                                                    icol = 2;
                                                    count--;
                                                }
                                                else
                                                {
                                                    if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                    {
                                                        if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                        {
                                                            addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                            count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                        }
                                                    }
                                                    tabletext = String.Format("{0}</tr><tr><td{2}>{1}</td>", tabletext, z.Value, addparam);
                                                    icol = 2;
                                                    count--;
                                                }
                                            }
                                            else
                                            {
                                                if (z.FirstAttribute.NextAttribute.Name.ToString().Split('}').Last() == "crows")
                                                {
                                                    if (Convert.ToInt32(z.FirstAttribute.NextAttribute.Value) > 1)
                                                    {
                                                        addparam = String.Format(" rowspan='{0}' ", z.FirstAttribute.NextAttribute.Value);
                                                        count = Convert.ToInt32(z.FirstAttribute.NextAttribute.Value);
                                                    }
                                                }
                                                tabletext = String.Format("{0}<td{2}>{1}</td></tr>", tabletext, z.Value, addparam);
                                                icol = 1;
                                                count--;
                                            }
                                        }
                                    }
                                    // Only the buffer that is active at this point receives the
                                    // table. The other buffer is left unchanged.
                                    if (IsFirstHeader2)
                                    {
                                        textheader2 = String.Format("{0}<table>{1}</table>", textheader2, tabletext);
                                    }
                                    else
                                    {
                                        text = String.Format("{0}<table>{1}</table>", text, tabletext);
                                    }                                    
                                }

                                // Standalone hyperlink elements become h4 headings in whichever
                                // buffer is active.
                                if (element.Name == "hyperlink")
                                {
                                    if (IsFirstHeader2)
                                    {
                                        textheader2 = String.Format("{0}<h4>{1}</h4>", textheader2, element.Value);
                                    }
                                    else
                                    {
                                        text = String.Format("{0}<h4>{1}</h4>", text, element.Value);
                                    }
                                }

                                // Elements not handled above are copied as HTML tags of the same
                                // name. h1 and header2 add no HTML of their own, and Cell elements
                                // are dropped.
                                if (element.Name != "b" && element.Name != "normal" && element.Name != "header3" &&
                                    element.Name != "Table" && element.Name != "header2" && element.Name != "h1" &&
                                    element.Name != "Cell")
                                {
                                    if (IsFirstHeader2)
                                    {
                                        textheader2 = String.Format("{0}<{2}>{1}</{2}>", textheader2, element.Value, element.Name);
                                    }
                                    else
                                    {
                                        text = String.Format("{0}<{2}>{1}</{2}>", text, element.Value, element.Name);
                                    }
                                }

                                // A header2 opens a sub-section under the current chapter. The
                                // text of the previous sub-section is saved first, then the row
                                // with this title under id is found or created, and header2Id is
                                // pointed at it. Because the flush comes before the lookup,
                                // content always belongs to the header2 that preceded it.
                                if (element.Name == "header2")
                                {
                                    IsFirstHeader2 = true;

                                    using (QPDataContext qpDataContext = new QPDataContext())
                                    {
                                        // While header2Id is 0 or names no row, nothing is saved
                                        // here. textheader2 keeps its content, and that content
                                        // carries into the next sub-section.
                                        Book bookheader2 = qpDataContext.Book.Where(h => h.Id == header2Id).FirstOrDefault();
                                        if (bookheader2!=null)
                                        {
                                            bookheader2.Text = textheader2;
                                            // k grows by one per saved sub-section and once per
                                            // story, so SortOrder k*10 rises in document order
                                            // within a run.
                                            bookheader2.SortOrder = k * 10;
                                            qpDataContext.SubmitChanges();
                                            k++;
                                            textheader2 = String.Empty;
                                        }
                                    }

                                    using (QPDataContext qpDataContext = new QPDataContext())
                                    {
                                        var idx = from g in qpDataContext.Book
                                                  where g.Title == element.Value && g.ParentId_ID == id
                                                  select g;
                                        if (idx.FirstOrDefault() != null)
                                        {
                                            header2Id = idx.First().Id;
                                        }
                                        else
                                        {
                                            // New sub-sections are leaf rows (IsContainer false)
                                            // and get no SortOrder here. Their SortOrder is set
                                            // when their text is flushed, either at the next
                                            // header2 or after the loop.
                                            Book newbook = new Book();
                                            newbook.Title = element.Value;
                                            newbook.IsContainer = false;
                                            newbook.ParentId_ID = id;
                                            qpDataContext.Book.InsertOnSubmit(newbook);
                                            qpDataContext.SubmitChanges();
                                        }
                                    }

                                    System.Threading.Thread.Sleep(1000);
                                    // The re-query picks up the Id of a row inserted just above.
                                    // If no row matches, header2Id keeps its old value.
                                    using (QPDataContext qpDataContext = new QPDataContext())
                                    {
                                        var idx = from g in qpDataContext.Book
                                                  where g.Title == element.Value && g.ParentId_ID == id
                                                  select g;
                                        if (idx.FirstOrDefault() != null) header2Id = idx.First().Id;
                                    }
                                }

                                // In this branch the trace line is written after the element is
                                // handled, so a failure while handling an element leaves it out of
                                // the trace.
                                lit.Text = lit.Text + element.Name.ToString() + " ||| " + element.Value + "<br/>";
                            }
                        }
                        lit.Text += "<hr/>";
                        i++;
                    }

                    // Final flush after all stories: the last chapter (or the section) gets text,
                    // and the last sub-section gets textheader2. The 1000 multiplier and the +7
                    // and +9 offsets put these SortOrders above every j*10 or k*10 value set
                    // earlier in the same run. Example: j = 5 gives 5007.
                    using (QPDataContext qpDataContext = new QPDataContext())
                    {
                        Book thisbook = qpDataContext.Book.Where(r => r.Id == id).FirstOrDefault();
                        if (thisbook != null)
                        {
                            thisbook.Text = text;
                            thisbook.SortOrder = j * 1000 + 7;
                            thisbook.IsContainer = true;
                            qpDataContext.SubmitChanges();
                        }

                        Book thisbookheader2 = qpDataContext.Book.Where(h => h.Id == header2Id).FirstOrDefault();
                        if (thisbookheader2 != null)
                        {
                            thisbookheader2.Text = textheader2;
                            thisbookheader2.SortOrder = k * 1000 + 9;
                            qpDataContext.SubmitChanges();
                            textheader2 = String.Empty;
                        }
                    }

                    // Reached only if every story and both final saves completed without an
                    // exception.
                    LabelMsg.ForeColor = Color.Green;
                    LabelMsg.Text = "Данные загружены";

                }
                catch (Exception ex)
                {
                    // Any exception is reported with its full ToString text, stack trace included.
                    // This covers the file-name check, XML parse errors, missing attributes and
                    // database errors. Rows already submitted stay in the database.
                    LabelMsg.ForeColor = Color.Red;
                    LabelMsg.Text = "Произошли ошибки: <br/>" + ex.ToString();
                }
            }
            else
            {
                // Reached when no file was posted or the posted file's extension is not .xml.
                LabelMsg.ForeColor = Color.Red;
                LabelMsg.Text = "Загруженный файл не является файлом Microsoft Office Excel 97-2003 (.xls) или файл не загружен";
            }
        }

        protected void ButtonAddindex_Click(object sender, EventArgs e)
        {
        }

    }
}
