/*
 * Converts a DataTable of service-specification rows into an XML file in the A2063 namespace and
 * writes it to the path given to the constructor. A constructor deletes any existing file and
 * opens an XmlTextWriter on that path. CreateOenorm then accepts only the onlv extension:
 * CreateDocument writes and reloads an empty root, the fixed header sections are built in the
 * loaded XmlDocument, WriteTable turns each row into lg, ulg, grundtextnr and folgeposition
 * elements, and the document is saved over the same path. The settable properties must be filled
 * before CreateOenorm, because their values are copied into the header while it is built.
 * WriteTable raises Progress after every row, and errors are shown through one shared ExHandler,
 * with the public entry points returning false.
 */
using System;
using System.Xml;
using System.IO;
using System.Data;


namespace ZallaFen.Oenorm
{
    /// <summary>
    ///  Diese Klasse wird benötigt um die Leistungsvereichnisse ins Önorm A2063 XML Format
    ///  zu konvertieren.
    ///  </summary>
    public class Oenorm_A2063_Writer
    {
        #region LOCAL MEMBERS
        /// <summary>
        ///  Local Variablen
        /// </summary>
        private XmlTextWriter mclsWriter;
        /// <summary>
        /// Null until CreateDocument runs. WriteTable and both document-building methods need it,
        /// and WriteTable returns false while it is null.
        /// </summary>
        private XmlDocument mclsDoc;
        /// <summary>
        /// Shared by every catch block, so errors are reported here and turned into false or null
        /// results instead of propagating. InitErrorHandler configures it in both constructors.
        /// </summary>
        private ExHandler mclsExHandler = new ExHandler();
        /// <summary>
        /// Zero means the count is not yet known, and the AnzahlZeilen getter then fills it from
        /// the base table's row count.
        /// </summary>
        private int miAnzahlZeilen = 0;
        /// <summary>
        /// Zero-based index of the row WriteTable finished last, read by Progress listeners through
        /// AktuelleZeile.
        /// </summary>
        private int miCurrentRow = 0;


        /// <summary>
        /// Target file. The constructor deletes it, the writer creates it, CreateDocument reloads
        /// it, and the document-building methods save over it.
        /// </summary>
        private string mPath = "";
        /// <summary>
        /// Chooses the output. CreateOenorm accepts only "onlv", and CreateDocument uses the same
        /// string as the root element's name.
        /// </summary>
        private string mExtension = "";
        private string msFileName = "";
        private string msLvCode = "";
        private string msVorhaben = "";
        private string msBezeichnung = "";
        /// <summary>
        /// Default text written as the company name of both auftraggeber and herausgeber when Firma
        /// is never set.
        /// </summary>
        private string msFirma = "Nicht angegeben,";
        private string msPreiserstellungsverfahren = "Preisangebotsverfahren";
        private string msProgrammversion = "3.1.5";
        private string msKennung = "";
        private string msNormVersion = "1";
        private string msDownloadUrl = "";
        private string msVorbemerkung = "";
        //Adresse
        private string msAdressname = "";
        private string msAdressstrasse = "";
        private string msAdressort = "";
        private string msAdressplz = "";
        private string msAdressland = "";
        private string msAdresstelefon = "";
        private string msAdressemail = "";
        private string msAdresswww = "";
        private string msKontaktpersonVorname = "";
        private string msKontaktpersonNachname = "";

        //Schnittstellendefinition
        //oenorm_2063_V2.6.8_Teil1.pdf.

        private const string cOenormNameSpace = "http://www.oenorm.at/schema/A2063/2009-06-01";
        /// <summary>
        /// Set only by the two-argument constructor. With the one-argument constructor it stays
        /// null, so WriteTable(parent) returns false and CreateOenorm saves a file with the header
        /// but without any lg elements.
        /// </summary>
        private DataTable mdtBaseRecords;

        #endregion

        #region Public Event
        /// <summary>
        /// Raised by OnProgress once per processed row with this writer as sender, so handlers can
        /// compare AktuelleZeile with AnzahlZeilen.
        /// </summary>
        public event System.EventHandler Progress;
        #endregion

