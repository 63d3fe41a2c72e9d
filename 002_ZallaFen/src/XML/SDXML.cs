using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using SDCommon = ZallaFen;


namespace ZallaFen.XML
{
    /// <summary>
    /// Each instance works either on a file path or on a given XmlDocument; which of the two is set
    /// decides the branch taken in GetDocument, NewDocument, GetXmlTextReader and the raw line
    /// readers.
    /// </summary>
    public class SDXML
    {
        /// <summary>
        /// Left null by the path constructor until XmlNamespace or XmlNameTable store a loaded copy
        /// here; GetDocument does not read it while a path is set.
        /// </summary>
        private XmlDocument mDoc;
        /// <summary>
        /// Stays empty for the document constructor; the path checks treat an empty string as
        /// having no file, so such an instance works from the in-memory document.
        /// </summary>
        private string mPath = "";
        private string mDefaultRoot = "ZenlaVik";
        private Encoding eXMLEncoding = Encoding.UTF8;
        private SDCommon.ParamString psComment = new SDCommon.ParamString("");
        private SDCommon.ExHandler mclsExHandler = new SDCommon.ExHandler();

        #region Konstruktoren
        // Konstruktor
        public SDXML(string sPath)
        {
            this.mPath = sPath;
            // mDoc stays null, so GetDocument reloads the file on every call and sees changes made
            // on disk since the previous call.
            this.mclsExHandler.DialogTitle = "ZenlaVik XML Transfer";
        }

        public SDXML(XmlDocument doc)
        {
            // mPath keeps its empty default, so members with a file branch use this document
            // instead, and NewDocument returns null.
            this.mDoc = doc;
            this.mclsExHandler.DialogTitle = "ZenlaVik XML Transfer";
        }
        #endregion

        #region static Methoden
        public static XmlDocument GetXmlDocFromString(string xmlString)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while parsing; any
                // exception from LoadXml yields null instead of propagating.
                doc.XmlResolver = null;
                doc.LoadXml(xmlString);
                return doc;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Eigenschaften
        // XMLPath
        // ---------------------------
        // Liefert den Pfad zur XML-Datei
        public string XMLPath
        {
            get
            {
                return mPath;
            }
        }

        // Comments
        // ----------------------------
        // Liefert Kommentare als ParamString oder setzt den Inhalt
        public SDCommon.ParamString Comments
        {
            get
            {
                // A ParamString with an empty string or no field names is replaced by a default of
                // three entries, FirstLine, SecondLine and ThirdLine, the last one empty; the
                // replacement is kept, so later reads return the same object.
                if (((this.psComment.String == "")
                            || (this.psComment.Fieldnames.Count == 0)))
                {
                    SDCommon.ParamString ps = new SDCommon.ParamString("");
                    ps.SetValue("FirstLine", "Diese Datei wurde mit dem Programm ZenlaVik erstellt.");
                    ps.SetValue("SecondLine", "Sie finden uns unter www.vendor.example");
                    ps.SetValue("ThirdLine", "");
                    this.psComment = ps;
                }
                return this.psComment;
            }
            set
            {
                this.psComment = value;
            }
        }

        // XMLEncoding
        //----------------------------
        // Liefert oder setzt das verwendete Encoding der XML-Datei
        public Encoding XmlEncoding
        {
            get
            {
                return eXMLEncoding;
            }
            set
            {
                this.eXMLEncoding = value;
            }
        }

        // XmlNamespace
        // ---------------------------
        // Liefert das Default Namespace - URI des Dokumentes
        public string XmlNamespace
        {
            get
            {
                string strNamespace = "";
                // Loads the document once and keeps it in mDoc; from then on IsXmlDocument answers
                // true at once without looking at the file again.
                if ((this.mDoc == null))
                {
                    mDoc = GetDocument();
                }
                if ((mDoc != null))
                {
                    // A root with xmlns="urn:a" gives "urn:a"; a root with no default namespace
                    // gives an empty string.
                    strNamespace = this.mDoc.DocumentElement.NamespaceURI;
                }
                return strNamespace;
            }
        }
        
        // XmlNameTable
        // ---------------------------
        // Liefert die XmlNameTable des Dokumentes
        public XmlNameTable XmlNameTable
        {
            get
            {
                XmlNameTable nt = null;
                if ((this.mDoc == null))
                {
                    mDoc = GetDocument();
                }
                if ((mDoc != null))
                {
                    nt = this.mDoc.NameTable;
                }
                return nt;
            }
        }

        #endregion

        #region Abfragen
        // IsXmlDocument
        // -------------------------
        // Prüft, ob ein XML-Dokument vorhanden ist, also ob gelesen werden kann
        public bool IsXmlDocument
        {
            get
            {
                // An already held document counts as valid with no further check, so for a path
                // instance this holds as soon as mDoc has been cached.
                if ((mDoc != null))
                {
                    return true;
                }
                else if (String.IsNullOrEmpty(XMLPath))
                {
                    return false;
                }
                else if (!System.IO.File.Exists(XMLPath))
                {
                    return false;
                }
                // The whole file is read through once; only reaching the end without an exception
                // counts as well-formed.
                try
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // Character range checks are off, so out-of-range characters do not fail the
                    // test, and DTDs are skipped rather than rejected as the reader's default
                    // Prohibit setting would do.
                    settings.CheckCharacters = false;
                    settings.ValidationType = ValidationType.None;
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    using (XmlReader reader = XmlReader.Create(this.XMLPath, settings))
                    {
                        while (reader.Read()) ;
                    }
                    return true;
                }
                catch (FileNotFoundException)
                {
                    return false;
                }
                catch (XmlException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        // IsZenlaVikXmlDocument
        // -------------------------
        // Prüft, ob ein mit ZenlaVik erzeugtes XML-Dokument vorhanden ist
        public bool IsZenlaVikXmlDocument
        {
            get
            {
                bool bReturn = false;
                try
                {
                    // True only when IsXmlDocument holds and the root element name, prefix
                    // included, equals mDefaultRoot exactly; GetDocument parses the source again
                    // here, and a null result ends in the catch with false.
                    if ((this.IsXmlDocument && (GetDocument().DocumentElement.Name == mDefaultRoot)))
                    {
                        bReturn = true;
                    }
                    return bReturn;
                }
                catch
                {
                    return bReturn;
                }
            }
        }

        // IsCorruptXmlDocument
        // -------------------------
        // Prüft, ob ein korruptes XML-Dokument vorhanden ist
        public bool IsCorruptXmlDocument
        {
            get
            {
                try
                {
                    // Ist das Dokument gültig, ist es nicht korrupt
                    if (IsXmlDocument)
                    {
                        return false;
                    }
                    // Ist es nicht gültig und ist eine Versionsangabe vorhanden
                    // -> dann ist es korrupt
                    else if (GetVersion() == "")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        // IsReadableXmlDocument
        // -------------------------
        // Prüft, ob ein lesbares XML-Dokument vorhanden ist
        public bool IsReadableXmlDocument
        {
            get
            {
                try
                {
                    // Ist das Dokument gültig, ist es lesbar
                    if (IsXmlDocument)
                    {
                        return true;
                    }
                    else if (GetVersion() != "")
                    {
                        // Ist es nicht gültig, ist eine Versionsangabe vorhanden
                        // In diesem Fall prüfen, ob ein Auslesen funktioniert, ohne Dateifehler
                        // oder Abbrüche zu erhalten
                        XmlTextReader reader = GetXmlTextReader();
                        // The fallback read uses XmlTextReader directly, and the name read in the
                        // loop is not used: the result depends only on whether the loop finishes
                        // without an exception, and a null reader also ends in the catch as false.
                        while ((reader.Read()))
                        {
                            String s = reader.Name;
                        }
                        reader.Close();

                        // Wenn das Auslesen ohne Probleme läuft, ist das doc lesbar
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }
        #endregion

        #region Dokument Methoden
        // GetDocument
        // ----------------------------
        // Gibt das geladene XmlDocument zurück
        public XmlDocument GetDocument()
        {
            // For a path instance each call parses the file anew and returns a fresh XmlDocument,
            // with external resources left unresolved, so changes made to one returned document
            // are not seen by the next call; any load error gives null.
            try
            {
                // Wenn XML-Pfad angegeben, dann aus der Datei laden
                if (!String.IsNullOrEmpty(this.XMLPath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(this.XMLPath);
                    return doc;
                }
                else
                {
                    // Sonst das übergebene XmlDocument zurückgeben
                    return this.mDoc;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // NewDocument
        // ----------------------------
        // Erstellt ein neues XmlDocument
        public XmlDocument NewDocument()
        {
            return NewDocument(mDefaultRoot);
        }

        // NewDocument
        // ----------------------------
        // Erstellt ein neues XmlDocument
        public XmlDocument NewDocument(string sRoot)
        {
            // Only a path instance writes. An existing file is deleted, then the new one gets a
            // declaration, one comment per Comments entry in field-name order, and the root
            // element, which XmlTextWriter.Close closes as an empty element. The file is reloaded
            // into a new XmlDocument that is returned but not stored in mDoc.
            if (XMLPath != "")
            {
                XmlDocument doc = new XmlDocument();

                if (System.IO.File.Exists(XMLPath))
                    System.IO.File.Delete(XMLPath);

                XmlTextWriter xw = new XmlTextWriter(XMLPath, XmlEncoding);
                xw.Formatting = Formatting.Indented;
                xw.WriteStartDocument();

                for (int i = 0; i < Comments.Fieldnames.Count; i++)
                {
                    xw.WriteComment(Comments.GetValue(Comments.Fieldnames[i].ToString()).ToString());
                }
                xw.WriteStartElement(sRoot);

                xw.Close();
                doc.Load(XMLPath);
                return doc;
            }
            return null;
        }
        #endregion

        #region Element-, Nodelists und Textreader
        // NodeList
        // --------------------------
        // Liefert eine Nodelist aller Elemente mit dem angegebenen Namen
        public XmlNodeList NodeList(string sSearchName) // ohne Namespace
        {
            try
            {
                XmlNodeList nl;
                // An empty name selects every element through the "*" wildcard; otherwise the
                // qualified tag name, prefix included, must match. For a path instance the list
                // comes from a freshly loaded document, and null is returned when none could be
                // loaded.
                if (sSearchName == "")
                {
                    nl = this.GetDocument().GetElementsByTagName("*");
                }
                else
                {
                    nl = this.GetDocument().GetElementsByTagName(sSearchName);
                }
                return nl;
            }
            catch
            {
                return null;
            }
        }

        public XmlNodeList NodeList(string sSearchName, string sNameSpace) // mit Namespace
        {
            try
            {
                XmlNodeList nl;
                if (sSearchName == "")
                {
                    // Here the name is matched as a local name within the given namespace URI, and
                    // "*" matches all local names in that namespace.
                    nl = this.GetDocument().GetElementsByTagName("*", sNameSpace);
                }
                else
                {
                    nl = this.GetDocument().GetElementsByTagName(sSearchName, sNameSpace);
                }
                return nl;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Attribute-Methoden
        // GetEncoding
        // -------------------------
        // Liest das angegebene Encoding der XML-Datei
        public Encoding GetEncoding()
        {
            try
            {
                // A parsed document reports the encoding from its declaration, so
                // encoding="ISO-8859-1" gives the Latin-1 encoding; a document whose first child
                // is not a declaration gives null.
                if (this.IsXmlDocument)
                {
                    XmlDocument doc = this.GetDocument();
                    if (doc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
                    {
                        // A declaration without an encoding attribute has an empty Encoding value,
                        // for which Encoding.GetEncoding throws, so the result is null.
                        return Encoding.GetEncoding(((XmlDeclaration)doc.FirstChild).Encoding);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return Encoding.GetEncoding(this.GetAttributes(1).GetValue("encoding").ToString());
                }
            }
            catch
            {
                return null;
            }
        }

        // GetVersion
        // -------------------------
        // Liefert die verwendete XML-Version der Datei
        public string GetVersion()
        {
            try
            {
                // Each call parses the source twice, once in IsXmlDocument and once in
                // GetDocument; a declaration with version="1.0" gives "1.0", and no declaration
                // gives an empty string.
                if (this.IsXmlDocument)
                {
                    XmlDocument doc = this.GetDocument();
                    if (doc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
                    {
                        return ((XmlDeclaration)doc.FirstChild).Version;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return this.GetAttributes(1).GetValue("version").ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        // GetXmlNamespaces
        // ---------------------------
        // Liefert die vorhandenen Namespaces im Dokument als ParamString
        // Fieldnames = Key, Value = Namespace
        public SDCommon.ParamString GetXmlNamespaces()
        {
            SDCommon.ParamString ps = new SDCommon.ParamString("");
            try
            {
                // Only the root element's attributes are examined; namespace declarations on
                // deeper elements are not collected.
                foreach (XmlAttribute attr in this.GetDocument().DocumentElement.Attributes)
                {
                    if (attr.Name.StartsWith("xmlns"))
                    {
                        // A plain xmlns attribute is stored under "Default" and a prefixed one
                        // under its prefix, so xmlns="urn:a" and xmlns:p="urn:b" give
                        // Default=urn:a and p=urn:b.
                        if (attr.Name.IndexOf(":") == -1)
                        {
                            ps.SetValue("Default", attr.Value);
                        }
                        else
                        {
                            String key = attr.Name.Substring(attr.Name.IndexOf(":") + 1);
                            ps.SetValue(key, attr.Value);
                        }
                    }
                }
                return ps;
            }
            catch
            {
                return ps;
            }
        }

        // GetAttributes
        // -----------------------
        // Ermittelt alle Attribute einer XmlNode oder XmlElement
        // und fügt Sie einem ParamString hinzu
        public SDCommon.ParamString GetAttributes(XmlNode node)
        {
            SDCommon.ParamString ps = new SDCommon.ParamString("");
            try
            {
                // Node types without attributes, such as text nodes, have a null Attributes
                // collection; the resulting exception, like one from a null node, ends in the
                // catch with an empty ParamString.
                if (node.Attributes.Count > 0)
                {
                    foreach (XmlAttribute attr in node.Attributes)
                    {
                        ps.SetValue(attr.Name, attr.Value);
                    }
                }
                return ps;
            }
            catch
            {
                return ps;
            }
        }

        public SDCommon.ParamString GetAttributes(XmlElement element)
        {
            SDCommon.ParamString ps = new SDCommon.ParamString("");
            try
            {
                if (element.Attributes.Count > 0)
                {
                    foreach (XmlAttribute attr in element.Attributes)
                    {
                        ps.SetValue(attr.Name, attr.Value);
                    }
                }
                return ps;
            }
            catch
            {
                return ps;
            }
        }

        // GetAttributes
        // -----------------
        // Ermittelt Attribute einer Node anhand der Position im Dokument
        // und gibt einen ParamString zurück
        public SDCommon.ParamString GetAttributes(int Line)
        {
            SDCommon.ParamString ps = new SDCommon.ParamString("");
            try
            {
                XmlTextReader reader = GetXmlTextReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        if (reader.LineNumber == Line)
                        {
                            for (int i = 0; i < reader.AttributeCount; i++)
                            {
                                reader.MoveToAttribute(i);
                                ps.SetValue(reader.Name, reader.Value);
                            }
                        }
                    }
                    reader.Close();
                }
                return ps;
            }
            catch
            {
                return ps;
            }
        }

        // SetAttributes
        // -----------------
        // Erstellt Attribute für die als Parameter übergebene Node/Element 
        public void SetAttributes(XmlElement element, SDCommon.ParamString ps)
        {
            try
            {
                // Each field name becomes an attribute holding its value's text, and an attribute
                // already present with that name gets the new value. If a step throws, the
                // attributes set before it remain and the exception goes to ShowException.
                for (int i = 0; i < ps.Fieldnames.Count; i++)
                {
                    element.SetAttribute(ps.Fieldnames[i].ToString(), ps.GetValue(ps.Fieldnames[i].ToString()).ToString());
                }
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
            }
        }

        // XmlDocumentString
        // ---------------------------
        // Liefert das Xml-Dokument in einem string
        public string XmlDocumentString()
        {
            // No catch here, so a null document makes WriteTo throw to the caller. The writer uses
            // default settings, so the text is not indented; line numbers taken over this string
            // follow that layout and not the layout of any file.
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter xw = XmlWriter.Create(sw))
                {
                    this.GetDocument().WriteTo(xw);
                    xw.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }

        // SetAttributes
        // -----------------
        // Erstellt Attribute für die von Parametern übergebene Node/Element 
        public void SetAttributes(XmlNode node, SDCommon.ParamString ps)
        {
            try
            {
                XmlAttribute attr;
                for (int i = 0; i < ps.Fieldnames.Count; i++)
                {
                    // The attribute is created through the node's owner document and appended, and
                    // Append replaces an existing attribute of the same name. A node without an
                    // owner document or without an attribute collection throws, and the exception
                    // goes to ShowException.
                    attr = node.OwnerDocument.CreateAttribute(ps.Fieldnames[i].ToString());
                    attr.Value = ps.GetValue(ps.Fieldnames[i].ToString()).ToString();
                    node.Attributes.Append(attr);
                }
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
            }
        }

        // GetXmlTextReader
        // ----------------------
        // Liefert einen XmlTextReader für die aktuell verwendete XML-Datei 
        public XmlTextReader GetXmlTextReader()
        {
            XmlTextReader reader = null;
            try
            {
                // A path instance reads the file; otherwise the held document is serialized by
                // XmlDocumentString and read from a stream made of that text.
                if (XMLPath != "")
                    // Aus Datei holen
                    reader = new XmlTextReader(XMLPath);
                else
                    // Aus String holen
                    reader = new XmlTextReader(XmlDocumentString().ToStream());
                // Clearing the resolver keeps the reader from loading external resources. Callers
                // must Close the reader; on any error the exception is shown and null is returned.
                reader.XmlResolver = null;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
            }
            return reader;
        }

        // GetXPath
        // ------------------
        // Liefert den Pfad der Node im Document als X-Path Ausdruck
        public string GetXPath(XmlNode node)
        {
            try
            {
                StringBuilder builder = new StringBuilder();

                // Walks up parent by parent to the document element and prefixes each name, with
                // no positions or predicates: element c under b under root r gives "/r/b/c", and
                // same-named siblings share one path.
                builder.Append(node.Name);

                while ((node.ParentNode != null)
                            && (node != node.OwnerDocument.DocumentElement))
                {
                    node = node.ParentNode;
                    builder.Insert(0, node.Name + "/");
                }

                return "/" + builder.ToString();
            }
            catch
            {
                return "";
            }
        }

        // GetXPath mit Attribut
        // ------------------
        // Wie oben, jedoch mit Attribut 
        public string GetXPath(XmlNode node, string strAttribute)
        {
            try
            {
                StringBuilder builder = new StringBuilder();

                builder.Append(node.Name);

                // A separate variable walks upward, so node still refers to the element whose
                // attribute is appended at the end.
                XmlNode n = node;

                while ((n.ParentNode != null)
                            && (n != n.OwnerDocument.DocumentElement))
                {
                    n = n.ParentNode;
                    builder.Insert(0, n.Name + "/");
                }

                // Appends the attribute step, so attribute id on that element gives "/r/b/c/@id";
                // for a missing attribute the indexer returns null, the lookup throws, and an
                // empty string is returned.
                builder.Append("/@" + node.Attributes[strAttribute].Name);

                return "/" + builder.ToString();
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region Ausgabe-Methoden
        //IList for Elements
        // ------------------
        // Gibt eine IList der im Dokument vorhandenen Elements zurück
        public List<string> lstElements(String sSearchName) // ohne Namespace
        {
            try
            {
                // Collects element names in document order from a streaming read: all of them for
                // "" or "*", otherwise only exact matches of the qualified name, so a name that
                // occurs three times appears three times. Empty elements count as well; end tags
                // do not.
                List<string> lst = new List<string>();
                XmlTextReader reader = GetXmlTextReader();
                while (reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element))
                    {
                        if ((sSearchName == "" || sSearchName == "*"))
                        {
                            lst.Add(reader.Name);
                        }
                        else if (sSearchName == reader.Name)
                        {
                            lst.Add(reader.Name);
                        }
                    }
                }
                reader.Close();

                return lst;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
                return null;
            }
        }

        //DataTable for Elements
        // ------------------
        // Gibt eine DataTable der im Dokument vorhandenen Elements zurück
        public DataTable dtElements(String sSearchName) // ohne Namespace
        {
            try
            {
                DataTable dt = new DataTable("dtElements");
                DataColumn c = new DataColumn();
                c.ColumnName = "Element";
                c.DataType = Type.GetType("System.String");
                dt.Columns.Add(c);
                c = new DataColumn();
                c.ColumnName = "Line";
                c.DataType = Type.GetType("System.Int32");
                dt.Columns.Add(c);

                DataRow dr;
                XmlTextReader reader = GetXmlTextReader();
                while (reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element))
                    {
                        if ((sSearchName == "" || sSearchName == "*"))
                        {
                            dr = dt.NewRow();
                            dr["Element"] = reader.Name;
                            dr["Line"] = reader.LineNumber;
                            dt.Rows.Add(dr);
                        }
                        else if (sSearchName == reader.Name)
                        {
                            dr = dt.NewRow();
                            dr["Element"] = reader.Name;
                            dr["Line"] = reader.LineNumber;
                            dt.Rows.Add(dr);
                        }
                    }
                }
                reader.Close();

                return dt;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
                return null;
            }
        }

        // GetLineOriginal
        // -------------------------
        // Liest eine angegebene Zeile aus dem Orginal XML aus
        public string GetLineOriginal(int iLine)
        {
            string sLine = "";
            try
            {
                List<string> sLineList = new List<string>();
                String line = null;

                // Raw lines are decoded with the declared encoding when GetEncoding finds one, and
                // with XmlEncoding otherwise.
                Encoding encode = XmlEncoding;
                if (GetEncoding() != null)
                {
                    encode = GetEncoding();
                }

                if (XMLPath != "")
                {
                    if (System.IO.File.Exists(XMLPath))
                    {
                        System.IO.StreamReader file = new System.IO.StreamReader(XMLPath, encode);
                        while ((line = file.ReadLine()) != null)
                        {
                            sLineList.Add(line);
                        }
                        file.Close();
                    }
                }
                else
                {
                    System.IO.StreamReader sr = new StreamReader(XmlDocumentString().ToStream());
                    while ((line = sr.ReadLine()) != null)
                    {
                        sLineList.Add(line);
                    }
                    sr.Close();
                }

                if (iLine < sLineList.Count + 1)
                {
                    sLine = (string)sLineList[iLine - 1];
                }
                return sLine;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
                return sLine;
            }
        }

        // GetNodeTypeFromLine
        // -------------------
        // Liefert den NodeType abhängig von der Zeile in der Datei
        public XmlNodeType GetNodeTypeFromLine(int Line)
        {
            XmlNodeType nt = XmlNodeType.None;
            try
            {
                XmlTextReader reader = GetXmlTextReader();
                while (reader.Read())
                {
                    // Returns the type of the first node whose line number matches and closes the
                    // reader at once; a line with no node starting on it gives None. For a line
                    // holding an element with its text and end tag, the element comes first, so
                    // Element is returned.
                    if (reader.LineNumber == Line)
                    {
                        nt = reader.NodeType;
                        reader.Close();
                        return nt;
                    }
                }
                reader.Close();
                return nt;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
                return nt;
            }
        }

        // GetValueFromLine
        // ----------------
        // Liefert den Value der jeweiligen Zeile im Dokument
        public string GetValueFromLine(int Line)
        {
            string sValue = "";
            try
            {
                XmlTextReader reader = GetXmlTextReader();
                while (reader.Read())
                {
                    if (reader.LineNumber == Line)
                    {
                        // The loop keeps overwriting, so the value of the last node starting on
                        // the line is kept; nodes without a value, such as elements and end tags,
                        // give an empty value.
                        sValue = reader.Value;
                    }
                }
                reader.Close();

                // A value that is exactly Environment.NewLine comes from a whitespace node; in
                // that case the text is cut from the raw line by GetValueFromLineF instead.
                if ((sValue.Length == 2) && (sValue == System.Environment.NewLine))
                {
                    sValue = GetValueFromLineF(Line);
                }

                return sValue;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
                return sValue;
            }
        }

        // GetValueFromLineF
        // -------------------------
        // Liest eine angegebene Zeile aus dem Orginal XML aus
        public string GetValueFromLineF(int iLine)
        {
            string sLine = "";
            try
            {
                List<string> sLineList = new List<string>();
                String line = null;
                string tmp = "";

                if (XMLPath != "")
                {
                    if (System.IO.File.Exists(XMLPath))
                    {
                        // Unlike GetLineOriginal, the raw file is decoded with XmlEncoding alone,
                        // without consulting the declaration.
                        System.IO.StreamReader file =
                            new System.IO.StreamReader(XMLPath, XmlEncoding);
                        while ((line = file.ReadLine()) != null)
                        {
                            sLineList.Add(line);
                        }
                        file.Close();
                    }
                }
                else
                {
                    System.IO.StreamReader sr = new StreamReader(XmlDocumentString().ToStream());
                    while ((line = sr.ReadLine()) != null)
                    {
                        sLineList.Add(line);
                    }
                    sr.Close();
                }

                if (iLine < sLineList.Count + 1)
                {
                    tmp = (string)sLineList[iLine - 1];
                }

                if (tmp.Length > 0)
                {
                    if (tmp.IndexOf(">") > 0)
                    {
                        if (tmp.IndexOf(">") < tmp.Length - 1)
                        {
                            // Takes the text between the first '>' and the next '<':
                            // "<name>Foo</name>" gives i = 5, st = ">Foo</name>", j = 4 and the
                            // result "Foo". A line with '>' at index 0 or at its end, or with no
                            // '<' after it, gives an empty string.
                            int i = tmp.IndexOf(">");
                            String st = tmp.Substring(i);
                            int j = st.IndexOf("<");
                            if ((j != -1) || (st == ""))
                            {
                                sLine = st.Substring(1, j - 1);
                            }
                        }
                    }
                }
                return sLine;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
                return sLine;
            }
        }

        // CheckXMLFile
        // ------------------
        // Gibt den Inhalt für das Ausführliche CheckBox Fenster zurück und liest
        // diesen aus der XML-Datei bzw. aus dem XML-String aus
        public SDCommon.ParamString CheckXMLFile()
        {
            SDCommon.ParamString ps = new SDCommon.ParamString("");
            try
            {
                XmlTextReader reader = GetXmlTextReader();
                int Declaration = 0;
                int ProcessInstructions = 0;
                int Document = 0;
                int Comments = 0;
                int Elements = 0;
                int Attributes = 0;
                int Text = 0;
                int WhiteSpaces = 0;

                // One streaming pass counts nodes by type. Attributes are summed from elements
                // only, so the declaration's pseudo-attributes are left out, and end tags, CDATA
                // and other types are not counted at all; whitespace nodes show up because
                // XmlTextReader reports them by default.
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.XmlDeclaration:
                            Declaration++;
                            break;
                        case XmlNodeType.ProcessingInstruction:
                            ProcessInstructions++;
                            break;
                        case XmlNodeType.DocumentType:
                            Document++;
                            break;
                        case XmlNodeType.Comment:
                            Comments++;
                            break;
                        case XmlNodeType.Element:
                            Elements++;
                            // For example, a declaration, a root with one attribute and one empty
                            // child give Declaration 1, Elements 2 and Attributes 1.
                            if ((reader.HasAttributes))
                            {
                                Attributes = Attributes + reader.AttributeCount;
                            }
                            break;
                        case XmlNodeType.Text:
                            Text++;
                            break;
                        case XmlNodeType.Whitespace:
                            WhiteSpaces++;
                            break;
                    }
                }
                reader.Close();

                // Version and Encoding come from separate reads of the source; Encoding is added
                // only when one can be determined, and all counts are stored as text.
                ps.SetValue("Version", this.GetVersion());
                if (GetEncoding() != null)
                {
                    ps.SetValue("Encoding", this.GetEncoding().EncodingName);
                }

                ps.SetValue("Elements", Elements.ToString());
                ps.SetValue("Text", Text.ToString());
                ps.SetValue("WhiteSpaces", WhiteSpaces.ToString());
                ps.SetValue("ProcessInstructions", ProcessInstructions.ToString());
                ps.SetValue("Declaration", Declaration.ToString());
                ps.SetValue("Document", Document.ToString());
                ps.SetValue("Comments", Comments.ToString());
                ps.SetValue("Attributes", Attributes.ToString());

                return ps;
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
                return ps;
            }
        }
        #endregion
    }
}