        #region Initialization
        /// <summary>
        /// Startet die Initialization des Writers
        /// </summary>
        /// <param name="sPath">Pfad der zu öffnenden Datei sowie die ursprungsdatei (zB wenn *.swc geöffnet wird)</param>		
        public Oenorm_A2063_Writer(string sPath)
        {
            // Order matters. The old file is removed before XmlTextWriter creates a new one on the
            // same path, and DeleteFile runs before InitErrorHandler, so a failed delete is
            // handled with the handler's settings as constructed.
            mPath = sPath;
            mExtension = Routines.FileExtension(sPath);
            msFileName = Routines.FileName(sPath, false);
            DeleteFile();
            InitErrorHandler();
            // The writer is created outside any try, so a path that cannot be opened throws from
            // the constructor itself. Only CreateDocument writes to it.
            mclsWriter = new XmlTextWriter(mPath, System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// Startet die Initialization des Writers
        /// </summary>
        /// <param name="sPath">Pfad der zu öffnenden Datei</param>		
        /// <param name="dtRecords">DtaTable mit zu konvertierenden Daten</param>		
        public Oenorm_A2063_Writer(string sPath, DataTable dtRecords)
        {
            mPath = sPath;
            // The table kept here is what WriteTable(parent), and through it CreateOenorm,
            // converts.
            mdtBaseRecords = dtRecords;
            mExtension = Routines.FileExtension(sPath);
            msFileName = Routines.FileName(sPath, false);
            DeleteFile();
            InitErrorHandler();
            mclsWriter = new XmlTextWriter(mPath, System.Text.Encoding.UTF8);
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// Zugriff auf den XMLText-Writer
        /// </summary>
        /// <value>XmlWriter</value>
        public XmlTextWriter Writer
        {
            get
            {
                // Creates a writer on mPath only when the field holds none; otherwise the
                // constructor's writer is returned.
                if ((mclsWriter == null))
                {
                    mclsWriter = new XmlTextWriter(mPath, System.Text.Encoding.UTF8);
                }
                return mclsWriter;
            }
        }

        /// <summary>
        /// Zugriff auf das XMLText-Dokument
        /// </summary>
        /// <value>XmlDocument</value>
        public XmlDocument Document
        {
            // Null until CreateDocument or CreateOenorm has run.
            get { return mclsDoc; }
        }

        /// <summary>
        /// Programmversion: default 3.1.5
        /// </summary>
        /// <value>string</value>
        public string ProgrammVersion
        {
            get { return msProgrammversion; }
            set { msProgrammversion = value; }
        }

        /// <summary>
        /// Versionsinformation: default 1
        /// </summary>
        /// <value>string</value>
        public string NormVersion
        {
            // Written through InnerXml into versionsnummer inside lb, so the text is parsed as
            // markup.
            get { return msNormVersion; }
            set { msNormVersion = value; }
        }

        /// <summary>
        /// Download URL: default ""
        /// </summary>
        /// <value>string</value>
        public string DownloadUrl
        {
            // Written as text into downloadurl inside lb; the empty default gives an empty
            // element.
            get { return msDownloadUrl; }
            set { msDownloadUrl = value; }
        }


        /// <summary>
        /// Gibt das Preiserstellungsverfahren an. Default = "Preisangebotsverfahren"
        /// </summary>
        /// <value>string</value>
        public string Preiserstellungsverfahren
        {
            // Written through InnerXml into preiserstellungsverfahren under gliederung-lg, so the
            // text is parsed as markup.
            get { return msPreiserstellungsverfahren; }
            set { msPreiserstellungsverfahren = value; }
        }

        /// <summary>
        /// Vorbemerkung
        /// </summary>
        public string Vorbemerkung
        {
            // Split into one p element per non-empty line when the svb section is built.
            get { return msVorbemerkung; }
            set { msVorbemerkung = value; }
        }
        
        /// <summary>
        /// Name
        /// </summary>
        public string AdressenName
        {
            get { return msAdressname; }
            set { msAdressname = value; }
        }
        /// <summary>
        /// Strasse
        /// </summary>
        public string AdressenStrasse
        {
            // Used twice in the output: in the company's address and again in the contact person's
            // address.
            get { return msAdressstrasse; }
            set { msAdressstrasse = value; }
        }
        /// <summary>
        /// Postleitzahl
        /// </summary>
        public string AdressenPLZ
        {
            // Written into both plz elements, the company's and the contact person's.
            get { return msAdressplz; }
            set { msAdressplz = value; }
        }
        /// <summary>
        /// Ort
        /// </summary>
        public string AdressenOrt
        {
            // Written into both ort elements, the company's and the contact person's.
            get { return msAdressort; }
            set { msAdressort = value; }
        }
        /// <summary>
        /// Land
        /// </summary>
        /// <remarks>
        /// Bsp: "Österreich"
        /// </remarks>
        public string AdressenLand
        {
            // Written into both land elements, the company's and the contact person's.
            get { return msAdressland; }
            set { msAdressland = value; }
        }
        /// <summary>
        /// WWW
        /// </summary>
        public string AdressenWWW
        {
            // Written as www under both the company's and the contact person's kommunikation.
            get { return msAdresswww; }
            set { msAdresswww = value; }
        }
        /// <summary>
        /// Telefon
        /// </summary>
        /// <remarks>
        /// Bsp: Vorwahl plus Nummer, ohne Leerzeichen.
        /// </remarks>
        public string AdressenTelefon
        {
            // Written as telefon under both kommunikation elements.
            get { return msAdresstelefon; }
            set { msAdresstelefon = value; }
        }
       
        /// <summary>
        /// E-Mail
        /// </summary>
        public string AdressenEmail
        {
            // Written only under the contact person's kommunikation. The company's kommunikation
            // has no email element.
            get { return msAdressemail; }
            set { msAdressemail = value; }
        }
        /// <summary>
        /// Vorname
        /// </summary>
        public string KontaktpersonVorname
        {
            get { return msKontaktpersonVorname; }
            set { msKontaktpersonVorname = value; }
        }
        /// <summary>
        /// Nachname
        /// </summary>
        public string KontaktpersonNachname
        {
            get { return msKontaktpersonNachname; }
            set { msKontaktpersonNachname = value; }
        }

        /// <summary>
        /// Leistungsbereichskennung
        /// </summary>
        public string Kennung
        {
            // Written as lbkennung inside the lb element.
            get { return msKennung; }
            set { msKennung = value; }
        }
        /// <summary>
        /// CODE (Auftragsnummer)
        /// </summary>
        public string Code
        {
            // Written as lvcode inside kenndaten.
            get { return msLvCode; }
            set { msLvCode = value; }
        }
        /// <summary>
        /// Vorhaben (Objektname)
        /// </summary>
        public string Vorhaben
        {
            get { return msVorhaben; }
            set { msVorhaben = value; }
        }
        /// <summary>
        /// Firma
        /// </summary>
        public string Firma
        {
            // Written as the name of both the auftraggeber firma and the herausgeber firma.
            get { return msFirma; }
            set { msFirma = value; }
        }
      
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Bezeichnung
        {
            // Used twice: as lvbezeichnung in kenndaten and as bezeichnung in lb.
            get { return msBezeichnung; }
            set { msBezeichnung = value; }
        }
        /// <summary>
        /// Liefert die Anzahl der Zeilen
        /// </summary>
        public int AnzahlZeilen
        {
            get
            {
                // Caches the base table's row count on the first read while the field is zero, and
                // a value given through the setter wins. Setting 0 makes the next read count the
                // table again. Example: a 120-row table with no setter call returns 120.
                if (miAnzahlZeilen == 0 && mdtBaseRecords != null)
                {
                    miAnzahlZeilen = mdtBaseRecords.Rows.Count;
                }
                return miAnzahlZeilen;
            }
            set { miAnzahlZeilen = value; }
        }

        /// <summary>
        /// Liefert die aktuell zu bearbeitende Zeile
        /// </summary>
        public int AktuelleZeile
        {
            get
            {
                // Updated after each row, so during the last Progress event for a 120-row table it
                // reads 119.
                return miCurrentRow;
            }
        }

        /// <summary>
        /// Liefert den Filename
        /// </summary>
        public string FileName
        {
            get
            {
                // Set in the constructor from the path through Routines.FileName, and written into
                // the dateiname metadata element.
                return msFileName;
            }
        }

        /// <summary>
        /// Erzeugt die ganze Oenorm Datei ab dem Root-Element
        /// </summary>
        public bool CreateOenorm()
        {
            try
            {
                // Only the extension "onlv" produces a document. Any other value throws inside the
                // try, so the exception is shown through the handler and false is returned.
                if (mExtension == "onlv")
                {
                    return CreateOenormONLV();
                }
                else
                {
                    throw (new Exception("Der Export des ONLB Formates wird nicht unterstützt!"));
                }
            }
            catch (Exception e)
            {
                // Anzeige der Fehlermeldung
                mclsExHandler.ShowException(e);
                // Reached for the unsupported extension. CreateOenormONLV catches its own errors
                // and reports failure through its return value instead.
                return false;
            }
        }

        /// <summary>
        /// Erstellt das Dokument des Önorm Standards und legt die Namespaces an
        /// </summary>
        public XmlDocument CreateDocument()
        {
            // An existing document object is reused, but Load below replaces its whole content
            // with the file's.
            if (mclsDoc == null)
            {
                mclsDoc = new XmlDocument();
            }
            
            //Namespace
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(mclsDoc.NameTable);
            nsmgr.AddNamespace("x", cOenormNameSpace);
            
            //Dokumenn anlegen
            mclsWriter.Formatting = Formatting.Indented;
            // The XML declaration and an open root element named after the extension, with the
            // A2063 namespace as its default namespace, are the only things written through the
            // writer.
            mclsWriter.WriteStartDocument();
            mclsWriter.WriteStartElement(mExtension, cOenormNameSpace);
            // Close ends the still-open root element and flushes the file, so the following Load
            // sees a complete, empty root. After this the writer cannot be written to again.
            mclsWriter.Close();
            //Dokument laden
            mclsDoc.Load(mPath);
            // The returned document's DocumentElement is the namespaced root that the
            // document-building methods fill.
            return mclsDoc;
        }

        /// <summary>
        /// Schreibt die reinen Daten in das Document-Element
        /// </summary>
        /// <remarks>
        /// Verwendet die bei der Constructor-Initialization angelegt DataTable
        /// </remarks>
        public bool WriteTable(XmlElement parent)
        {
            // Both guards return false without reporting anything: there is no document before
            // CreateDocument, and no table when the one-argument constructor was used.
            if (mclsDoc == null) return false;
            if (mdtBaseRecords == null) return false;
            return WriteTable(parent, mdtBaseRecords);
        }

        /// <summary>
        /// Schreibt die reinen Daten in das Document-Element
        /// </summary>
        /// <remarks>
        /// Verwendet die Parameterübergabe DataTable
        /// </remarks>
        public bool WriteTable(XmlElement parent, DataTable dtRecords)
        {
            try
            {
                // Checked again inside this overload, so callers passing their own table get the
                // same guard.
                if (mclsDoc == null) return false;

                //Nodes anlegen
                XmlElement nodeLg = null;
                // These locals carry the current container from one row to the next: nodeA is the
                // ulg-liste of the latest LG row, nodeC the positionen of the latest ULG row, and
                // nodeTemp the latest grundtextnr. Rows must therefore arrive in tree order.
                XmlElement nodeA = null;
                XmlElement nodeB = null;
                XmlElement nodeC = null;
                XmlElement nodeD = null;
                XmlElement nodeTemp = null;
                XmlElement nodeTemp2 = null;

                DataRow drCurrent;
                // The previous row, null before the first one. A POS row reads it, so the table
                // has to start with an LG or ULG row or the POS branch throws and the catch
                // returns false.
                DataRow drBack = null;

                //1. Durchlaufen der DataTable
                for (int i = 0; i < dtRecords.Rows.Count; i++)
                {
                    drCurrent = dtRecords.Rows[i];
                    //Check Kennung
                    switch (drCurrent["Kennung"].ToString())
                    {
                        // An LG row starts a new lg directly under parent and resets nodeA to its
                        // empty ulg-liste, which the following ULG rows fill.
                        case "LG":
                            nodeLg = CreateBlankElement("lg");
                            nodeLg.SetAttribute("nr", drCurrent["Leistungsgruppe"].ToString());
                            parent.AppendChild(nodeLg);

                            // node lg-eigenschaften ----------------
                            nodeA = CreateBlankElement("lg-eigenschaften");
                            nodeLg.AppendChild(nodeA);

                            nodeB = CreateBlankElement("ueberschrift");
                            nodeB.InnerText = drCurrent["Ueberschrift"].ToString();
                            nodeA.AppendChild(nodeB);

                            nodeB = CreateBlankElement("vorbemerkung");
                            nodeA.AppendChild(nodeB);

                            // Splitting on the characters of Environment.NewLine separates CR and
                            // LF individually. Where the newline is CR LF, "A\r\nB" gives "A", ""
                            // and "B", the empty check drops the gap, and two p elements result.
                            // Here whitespace-only lines are kept, unlike the position texts,
                            // which test the trimmed line.
                            string[] tokensLg = DataHandler.CString(drCurrent["Vorbemerkung"]).Split(System.Environment.NewLine.ToCharArray());
                            for (int j = 0; j < tokensLg.Length; j++)
                            {
                                if (tokensLg[j] != "")
                                {
                                    // Absätze
                                    nodeC = CreateBlankElement("p");
                                    nodeC.InnerText = tokensLg[j];
                                    nodeB.AppendChild(nodeC);
                                }
                            }
                            // node ulgliste -------------------------
                            nodeA = CreateBlankElement("ulg-liste");
                            nodeLg.AppendChild(nodeA);
                            break;

                        // A ULG row appends to nodeA, the ulg-liste of the latest LG row. A ULG
                        // before any LG leaves nodeA null, and the append throws into the catch.
                        case "ULG":
                            // node ULG current

                            nodeB = CreateBlankElement("ulg");
                            nodeB.SetAttribute("nr", drCurrent["Unterleistungsgruppe"].ToString());
                            nodeA.AppendChild(nodeB);

                            // ulg eigenschaften
                            nodeC = CreateBlankElement("ulg-eigenschaften");
                            nodeB.AppendChild(nodeC);
                            // ueberschrift
                            nodeD = CreateBlankElement("ueberschrift");

                            string ulgKurztext = drCurrent["Ueberschrift"].ToString();
                            // An empty Ueberschrift falls back to Kurztext, so the ueberschrift
                            // element carries one of the two texts.
                            if (ulgKurztext == "")
                            {
                                ulgKurztext = drCurrent["Kurztext"].ToString();
                            }

                            nodeD.InnerText = ulgKurztext;
                            nodeC.AppendChild(nodeD);
                            // herkunftskennzeichen
                            nodeD = CreateBlankElement("herkunftskennzeichen");
                            // InnerXml parses the column text as markup, so plain text and
                            // well-formed fragments pass. A reserved character such as a lone '&'
                            // raises an XmlException, which the catch reports and turns into false
                            // for the whole table.
                            nodeD.InnerXml = drCurrent["Herkunftskennzeichen"].ToString();
                            nodeC.AppendChild(nodeD);

                            // positionen
                            nodeC = CreateBlankElement("positionen");
                            // nodeC now holds this positionen element and stays the target of
                            // AddFirstPosition until the next ULG row.
                            nodeB.AppendChild(nodeC);
                            break;

                        case "POS":
                            // mit if - Verzweigungen bestimmen, ob ich eine folgeposition
                            // anhängen muss, oder eine grundtextnr. anlege.
                            // ------------------------------------------------------------------------
                            // FALL ERSTE POSITON
                            // wenn die vorhergehende Zeile ein ULG-Record ist, dann habe ich eine erste
                            // position = grundtextnr
                            // die Position muss dann mit 01 beginnen
                            if (drBack["Kennung"].ToString() == "ULG")
                            {
                                // The first POS after a ULG row always starts a grundtextnr inside
                                // nodeC, and nodeTemp keeps it for the rows that follow.
                                nodeTemp = AddFirstPosition(drCurrent, nodeC);
                                // Kennung is "POS" in this case, so the length test passes and the
                                // same row also becomes that grundtextnr's first folgeposition.
                                if (drCurrent["Kennung"].ToString().Length > 2)
                                {
                                    AddFolgePosition(drCurrent, nodeTemp);
                                }
                            }
                            else
                            {
                                // A later POS row starts a new grundtextnr when the
                                // Unterleistungsgruppe changes or the first two Positionsnummer
                                // characters differ from the previous row; otherwise it becomes
                                // another folgeposition of nodeTemp. Example: after a ULG, rows
                                // 011, 012, 021 give grundtextnr 01 with ftnr 1 and 2, then
                                // grundtextnr 02 with ftnr 1. A Positionsnummer shorter than two
                                // characters throws in Substring and ends the table with false.
                                if (drCurrent["Unterleistungsgruppe"].ToString() != drBack["Unterleistungsgruppe"].ToString()
                                    || drCurrent["Positionsnummer"].ToString().Substring(0, 2) != drBack["Positionsnummer"].ToString().Substring(0, 2))
                                {
                                    //wenn ich schon eine erste POS pro GLKZ bzw. pro ULG geschrieben habe
                                    nodeTemp2 = AddFirstPosition(drCurrent, nodeC);
                                    // nodeTemp moves to the new grundtextnr, so following rows
                                    // with the same prefix attach to it.
                                    nodeTemp = nodeTemp2;
                                    if (drCurrent["Kennung"].ToString().Length > 2)
                                    {
                                        AddFolgePosition(drCurrent, nodeTemp2);
                                    }


                                }
                                else
                                {
                                    // AddFolgePosition reports its own failures and its bool
                                    // result is not used, so the loop goes on with the next row.
                                    AddFolgePosition(drCurrent, nodeTemp);
                                }

                            }
                            // ----------------------------- Ende FALL ERSTE POSTION ---------



                            break;

                    }

                    // drBack and the progress index are updated for every row, including rows
                    // whose Kennung matches no case and add nothing.
                    drBack = drCurrent;
                    miCurrentRow = i;
                    OnProgress();
                }

                // True means every row was visited without an exception reaching the catch below.
                // Failures reported inside AddFirstPosition or AddFolgePosition do not change it.
                return true;
            }
            catch (Exception e)
            {
                // Anzeige der Fehlermeldung
                mclsExHandler.ShowException(e);
                // Rows already appended stay in the document, and CreateOenormONLV still saves it.
                return false;
            }
        }

        /// <summary>
        /// Erstellt einen erste Position im XML-File
        /// </summary>
        private XmlElement AddFirstPosition(DataRow dr, XmlElement parent)
        {
            try
            {
                XmlElement nodeA, nodeB, nodeC, nodeD;
                string sTemp = "";
                //parent sollte positionen sein
                nodeA = CreateBlankElement("grundtextnr");
                // Only the first two characters become the nr: "01" stays "01", and "013" gives
                // "01". A value shorter than two characters throws in Substring, and the method
                // returns null.
                sTemp = dr["Positionsnummer"].ToString();
                if (sTemp.Length == 2)
                {
                    //Oenorm ist 0-9 in der Eindeutigkeit, das Programm 0-99
                    nodeA.SetAttribute("nr", sTemp);
                }
                else
                {
                    nodeA.SetAttribute("nr", sTemp.Substring(0, 2));
                }
                // The grundtextnr is appended to the positionen element passed in before its
                // children are built.
                parent.AppendChild(nodeA);

                // node grundtext -------------------
                nodeB = CreateBlankElement("grundtext");
                nodeA.AppendChild(nodeB);

                // node langtext
                nodeC = CreateBlankElement("langtext");
                nodeB.AppendChild(nodeC);

                // Uses the same CR and LF splitting as the LG remarks, but lines that are only
                // whitespace are skipped too, and '<' and '>' are removed from each line before it
                // is set as text.
                string[] tokensLt = DataHandler.CString(dr["Langtext"]).Split(System.Environment.NewLine.ToCharArray());
                for (int j = 0; j < tokensLt.Length; j++)
                {
                    if (tokensLt[j].Trim() != "")
                    {
                        // Absätze
                        nodeD = CreateBlankElement("p");
                        nodeD.InnerText = tokensLt[j].Replace("<", "").Replace(">", ""); ;
                        nodeC.AppendChild(nodeD);
                    }
                }


                // Returned so WriteTable can hang folgeposition elements on it and keep it in
                // nodeTemp.
                return nodeA;
            }
            catch (Exception e)
            {
                // Anzeige der Fehlermeldung
                mclsExHandler.ShowException(e);
                // A null return makes the following AddFolgePosition call on it fail inside that
                // method's own catch.
                return null;
            }
        }

        /// <summary>
        /// Sucht von einem node aus den letzten ParentNode
        /// </summary>
        /// <param name="node">XMLelement</param>
        /// <param name="ElementName">Name des ParentNodes</param>
        private XmlElement GetLastNode(XmlElement node, string ElementName)
        {
            //wenn es child Nodes gibt
            if (node.ChildNodes.Count > 0)
            {
                // Checks the node's direct children first and returns the first one with the
                // wanted name.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    if (node.ChildNodes[i].Name == ElementName) return (XmlElement)node.ChildNodes[i];
                }
            }
            //wenn der parent der node sein sollte;
            if (node.ParentNode.Name == ElementName) return (XmlElement)node.ParentNode;

            if (node.ParentNode.ChildNodes.Count > 0)
            {
                for (int i = 0; i < node.ParentNode.ChildNodes.Count; i++)
                {
                    if (node.ParentNode.ChildNodes[i].Name == ElementName) return (XmlElement)node.ParentNode.ChildNodes[i];
                }
            }

            return GetLastNode((XmlElement)node.ParentNode, ElementName);
        }


        /// <summary>
        /// sucht einen Node nach dem Namen und bestimmten Attributwert
        /// </summary>
        /// <param name="parent">XmlElement</param>
        /// <param name="sNodeName">NodeName String</param>
        /// <param name="sAttributValue">AttributValue String</param>
        private XmlNode SearchNode(XmlElement parent, string sNodeName, string sAttributValue)
        {
            //wenn es child Nodes gibt
            XmlNode node = null;
            if (parent.ChildNodes.Count > 0)
            {
                for (int i = 0; i < parent.ChildNodes.Count; i++)
                {
                    // A match needs the element name and any one of its attributes equal to the
                    // given value, whatever that attribute is called.
                    if (parent.ChildNodes[i].Name == sNodeName && parent.ChildNodes[i].Attributes.Count > 0)
                    {
                        for (int j = 0; j < parent.ChildNodes[i].Attributes.Count; j++)
                        {
                            if (parent.ChildNodes[i].Attributes[j].Value == sAttributValue) return parent.ChildNodes[i];
                        }
                    }
                    if (parent.ChildNodes[i].HasChildNodes)
                    {
                        return SearchNode((XmlElement)parent.ChildNodes[i], sNodeName, sAttributValue);
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// Appends one folgeposition to a grundtextnr element, with pos-eigenschaften built from
        /// the row: keyword from Kurztext, paragraphs from Langtext, herkunftskennzeichen, unit,
        /// position type, leistungsteil and quantity. The ftnr is the third Positionsnummer
        /// character for three-character numbers and the second otherwise, so "013" gives "3" and
        /// "01" gives "1". Failures are shown through the handler and returned as false.
        /// </summary>
        private bool AddFolgePosition(DataRow dr, XmlElement parent)
        {
            try
            {
                XmlElement nodeA, nodeB, nodeC, nodeD;
                string sTemp = "";
                //parent sollte positionen sein
                nodeA = CreateBlankElement("folgeposition");
                sTemp = dr["Positionsnummer"].ToString();
                // A number shorter than two characters throws in Substring(1, 1), so the row is
                // reported and gets no folgeposition.
                if (sTemp.Length == 3)
                {
                    nodeA.SetAttribute("ftnr", sTemp.Substring(2, 1));
                }
                else
                {
                    //2. Segmentstelle der Folgetextnummer
                    nodeA.SetAttribute("ftnr", sTemp.Substring(1, 1));
                }
                // Mengenfindungsverfahren
                // VORDEFINIERT auf OHNE Massfeld
                nodeA.SetAttribute("mfv", "");
                // Appended before its children are built. A null parent throws here, before
                // anything is added.
                parent.AppendChild(nodeA);
                // node pos-eigenschaften -------------------
                nodeB = CreateBlankElement("pos-eigenschaften");
                nodeA.AppendChild(nodeB);

                //stichwort
                nodeC = CreateBlankElement("stichwort");
                nodeC.InnerText = dr["Kurztext"].ToString();
                nodeB.AppendChild(nodeC);

                //node langtext
                nodeC = CreateBlankElement("langtext");
                nodeB.AppendChild(nodeC);

                // Langtext is split and filtered as in AddFirstPosition, but '<' and '>' are kept,
                // and InnerText escapes them on save.
                string[] tokensLt = DataHandler.CString(dr["Langtext"]).Split(System.Environment.NewLine.ToCharArray());
                for (int j = 0; j < tokensLt.Length; j++)
                {
                    if (tokensLt[j].Trim() != "")
                    {
                        nodeD = CreateBlankElement("p");
                        nodeD.InnerText = tokensLt[j];
                        nodeC.AppendChild(nodeD);

                    }
                }

                //herkunftskennzeichen
                nodeC = CreateBlankElement("herkunftskennzeichen");
                // Parsed as markup through InnerXml, as the same column is on ULG rows. A value
                // that is not well-formed throws, and the folgeposition stays in the tree with
                // only the children added so far.
                nodeC.InnerXml = dr["Herkunftskennzeichen"].ToString();
                nodeB.AppendChild(nodeC);

                //einheit
                nodeC = CreateBlankElement("einheit");
                nodeC.InnerText = dr["Einheit"].ToString();
                nodeB.AppendChild(nodeC);

                //pzzv
                nodeC = CreateBlankElement("pzzv");
                nodeB.AppendChild(nodeC);

                // An empty Positionstyp gives normalposition; any other value gives
                // eventualposition.
                if (dr["Positionstyp"].ToString() == "")
                {
                    // Standard
                    nodeD = CreateBlankElement("normalposition");
                    nodeC.AppendChild(nodeD);
                }
                else
                {
                    // Alternativ
                    nodeD = CreateBlankElement("eventualposition");
                    nodeC.AppendChild(nodeD);
                }


                //leistungsteil
                nodeC = CreateBlankElement("leistungsteil");
                // Leistungsteil is also set through InnerXml and parsed as markup.
                nodeC.InnerXml = dr["Leistungsteil"].ToString();
                nodeB.AppendChild(nodeC);


                //lvmenge
                nodeC = CreateBlankElement("lvmenge");
                // Menge is passed as text to DataHandler.FormatValue with the pattern "0.00", and
                // the result is parsed as markup.
                nodeC.InnerXml = DataHandler.FormatValue(dr["Menge"].ToString(), "0.00");
                nodeB.AppendChild(nodeC);


                //nichtangeboten
                nodeC = CreateBlankElement("nichtangeboten");
                // nichtangeboten is always written empty.
                nodeB.AppendChild(nodeC);

                return true;
            }
            catch (Exception e)
            {
                // Anzeige der Fehlermeldung
                mclsExHandler.ShowException(e);
                return false;
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Erzeugt eine Oenorm Datei, in der die Daten als Leistungsverzeichnis übergeben werden
        /// </summary>
        private bool CreateOenormONLV()
        {
            // Stays false unless WriteTable succeeds. The document is saved even when WriteTable
            // returns false, but an exception before Save leaves the file as CreateDocument wrote
            // it.
            bool result = false;
            try
            {
                // Deklaration der reservierten Node Liste je nach Format
                XmlElement nodeMetadaten = null;
                XmlElement nodeLgChild = null;
                XmlElement nodeTemp = null;
                XmlElement nodeTemp2 = null;
                XmlElement nodeTemp33 = null;
                XmlElement nodeTemp4 = null;
                XmlElement nodeTemp5 = null;
                XmlElement nodeTemp6 = null;
                XmlNode node;

                //1.Dokument erzeugen 
                CreateDocument();

                //2.Node Document
                XmlElement root = mclsDoc.DocumentElement;


                //2.1. metadaten -------------------------------------------------------
                nodeMetadaten = CreateBlankElement("metadaten");
                // Child order in the saved file follows append order: metadaten, grafiktabelle,
                // leistungsteiltabelle, zugelassenenachlaesse, then entwurfs-lv.
                root.AppendChild(nodeMetadaten);
                //2.1.1 erstelltam
                DateTime dtDate = System.DateTime.Now;
                node = CreateBlankNode("erstelltam");
                // Taken from the local clock with the format shown; versionsdatum further down
                // uses only the date part.
                node.InnerXml = dtDate.ToString("yyyy-MM-ddTHH:mm:ssZ");
                nodeMetadaten.AppendChild(node);

                //2.1.2 dateiname
                node = CreateBlankNode("dateiname");
                node.InnerText = FileName;
                nodeMetadaten.AppendChild(node);

                //2.1.3 programmsystem
                node = CreateBlankNode("programmsystem");
                node.InnerXml = "Bauprogramm (www.bauprogramm.example)";
                nodeMetadaten.AppendChild(node);

                //2.1.4 programmversion
                node = CreateBlankNode("programmversion");
                node.InnerXml = msProgrammversion;
                nodeMetadaten.AppendChild(node);


                //2.2 grafiktabelle
                node = CreateBlankNode("grafiktabelle");
                // An empty InnerXml leaves the element without content.
                node.InnerXml = "";
                root.AppendChild(node);

                //2.3 leistungsteiltabelle -----------------------------------
                nodeMetadaten = CreateBlankElement("leistungsteiltabelle");
                root.AppendChild(nodeMetadaten);

                //erstes leistungsteil std
                nodeLgChild = CreateBlankElement("leistungsteil");
                // A single leistungsteil with nr 1 and two empty price-share definitions is always
                // written.
                nodeLgChild.SetAttribute("nr", "1");
                nodeMetadaten.AppendChild(nodeLgChild);

                //preisanteil1
                nodeTemp = CreateBlankElement("definition-preisanteil1");
                nodeLgChild.AppendChild(nodeTemp);
                //festpreise
                nodeTemp2 = CreateBlankElement("festpreise");
                nodeTemp2.InnerXml = ""; ;
                nodeTemp.AppendChild(nodeTemp2);

                //preisanteil2
                nodeTemp = CreateBlankElement("definition-preisanteil2");
                nodeLgChild.AppendChild(nodeTemp);
                //festpreise
                nodeTemp2 = CreateBlankElement("festpreise");
                nodeTemp2.InnerXml = "";
                nodeTemp.AppendChild(nodeTemp2);

                //2.4 zugelassenenachlaesse
                nodeMetadaten = CreateBlankElement("zugelassenenachlaesse");
                root.AppendChild(nodeMetadaten);

                //aufsummen
                nodeTemp = CreateBlankElement("aufsummen");
                // aufsummen and hierarchiestufen are siblings, and the four auf... elements go
                // into hierarchiestufen.
                nodeMetadaten.AppendChild(nodeTemp);
                //hierarchiestufen
                nodeTemp2 = CreateBlankElement("hierarchiestufen");
                nodeMetadaten.AppendChild(nodeTemp2);
                //auflvsumme
                nodeTemp33 = CreateBlankElement("auflvsumme");
                nodeTemp2.AppendChild(nodeTemp33);
                //aufhgsummen
                nodeTemp33 = CreateBlankElement("aufhgsummen");
                nodeTemp2.AppendChild(nodeTemp33);
                //aufogsummen
                nodeTemp33 = CreateBlankElement("aufogsummen");
                nodeTemp2.AppendChild(nodeTemp33);
                //auflgsummen
                nodeTemp33 = CreateBlankElement("auflgsummen");
                nodeTemp2.AppendChild(nodeTemp33);


                //2.5 entwurfs-lv (das eigentliche einzelne LV (auch ONLB)
                // Konstrukt Entwurfs-LV
                nodeMetadaten = CreateBlankElement("entwurfs-lv");
                // entwurfs-lv holds kenndaten and gliederung-lg; gliederung-lg in turn receives
                // lb, svb and finally lg-liste with the table data.
                root.AppendChild(nodeMetadaten);
                // 2.5.1 kenndaten ...............................
                nodeTemp = CreateBlankElement("kenndaten");
                nodeMetadaten.AppendChild(nodeTemp);
                //lvcode
                nodeTemp2 = CreateBlankElement("lvcode");
                nodeTemp2.InnerText = msLvCode;
                nodeTemp.AppendChild(nodeTemp2);
                //vorhaben
                nodeTemp2 = CreateBlankElement("vorhaben");
                nodeTemp2.InnerText = msVorhaben;
                nodeTemp.AppendChild(nodeTemp2);
                //lvbezeichnung
                nodeTemp2 = CreateBlankElement("lvbezeichnung");
                nodeTemp2.InnerText = msBezeichnung;
                nodeTemp.AppendChild(nodeTemp2);
                //auftraggeber
                nodeTemp2 = CreateBlankElement("auftraggeber");
                nodeTemp.AppendChild(nodeTemp2);
                //firma
                nodeTemp33 = CreateBlankElement("firma");
                nodeTemp2.AppendChild(nodeTemp33);
                //name
                nodeTemp4 = CreateBlankElement("name");
                // msFirma names the auftraggeber here and the herausgeber below.
                nodeTemp4.InnerText = msFirma;
                nodeTemp33.AppendChild(nodeTemp4);
                //preisanteilmodell
                nodeTemp2 = CreateBlankElement("preisanteilmodell");
                nodeTemp.AppendChild(nodeTemp2);
                //preisanteile
                nodeTemp33 = CreateBlankElement("preisanteile");
                nodeTemp2.AppendChild(nodeTemp33);
                //wkz
                nodeTemp2 = CreateBlankElement("wkz");
                // The currency code is fixed.
                nodeTemp2.InnerXml = "EUR";
                nodeTemp.AppendChild(nodeTemp2);

                // 2.5.2 gliederung-lg ---------------------

                nodeTemp = CreateBlankElement("gliederung-lg");
                nodeMetadaten.AppendChild(nodeTemp);
                //erfassungsverfahren
                nodeTemp2 = CreateBlankElement("preiserstellungsverfahren");
                // Set through InnerXml, so the Preiserstellungsverfahren text is parsed as markup.
                nodeTemp2.InnerXml = msPreiserstellungsverfahren;
                nodeTemp.AppendChild(nodeTemp2);
                //lb
                nodeTemp2 = CreateBlankElement("lb");
                nodeTemp.AppendChild(nodeTemp2);
                //bezeichnung
                nodeTemp33 = CreateBlankElement("bezeichnung");
                nodeTemp33.InnerText = msBezeichnung;
                nodeTemp2.AppendChild(nodeTemp33);
                //herausgeber
                nodeTemp33 = CreateBlankElement("herausgeber");
                nodeTemp2.AppendChild(nodeTemp33);
                //firma
                nodeTemp4 = CreateBlankElement("firma");
                nodeTemp33.AppendChild(nodeTemp4);
                //name
                nodeTemp5 = CreateBlankElement("name");
                nodeTemp5.InnerText = msFirma;
                nodeTemp4.AppendChild(nodeTemp5);
                //kommunikation
                nodeTemp5 = CreateBlankElement("kommunikation");
                nodeTemp4.AppendChild(nodeTemp5);
                //adresse Firma
                nodeTemp6 = CreateBlankElement("adresse");
                nodeTemp5.AppendChild(nodeTemp6);
                //strasse
                nodeTemp33 = CreateBlankElement("strasse");
                nodeTemp33.InnerText = AdressenStrasse;
                nodeTemp6.AppendChild(nodeTemp33);
                //ort
                nodeTemp33 = CreateBlankElement("ort");
                nodeTemp33.InnerText = AdressenOrt;
                nodeTemp6.AppendChild(nodeTemp33);
                //plz
                nodeTemp33 = CreateBlankElement("plz");
                nodeTemp33.InnerText = AdressenPLZ;
                nodeTemp6.AppendChild(nodeTemp33);
                //land
                nodeTemp33 = CreateBlankElement("land");
                nodeTemp33.InnerText = AdressenLand;
                nodeTemp6.AppendChild(nodeTemp33);
                //telefon
                nodeTemp6 = CreateBlankElement("telefon");
                nodeTemp6.InnerText = AdressenTelefon;
                nodeTemp5.AppendChild(nodeTemp6);
                //www
                nodeTemp6 = CreateBlankElement("www");
                nodeTemp6.InnerText = AdressenWWW;
                nodeTemp5.AppendChild(nodeTemp6);
                //Kontaktperson
                nodeTemp5 = CreateBlankElement("kontaktperson");
                nodeTemp4.AppendChild(nodeTemp5);
                //nachname
                nodeTemp6 = CreateBlankElement("nachname");
                nodeTemp6.InnerText = KontaktpersonNachname;
                nodeTemp5.AppendChild(nodeTemp6);
                //vorname
                nodeTemp6 = CreateBlankElement("vorname");
                nodeTemp6.InnerText = KontaktpersonVorname;
                nodeTemp5.AppendChild(nodeTemp6);
                //kommunikation
                nodeTemp6 = CreateBlankElement("kommunikation");
                // The contact person's kommunikation repeats the company's address, phone and www
                // values and adds the e-mail.
                nodeTemp5.AppendChild(nodeTemp6);
                //adresse Kontaktperson
                nodeTemp33 = CreateBlankElement("adresse");
                nodeTemp6.AppendChild(nodeTemp33);
                //strasse
                nodeTemp4 = CreateBlankElement("strasse");
                nodeTemp4.InnerText = AdressenStrasse;
                nodeTemp33.AppendChild(nodeTemp4);
                //ort
                nodeTemp4 = CreateBlankElement("ort");
                nodeTemp4.InnerText = AdressenOrt;
                nodeTemp33.AppendChild(nodeTemp4);
                //plz
                nodeTemp4 = CreateBlankElement("plz");
                nodeTemp4.InnerText = AdressenPLZ;
                nodeTemp33.AppendChild(nodeTemp4);
                //land
                nodeTemp4 = CreateBlankElement("land");
                nodeTemp4.InnerText = AdressenLand;
                nodeTemp33.AppendChild(nodeTemp4);
                //telefon
                nodeTemp33 = CreateBlankElement("telefon");
                nodeTemp33.InnerText = AdressenTelefon;
                nodeTemp6.AppendChild(nodeTemp33);
               //email
                nodeTemp33 = CreateBlankElement("email");
                nodeTemp33.InnerText = AdressenEmail;
                nodeTemp6.AppendChild(nodeTemp33);

                //www
                nodeTemp33 = CreateBlankElement("www");
                nodeTemp33.InnerText = AdressenWWW;
                nodeTemp6.AppendChild(nodeTemp33);
                
                //lbkennung
                nodeTemp33 = CreateBlankElement("lbkennung");
                nodeTemp33.InnerText = msKennung;
                nodeTemp2.AppendChild(nodeTemp33);
                //versionsnummer
                nodeTemp33 = CreateBlankElement("versionsnummer");
                nodeTemp33.InnerXml = msNormVersion;
                nodeTemp2.AppendChild(nodeTemp33);
                //versionsdatum
                nodeTemp33 = CreateBlankElement("versionsdatum");
                // versionsdatum is always the day of the export.
                nodeTemp33.InnerXml = System.DateTime.Now.ToString("yyyy-MM-dd");
                nodeTemp2.AppendChild(nodeTemp33);
                //status
                nodeTemp33 = CreateBlankElement("status");
                // The status text is fixed.
                nodeTemp33.InnerXml = "freigegeben";
                nodeTemp2.AppendChild(nodeTemp33);
                //downloadurl
                nodeTemp33 = CreateBlankElement("downloadurl");
                nodeTemp33.InnerText = msDownloadUrl;
                nodeTemp2.AppendChild(nodeTemp33);
                //svb
                nodeTemp2 = CreateBlankElement("svb");
                nodeTemp.AppendChild(nodeTemp2);
                //vorbemerkung
                nodeTemp33 = CreateBlankElement("vorbemerkung");
                nodeTemp2.AppendChild(nodeTemp33);

                // Vorbemerkung is split like the LG remarks, on each CR or LF character, dropping
                // empty pieces but keeping whitespace-only lines. An empty Vorbemerkung leaves an
                // empty vorbemerkung element.
                string[] tokensLi = msVorbemerkung.Split(System.Environment.NewLine.ToCharArray());
                for (int i = 0; i < tokensLi.Length; i++)
                {
                    if (tokensLi[i] != "")
                    {
                        nodeTemp4 = CreateBlankElement("p");
                        nodeTemp4.InnerText = tokensLi[i];
                        nodeTemp33.AppendChild(nodeTemp4);

                    }
                }


                // 2.5.3.5 liste leistungsgruppen ------------------------------------------------
                nodeTemp2 = CreateBlankElement("lg-liste");
                // lg-liste is the parent handed to WriteTable next, so every LG row becomes one of
                // its lg children, and the save that follows writes the complete tree.
                nodeTemp.AppendChild(nodeTemp2);

                // Einlesen der Daten in Datei schreiben
                result = WriteTable(nodeTemp2);

                //normate struktur
                mclsDoc.Save(mPath);

            }
            catch (Exception e)
            {
                // Anzeige der Fehlermeldung
                mclsExHandler.ShowException(e);
            }
            // Errors in the header steps are shown by the handler and leave result false.
            return result;
        }

        /// <summary>
        /// Erzeugt eine Oenorm Datei, in der die Daten als Leistungsbeschreibung übergeben werden
        /// </summary>
        private bool CreateOenormONLB()
        {
            // Writes only the metadaten block and a grafiktabelle, with the same metadata values
            // as CreateOenormONLV, then saves the file and reports success. It never reads the
            // table.
            bool result = false;
            try
            {
                XmlElement nodeMetadaten = null;
                XmlNode node;

                //1.Dokument erzeugen 
                CreateDocument();

                //2.Node Document
                XmlElement root = mclsDoc.DocumentElement;

                //2.1. metadaten -------------------------------------------------------
                nodeMetadaten = CreateBlankElement("metadaten");
                root.AppendChild(nodeMetadaten);
                //2.1.1 erstelltam
                DateTime dtDate = System.DateTime.Now;
                node = CreateBlankNode("erstelltam");
                node.InnerXml = dtDate.ToString("yyyy-MM-ddTHH:mm:ssZ");
                nodeMetadaten.AppendChild(node);

                //2.1.2 dateiname
                node = CreateBlankNode("dateiname");
                node.InnerText = FileName;
                nodeMetadaten.AppendChild(node);

                //2.1.3 programmsystem
                node = CreateBlankNode("programmsystem");
                node.InnerXml = "Bauprogramm (www.bauprogramm.example)";
                nodeMetadaten.AppendChild(node);

                //2.1.4 programmversion
                node = CreateBlankNode("programmversion");
                node.InnerXml = msProgrammversion;
                nodeMetadaten.AppendChild(node);


                //2.2 grafiktabelle
                nodeMetadaten = CreateBlankElement("grafiktabelle");
                root.AppendChild(nodeMetadaten);

                // Letzte Operation das physikalische Dokument speichern
                mclsDoc.Save(mPath);
                // Success here depends only on building and saving the header, not on any table
                // data.
                result = true;
            }
            catch (Exception e)
            {
                // Anzeige der Fehlermeldung
                mclsExHandler.ShowException(e);
            }
            return result;
        }

        /// <summary>
        /// Erzeugt ein leeres XML-Element
        /// </summary>
        private XmlNode CreateBlankNode(string sName)
        {
            // Creates an element in the A2063 namespace. Because the root was written with that
            // namespace as its default, such elements are saved without prefix and without an
            // xmlns attribute of their own.
            return mclsDoc.CreateNode(XmlNodeType.Element, sName, cOenormNameSpace);
        }
        /// <summary>
        /// Same as CreateBlankNode but typed as XmlElement, so attributes can be set. An element
        /// created without the namespace would be saved with an xmlns="" declaration instead.
        /// </summary>
        private XmlElement CreateBlankElement(string sName)
        {
            return mclsDoc.CreateElement(sName, cOenormNameSpace);
        }
        /// <summary>
        /// Löscht die zu erstellende Datei falls sie schon existiert.
        /// </summary>
        private void DeleteFile()
        {
            try
            {
                // A missing file is not an error. A failed delete is handled without a message,
                // and the constructor goes on.
                if (File.Exists(mPath))
                {
                    File.Delete(mPath);
                }

            }
            catch (Exception e)
            {
                // Anzeige der Fehlermeldung
                mclsExHandler.HandleException(e, ExHandler.enuExHandling.WithoutErrorMessage);
            }
        }
        /// <summary>
        /// Called by both constructors, so every later report uses the Fatal level and the dialog
        /// title set here.
        /// </summary>
        private void InitErrorHandler()
        {
            mclsExHandler.ErrorMessagesLevel = ExHandler.enuMessageLevel.Fatal;
            mclsExHandler.DialogTitle = "Önorm A2063 Datenaustausch";
        }
        #endregion

        #region Events
        /// <summary>
        /// Copies the delegate before the null check, so a handler removed in between cannot cause
        /// a call on null. It then calls Application.DoEvents so a Windows Forms UI can repaint and
        /// handle input during the row loop, which means UI events can run while WriteTable is
        /// still busy.
        /// </summary>
        void OnProgress()
        {
            System.EventHandler enumHandler = Progress;
            if (enumHandler != null) enumHandler(this, EventArgs.Empty);
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

    }
}
