/*
 * Loads an Önorm A2063 exchange document through the SDXML wrapper, either from a file path or
 * from an already parsed XmlDocument, and exposes its header data as properties that are read once
 * and then cached. The load sets the lowercase extension, and that value decides LV handling
 * (exactly onlv) or LB handling (anything else). This choice steers which header elements
 * GetKennung reads and which column layout Records fills. Records walks the group hierarchy from
 * the highest level present down to positions and Folgepositionen, writes one DataRow per node and
 * raises Progress as it goes. ValidateFileAgainstSchema reads a file given by path, independent of
 * the loaded document, and collects schema errors into ValidationMessage.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using ZallaFen.XML;

namespace ZallaFen.Oenorm
{
    #region Helper-Classes
    /// <summary>
    /// Reads one Önorm A2063 document at a time: an instance holds the loaded SDXML wrapper, the
    /// per-property caches, the cached record table and a progress counter shared by validation and
    /// record building.
    /// </summary>
    public class Oenorm_A2063_Reader
    {

        /// <summary>
        /// Selects the value GetKennung returns. For LV documents each member maps to its own child
        /// of kenndaten. For LB documents firma and bezeichnung are read from lbkenndaten, waehrung
        /// is fixed to EUR, and code and vorhaben come back empty.
        /// </summary>
        public enum enuKenndaten
        {
            code = 1,
            vorhaben = 2,
            bezeichnung = 3,
            firma = 4,
            waehrung = 5,
        }

        #endregion

        #region Events and Delegates
        /// <summary>
        /// Raised by OnProgress while Records builds rows; a handler can read AktuelleZeile for the
        /// running row counter and compare it with AnzahlZeilen.
        /// </summary>
        public event EventHandler Progress;
        #endregion

        #region Private-Fields
        /// <summary>
        /// Every element search by name in this class goes through this wrapper, so it must be set
        /// by LoadDocument or LoadDocumentFromString before a header property or Records is used.
        /// </summary>
        private SDXML mclsXmlDoc;
        private string mPath = "";
        /// <summary>
        /// Compared with onlv throughout; any other value, including the initial empty string,
        /// selects LB handling.
        /// </summary>
        private string mExtension = "";
        private ExHandler mclsExHandler = new ExHandler();
        /// <summary>
        /// mbCanLoadDocument is true only after a load ran without an exception;
        /// mbValidationCompleted becomes true only after ValidateFileAgainstSchema has read its
        /// file to the end.
        /// </summary>
        private bool mbCanLoadDocument, mbValidationCompleted;
        /// <summary>
        /// Shared by two tasks: while validating it holds the reader's line number, which the
        /// validation handler prints, and while Records runs it holds the running row counter that
        /// AktuelleZeile exposes.
        /// </summary>
        private int iCurrentProgress;
        /// <summary>
        /// Cached result of AnzahlZeilen; zero means not yet computed, so a document whose sum is
        /// zero is counted again on every read.
        /// </summary>
        private int iZeilen;
        /// <summary>
        /// Result of SDXML.CheckXMLFile stored at load time; the Elements and Attributes entries
        /// feed AnzahlXmlElemente and AnzahlXmlAttribute.
        /// </summary>
        private ParamString psMetaValues = new ParamString("");
        /// <summary>
        /// msPreisbasis and msVorbemerkung stay null until first read and then hold the found text
        /// or an empty string; msValidationMessage gathers one entry per reported schema error.
        /// </summary>
        private string msPreisbasis,
                       msVorbemerkung,
                       msValidationMessage = "";
        /// <summary>
        /// DateTime.MinValue marks a date that has not been read yet, so these dates are looked up
        /// again on every read while the stored value is still MinValue.
        /// </summary>
        private DateTime mdErstelltAm = DateTime.MinValue;
        private DateTime mdVersionsdatum = DateTime.MinValue;
        /// <summary>
        /// Filled on the first Records call and returned unchanged afterwards, so the LV or LB
        /// layout is fixed by mExtension as it was at that first call.
        /// </summary>
        private DataTable mdtRecords;
        /// <summary>
        /// Document handed to the XmlDocument constructor; SDXML wraps it, and its name table is
        /// the fallback for the XmlNamespaceManager property.
        /// </summary>
        private XmlDocument mXmlDoc;
        /// <summary>
        /// Lazily cached element lists; a null field means the query has not run yet or returned
        /// null.
        /// </summary>
        private XmlNodeList mXmlObergruppen, mXmlHatObergruppen,
                            mXmlHauptgruppen, mXmlHatHauptgruppen,
                            mXmlLeistungsgruppen,
                            mXmlVarianten;
        /// <summary>
        /// Header strings cached on first read; null means not read yet, and an empty string found
        /// in the document is cached like any other value.
        /// </summary>
        private string msVersionsnummer, 
                       msVersionsstatus,
                       msProjektname, 
                       msVorhaben, 
                       msBezeichnung, 
                       msFirma,
                       msOrginalname;
        /// <summary>
        /// Namespace passed to every NodeList query; both load methods replace this default with
        /// the namespace SDXML reports for the loaded document.
        /// </summary>
        private string cOenormNameSpace = @"http://www.oenorm.at/schema/A2063/2009-06-01";
        private XmlNamespaceManager nXmlNamespaceManager;
        #endregion

        #region Constructors
        /// <summary>
        /// The error handler is set up first, so that a load failure is reported with this class's
        /// dialog title and message level; CanLoadDocument then tells whether the load succeeded.
        /// </summary>
        public Oenorm_A2063_Reader(string sPath)
        {
            mPath = sPath;
            InitErrorHandler();
            this.LoadDocument();
        }
        /// <summary>
        /// No path is known here, so the LV or LB decision comes from the original file name stored
        /// in the document's metadata.
        /// </summary>
        public Oenorm_A2063_Reader(XmlDocument xmlDoc)
        {
        	mXmlDoc = xmlDoc;
        	InitErrorHandler();
        	this.LoadDocumentFromString();
        }
        /// <summary>
        /// Standard constructor, used for validation and OpenFileDialog
        /// </summary>
        public Oenorm_A2063_Reader()
        {
            InitErrorHandler();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The default constructor leaves this false until OpenDocument has loaded a file without
        /// an exception.
        /// </summary>
        public bool CanLoadDocument
        {
            get { return mbCanLoadDocument; }
        }

        /// <summary>
        /// False when nothing has been loaded; otherwise the SDXML wrapper's own check decides.
        /// </summary>
        public bool IsXmlDocument
        {
            get 
            {
                if (mclsXmlDoc == null)
                    return false;

                return mclsXmlDoc.IsXmlDocument;
            }
        }

        public string FileName
        {
            get { return mPath; }
        }

        /// <summary>
        /// Reads versionsnummer from the first lbkennung element; a document without lbkennung
        /// yields an empty string, which is then cached.
        /// </summary>
        public string Versionsnummer
        {
            get 
            {
                if (msVersionsnummer == null)
                    msVersionsnummer = GetLBKennung("versionsnummer");
                return msVersionsnummer; 
            }
        }

        /// <summary>
        /// Converted with DataHandler.CDate from the versionsdatum text under lbkennung; while the
        /// converted value equals DateTime.MinValue the lookup runs again on each read.
        /// </summary>
        public DateTime Versionsdatum
        {
            get 
            {
                if (mdVersionsdatum == DateTime.MinValue)
                    mdVersionsdatum = DataHandler.CDate(this.GetLBKennung("versionsdatum"));
                return mdVersionsdatum; 
            }
        }

        public string Versionsstatus
        {
            get 
            {
                if (msVersionsstatus == null)
                    msVersionsstatus = this.GetLBKennung("status");
                return msVersionsstatus; 
            }
        }

        public SDXML XDocument
        {
            get { return mclsXmlDoc; }
        }

        /// <summary>
        /// Reads the same vorhaben value as Vorhaben but caches it in its own field; for LB
        /// documents GetKennung returns an empty string for vorhaben, so both are empty there.
        /// </summary>
        public string Projektname
        {
            get 
            {
                if (msProjektname == null)
                    msProjektname = this.GetKennung(enuKenndaten.vorhaben);
                return msProjektname; 
            }
        }

        /// <summary>
        /// Taken from the first name element below kenndaten (LV) or lbkenndaten (LB); the search
        /// is depth first, so the first name anywhere in that subtree wins.
        /// </summary>
        public string Firma
        {
            get 
            {
                if (msFirma == null)
                    msFirma = this.GetKennung(enuKenndaten.firma);
                return msFirma; 
            }
        }

        public string Vorhaben
        {
            get 
            {
                if (msVorhaben == null)
                    msVorhaben = this.GetKennung(enuKenndaten.vorhaben);
                return msVorhaben; 
            }
        }

        /// <summary>
        /// Uses lvbezeichnung for LV documents and bezeichnung for LB documents.
        /// </summary>
        public string Bezeichnung
        {
            get 
            {
                if (msBezeichnung == null)
                    msBezeichnung = this.GetKennung(enuKenndaten.bezeichnung);
                return msBezeichnung; 
            }
        }

        /// <summary>
        /// Empty before validation; afterwards each reported error adds an entry that starts with a
        /// line break, so a non-empty value always begins with Environment.NewLine.
        /// </summary>
        public string ValidationMessage
        {
            get { return msValidationMessage; }
        }

        public bool ValidationCompleted
        {
            get { return mbValidationCompleted; }
        }

        /// <summary>
        /// Count taken from the CheckXMLFile result stored at load time and converted with
        /// DataHandler.CInt; it is not recomputed after load.
        /// </summary>
        public int AnzahlXmlElemente
        {
            get { return DataHandler.CInt(psMetaValues.GetValue("Elements")); }
        }

        public int AnzahlXmlAttribute
        {
            get { return DataHandler.CInt(psMetaValues.GetValue("Attributes")); }
        }

        public DateTime ErstelltAm
        {
            get 
            {
                if (mdErstelltAm == DateTime.MinValue)
                {
                    // A timestamp of the form yyyy-MM-ddTHH:mm:ssZ becomes yyyy-MM-dd HH:mm:ss
                    // before DataHandler.CDate parses it; Replace removes every Z and every T in
                    // the string, not only the separators.
                    string sTemp = GetMetadaten("erstelltam").Replace("Z", "").Replace("T", " ");
                    // With no erstelltam value the current time is used and cached, so later reads
                    // return that same moment and not a fresh one.
                    if (sTemp == "")
                        mdErstelltAm = DateTime.Now;
                    else
                        mdErstelltAm = DataHandler.CDate(sTemp);
                }
                
                return mdErstelltAm; 
            }
        }

        public int AnzahlZeilen
        {
            get
            {
                // Sums the counts of hg-liste, og-liste and lg-liste list elements with the counts
                // of ulg and einheit elements; one lg-liste, four ulg and twenty einheit elements
                // give 25. Only the last two queries sit inside the try block.
                if (iZeilen == 0)
                {
                    int temp = 0;
                    temp += Hauptgruppen.Count;
                    temp += Obergruppen.Count;
                    temp += Leistungsgruppen.Count;
                    try
                    {
                        temp += mclsXmlDoc.NodeList("ulg", cOenormNameSpace).Count;
                        temp += mclsXmlDoc.NodeList("einheit", cOenormNameSpace).Count;
                    }
                    catch (Exception ex)
                    {
                        mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
                    }
                    iZeilen = temp;
                }
                return iZeilen;
            }
        }

        /// <summary>
        /// Shows the shared counter: a line number while validating, the next RowIndex while
        /// Records runs, and zero once validation has finished.
        /// </summary>
        public int AktuelleZeile
        {
            get { return iCurrentProgress; }
        }

        /// <summary>
        /// Original file name from the metadaten element; LoadDocumentFromString derives the LV or
        /// LB extension from it.
        /// </summary>
        public string Orginalname
        {
            get 
            {
                if (msOrginalname == null)
                    msOrginalname = GetMetadaten("dateiname");
                return msOrginalname; 
            }
        }

        /// <summary>
        /// Not cached; each read searches the metadata again, as ProgrammVersion does.
        /// </summary>
        public string ProgrammSystem
        {
            get { return GetMetadaten("programmsystem"); }
        }

        public string ProgrammVersion
        {
            get { return GetMetadaten("programmversion"); }
        }

        private XmlNamespaceManager XmlNamespaceManager
        {
            get
            {
                // Built once on first use, preferring the SDXML name table and falling back to the
                // raw XmlDocument's one, with the document namespace bound to the prefix on.
                if (nXmlNamespaceManager == null)
                {
                    if (mclsXmlDoc != null)
                        nXmlNamespaceManager = new XmlNamespaceManager(mclsXmlDoc.XmlNameTable);
                    else
                        nXmlNamespaceManager = new XmlNamespaceManager(mXmlDoc.NameTable);

                    nXmlNamespaceManager.AddNamespace("on", cOenormNameSpace);
                }
                return nXmlNamespaceManager;
            }
        }

        public bool HatObergruppen
        {
            get
            {
                bool rc = false;
                // The list is kept only when NodeList returns a non-null list; a null result
                // leaves the field null and the query repeats on the next read.
                if (mXmlHatObergruppen == null)
                    mXmlHatObergruppen = mclsXmlDoc.NodeList("gliederung-og", cOenormNameSpace);

                if (mXmlHatObergruppen != null && mXmlHatObergruppen.Count > 0)
                    rc = true;

                return rc;
            }
        }

        /// <summary>
        /// Returns the first attribute of the first child of the Index-th og-liste element. It
        /// returns an empty string when the document has no Obergruppen, too few lists or no
        /// attribute there. GetRecords passes 0 for its starting value.
        /// </summary>
        public string GetObergruppenNummer(int Index)
        {
            string sReturn = "";
            if (HatObergruppen)
            {
                if (mXmlHatObergruppen.Count > 0)
                {
                    XmlNodeList xN = mclsXmlDoc.NodeList("og-liste", cOenormNameSpace);
                    // Retries with the on: prefixed name when the unprefixed query returns no
                    // nodes.
                    if (xN.Count == 0)
                        xN = mclsXmlDoc.NodeList("on:og-liste", cOenormNameSpace);

                    if (xN.Count - 1 >= Index)
                    {
                        if (xN[Index].HasChildNodes)
                        {
                            if (xN[Index].FirstChild.Attributes.Count > 0)
                                sReturn = xN[Index].FirstChild.Attributes[0].Value;
                        }
                    }
                }
            }
            return sReturn;
        }

        public bool HatHauptgruppen
        {
            get
            {
                bool rc = false;
                if (mXmlHatHauptgruppen == null)
                    mXmlHatHauptgruppen = mclsXmlDoc.NodeList("gliederung-hg", cOenormNameSpace);

                if (mXmlHatHauptgruppen != null && mXmlHatHauptgruppen.Count > 0)
                    rc = true;

                return rc;
            }
        }

        /// <summary>
        /// Same lookup as GetObergruppenNummer, applied to hg-liste elements and guarded by
        /// HatHauptgruppen.
        /// </summary>
        public string GetHauptgruppenNummer(int Index)
        {
            string sReturn = "";
            if (HatHauptgruppen)
            {
                if (mXmlHatHauptgruppen.Count > 0)
                {
                    XmlNodeList xN = mclsXmlDoc.NodeList("hg-liste", cOenormNameSpace);
                    if (xN.Count == 0)
                        xN = mclsXmlDoc.NodeList("on:hg-liste", cOenormNameSpace);
                    if (xN.Count - 1 >= Index)
                    {
                        if (xN[Index].HasChildNodes)
                        {
                            if (xN[Index].FirstChild.Attributes.Count > 0)
                                sReturn = xN[Index].FirstChild.Attributes[0].Value;
                        }
                    }
                }
            }
            return sReturn;
        }

        public string Vorbemerkung
        {
            get 
            {
                // Searches the first svb element for a vorbemerkung descendant; a document without
                // svb caches an empty string, so the search is not repeated.
                if (msVorbemerkung == null)
                {
                    string sReturn = "";
                    XmlNodeList xN = mclsXmlDoc.NodeList("svb", cOenormNameSpace);
                    if (xN.Count > 0)
                        sReturn = GetValueFromChildNode(xN[0], "vorbemerkung");

                    msVorbemerkung = sReturn;
                }
                return msVorbemerkung; 
            }
        }

        public string Preisbasis
        {
            get
            {
                if (msPreisbasis == null)
                {
                    string sReturn = "";
                    XmlNodeList xN = mclsXmlDoc.NodeList("preisbasis", cOenormNameSpace);
                    // The preisbasis element matches its own name, so GetValueFromChildNode
                    // returns that element's own text first and searches its descendants only when
                    // that text is empty.
                    if (xN.Count > 0)
                        sReturn = GetValueFromChildNode(xN[0], "preisbasis");

                    msPreisbasis = sReturn;
                }
                return msPreisbasis;
            }
        }

        public XmlNodeList Varianten
        {
            get
            {
                if (mXmlVarianten == null)
                    mXmlVarianten = mclsXmlDoc.NodeList("VANamen", cOenormNameSpace);
                return mXmlVarianten;
            }
        }

        public string[] Variantennamen
        {
            get
            {
                // Joins the non-empty Value of each child of the first VANamen element with
                // semicolons, drops the trailing separator and splits again. Element children have
                // a null Value, so only text-like children count; children A and B give A;B; then
                // A;B, and the result is the array A, B.
                XmlNodeList xN = Varianten;
                // Without a VANamen element the result is a one-element array holding an empty
                // string, not an empty array.
                if (xN.Count == 0)
                    return "".Split(' ');

                string sReturn = "";
                string sTemp = "";

                for (int i = 0; i < xN[0].ChildNodes.Count; i++)
                {
                    sTemp = "";
                    sTemp = xN[0].ChildNodes[i].Value;
                    if ((sTemp != "") && (sTemp != null))
                        sReturn += sTemp + ";";
                }
                sReturn = StringUtilities.Truncate(sReturn, sReturn.Length - 1);
                return sReturn.Split(';');
            }
        }

        public XmlNodeList Hauptgruppen
        {
            get
            {
                // Caches the hg-liste element list; GetRecords walks only the children of its
                // first element.
                if (mXmlHauptgruppen == null)
                    mXmlHauptgruppen = mclsXmlDoc.NodeList("hg-liste", cOenormNameSpace);
                return mXmlHauptgruppen;
            }
        }

        public XmlNodeList Obergruppen
        {
            get
            {
                if(mXmlObergruppen == null)
                    mXmlObergruppen = mclsXmlDoc.NodeList("og-liste", cOenormNameSpace);
                return mXmlObergruppen;
            }
        }

        public XmlNodeList Leistungsgruppen
        {
            get
            {
                if(mXmlLeistungsgruppen == null)
                    mXmlLeistungsgruppen = mclsXmlDoc.NodeList("lg-liste", cOenormNameSpace);
                return mXmlLeistungsgruppen;
            }
        }

        #endregion



        #region Public-Methods

        /// <summary>
        /// Lets the user pick an .onlv or .onlb file and loads it. It returns true once a file name
        /// was chosen, whatever LoadDocument then did, so callers check CanLoadDocument for the
        /// load result. A cancelled dialog leaves FileName empty and returns false.
        /// </summary>
        public bool OpenDocument()
        {
            bool rc = false;
            try
            {
                OpenFileDialog tempDialog = new OpenFileDialog();
                tempDialog.Filter = "Önorm A2063 Datenbestand LV|*.onlv|Önorm A2063 Datenbestand LB|*.onlb";
                tempDialog.Multiselect = false;
                tempDialog.CheckFileExists = true;
                tempDialog.AddExtension = true;
                tempDialog.Title = "Önorm Datei wählen ...";
                tempDialog.ShowDialog();
                if (tempDialog.FileName != "")
                {
                    mPath = tempDialog.FileName;
                    this.LoadDocument();
                    rc = true;
                }
                tempDialog.Dispose();               
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
                mbCanLoadDocument = false;
            }
            return rc;
        }

        public string GetMetadaten(string sKennung)
        {
            string sReturn = "";
            try
            {
                // An XmlNodeList indexer returns null past its end, and GetValueFromChildNode
                // returns an empty string for a null node, so a document without metadaten yields
                // an empty string.
                XmlNodeList xN = mclsXmlDoc.NodeList("metadaten", cOenormNameSpace);
                if (xN != null)
                    sReturn = this.GetValueFromChildNode(xN[0], sKennung);
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
            }
            return sReturn;
        }

        public string GetKennung(enuKenndaten xKenndaten)
        {
            string sReturn = "";
            try
            {
                string sElement = "";
                // LV documents keep their header in kenndaten and all others in lbkenndaten; only
                // the first such element is searched.
                if (mExtension == "onlv")
                    sElement = "kenndaten";
                else
                    sElement = "lbkenndaten";
                XmlNodeList xN = mclsXmlDoc.NodeList(sElement, cOenormNameSpace);
                if (xN != null)
                {
                    switch (xKenndaten)
                    {
                        case enuKenndaten.firma:
                            sReturn = this.GetValueFromChildNode(xN[0], "name");
                            break;
                        case enuKenndaten.bezeichnung:
                            if (mExtension == "onlv")
                                sReturn = this.GetValueFromChildNode(xN[0], "lvbezeichnung");
                            else
                                sReturn = this.GetValueFromChildNode(xN[0], "bezeichnung");
                            break;
                        case enuKenndaten.code:
                            if (mExtension == "onlv")
                                sReturn = this.GetValueFromChildNode(xN[0], "lvcode");
                            break;
                        case enuKenndaten.vorhaben:
                            if (mExtension == "onlv")
                                sReturn = this.GetValueFromChildNode(xN[0], "vorhaben");
                            break;
                        case enuKenndaten.waehrung:
                            if (mExtension == "onlv")
                                sReturn = this.GetValueFromChildNode(xN[0], "wkz");
                            else
                                sReturn = "EUR";
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
            }
            return sReturn;
        }

        public string GetLBKennung(string sKennung)
        {
            string sReturn = "";
            try
            {
                // Same search as GetMetadaten, run against the first lbkennung element.
                XmlNodeList xN = mclsXmlDoc.NodeList("lbkennung", cOenormNameSpace);
                if (xN != null)
                    sReturn = this.GetValueFromChildNode(xN[0], sKennung);
           }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
            }
            return sReturn;
        }

        public DataTable SchemaTable()
        {
            // Returns an empty table with the LV or LB column layout, matching the layout Records
            // fills.
            if (mExtension == "onlv")
                return Conversions.SchemaTableONLV();
            else
                return Conversions.SchemaTableONLB();
        }

        public DataTable Records()
        {
            // The first call builds and caches the table through GetONLVRecords or GetONLBRecords;
            // later calls return the cached table, and loading another file through OpenDocument
            // does not clear it.
            if (mdtRecords == null)
            {
                if (mExtension == "onlv")
                    return this.GetONLVRecords();
                else
                    return this.GetONLBRecords();
            }
            else
                return mdtRecords;
        }        

        /// <summary>
        /// Validates the file at sPath against the XSD in sSchemaFile by reading it to the end.
        /// Schema violations do not stop the read; settings_ValidationEventHandler appends them to
        /// ValidationMessage. Malformed XML or a missing file raises an exception, which goes to
        /// ExHandler and leaves ValidationCompleted false.
        /// </summary>
        public void ValidateFileAgainstSchema(string sPath, string sSchemaFile)
        {
            try
            {
                msValidationMessage = "";
                mbValidationCompleted = false;
                XmlReaderSettings xR = new XmlReaderSettings();
                xR.Schemas.Add(null, sSchemaFile);
                xR.ValidationType = ValidationType.Schema;
                xR.ValidationEventHandler += new ValidationEventHandler(settings_ValidationEventHandler);
                XmlReader rREader = XmlReader.Create(sPath, xR);
                // The reader from XmlReader.Create implements IXmlLineInfo; its line number is
                // stored in iCurrentProgress after each Read, and the validation handler writes
                // that stored value into its messages.
                IXmlLineInfo li = (IXmlLineInfo)rREader;
                int iVertrieb = 0;
                iCurrentProgress = 0;
                while (!rREader.EOF)
                {
                    bool bRead = rREader.Read();
                    iCurrentProgress = li.LineNumber;
                    if (bRead == false)
                        break;
                    if (rREader.Name == "on:folgeposition")
                        iVertrieb++;
                    if (rREader.Name == "folgeposition")
                        iVertrieb++;
                    if (rREader.Name == "ungeteilteposition")
                        iVertrieb++;
                }
                rREader.Close();
                // Reset so that AktuelleZeile reads zero once validation has finished.
                iCurrentProgress = 0;
                mbValidationCompleted = true;
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
            }
        }
        #endregion

        #region Private-Methods
        private void settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Appends one entry per reported validation event: a line break, the Zeile label, the
            // stored line number, an arrow and the parser's message.
            msValidationMessage += 
                Environment.NewLine + "* Zeile:" + 
                iCurrentProgress.ToString() + " --> " +
                e.Message;
        }

        private void InitErrorHandler()
        {
            // Sets the message level and dialog title that ExHandler uses for every error this
            // instance reports; each constructor calls this before any loading.
            mclsExHandler.ErrorMessagesLevel = ExHandler.enuMessageLevel.Middle;
            mclsExHandler.DialogTitle = "Önorm A2063 Datenaustausch";
        }

        /// <summary>
        /// Returns the text for sChildnodeName found at or below node, matching names with or
        /// without the on: prefix. The node itself is checked first, then its children in document
        /// order, depth first, and the first non-empty value wins. An empty string means nothing
        /// was found, and every returned value passes through ReplaceAllSpecailChars.
        /// </summary>
        private string GetValueFromChildNode(XmlNode node, string sChildnodeName)
        {
            string sReturn = "";
            if (node == null)
                return sReturn;

            // Self match: element text is assembled from p, b and br children first. Without such
            // text it falls back to InnerText, and for an element with no text to the first
            // child's first attribute or else its name, so an element whose only content is an
            // empty child wert returns wert.
            if (node.Name == sChildnodeName || node.Name == "on:" + sChildnodeName)
            {
                if (node.Value == null)
                {
                    // Multiline-Elemente
                    if (node.ChildNodes.Count > 0)
                    {
                        // Each p adds its text and then a line break unless it is the last child;
                        // b and br add a line break before their text and another unless last.
                        // Other children are skipped, so p, plain text, p gives the two paragraph
                        // texts joined by one line break.
                        for (int i = 0; i < node.ChildNodes.Count; i++)
                        {
                            switch (node.ChildNodes[i].Name)
                            {
                                    case "p":
                                    case "on:p":
                                    sReturn += node.ChildNodes[i].InnerText;
                                    if (i < node.ChildNodes.Count - 1)
                                        sReturn += Environment.NewLine;
                                    break;
                                    case "b":
                                    case "on:b":
                                    case "br":
                                    case "on:br":
                                    sReturn += Environment.NewLine + node.ChildNodes[i].InnerText;
                                    if (i < node.ChildNodes.Count - 1)
                                        sReturn += Environment.NewLine;
                                    break;
                            }

                        }
                    }
                    if (sReturn != "")
                        return Oenorm_A2063_Reader.ReplaceAllSpecailChars(sReturn);

                    if (node.InnerText != "")
                        sReturn = node.InnerText;
                    else
                    {
                        if (node.ChildNodes.Count > 0)
                        {
                            if (node.ChildNodes[0].Attributes.Count > 0)
                                sReturn = node.ChildNodes[0].Attributes[0].Value;
                            else
                                sReturn = node.ChildNodes[0].Name;
                        }
                    }
                }
                else
                    sReturn = node.Value;

                if (sReturn != "")
                    return Oenorm_A2063_Reader.ReplaceAllSpecailChars(sReturn);

                // When the matching node yields no text at all, an attribute carrying the searched
                // name is tried before the descendant search.
                if (node.Attributes.Count > 0)
                {
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes[i].Name == sChildnodeName || node.Attributes[i].Name == "on:" + sChildnodeName)
                        {
                            sReturn = node.Attributes[i].Value;
                            return Oenorm_A2063_Reader.ReplaceAllSpecailChars(sReturn);
                        }
                    }
                }

            }

            // Descendant search, reached when the node did not match itself or gave no value.
            if (node.HasChildNodes)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    if (node.ChildNodes[i].HasChildNodes == true)
                    {
                        // A child with its own children is searched recursively, and a second call
                        // with an on: prefixed name runs when the first finds nothing.
                        sReturn = GetValueFromChildNode(node.ChildNodes[i], sChildnodeName);
                        if (sReturn == "")
                            sReturn = GetValueFromChildNode(node.ChildNodes[i], "on:" + sChildnodeName);
                    }
                    else
                    {
                        // A matching leaf element supplies its InnerText, or, when that is empty,
                        // its attribute with the searched name.
                        if (node.ChildNodes[i].Name == sChildnodeName || node.ChildNodes[i].Name == "on:" + sChildnodeName)
                        {
                            if (node.ChildNodes[i].Value == null)
                                sReturn = node.ChildNodes[i].InnerText;
                            else
                                sReturn = node.Value;
                            if (sReturn != "")
                                return Oenorm_A2063_Reader.ReplaceAllSpecailChars(sReturn);
                            if (node.ChildNodes[i].Attributes.Count > 0)
                            {
                                for (int ii = 0; ii < node.ChildNodes[i].Attributes.Count; ii++)
                                {
                                    if (node.ChildNodes[i].Attributes[ii].Name == sChildnodeName ||
                                        node.ChildNodes[i].Attributes[ii].Name == "on:" + sChildnodeName)
                                    {
                                        sReturn = node.ChildNodes[i].Attributes[ii].Value;
                                        return Oenorm_A2063_Reader.ReplaceAllSpecailChars(sReturn);
                                    }
                                }
                            }
                        }
                    }
                    // Stops at the first child that produced text, so earlier siblings take
                    // precedence over later ones.
                    if (!string.IsNullOrEmpty(sReturn))
                        return Oenorm_A2063_Reader.ReplaceAllSpecailChars(sReturn);
                }
            }
            return Oenorm_A2063_Reader.ReplaceAllSpecailChars(sReturn);
        }

        /// <summary>
        /// Removes these literal markup strings wherever they appear in the text, turns bold
        /// closing tags into line breaks and then applies Routines.ReplaceAllSpecialChars. For
        /// example, Fett&lt;/b&gt;Rest becomes Fett, a line break and Rest before that final step.
        /// </summary>
        public static string ReplaceAllSpecailChars(string sOrginal)
        {
            string BR = @"<br xmlns=""http://www.oenorm.at/schema/A2063/2009-06-01"" />";
            string BL = @"<bl xmlns=""http://www.oenorm.at/schema/A2063/2009-06-01""></bl>";
            string BOLD = @"<b xmlns=""http://www.oenorm.at/schema/A2063/2009-06-01"" />";
            string UON = @"<u xmlns=""http://www.oenorm.at/schema/A2063/2009-06-01"">";
            string UOFF = @"</u>";
            string BOLDU = @"<b xmlns=""http://www.oenorm.at/schema/A2063/2009-06-01""><u>";
            string BNS = @"<b>";
            string BN = @"<b xmlns=""http://www.oenorm.at/schema/A2063/2009-06-01"">";

            // The pair <br /></b> is replaced before the lone </b> so it becomes one line break
            // with no leftover br tag. BOLDU is removed before BN, because BN is its leading part
            // and removing BN first would leave a bare <u> behind.
            return Routines.ReplaceAllSpecialChars(sOrginal.Replace(BR, "").Replace(BL, "").Replace(BOLD, "")
                                                .Replace(UON, "").Replace(UOFF, "").Replace(BOLDU, "")
                                                .Replace(@"<br /></b>", Environment.NewLine).Replace(BNS, "").Replace(@"</b>", Environment.NewLine).Replace(BN, "")); ;
        }

        private void LoadDocumentFromString()
        {
               
            // Reads the document given to the constructor. The namespace is taken over before
            // Orginalname is read, because that property searches metadaten under
            // cOenormNameSpace; the same call also caches the original file name.
            mbCanLoadDocument = false;
            try
            {
                mclsXmlDoc = new SDXML(mXmlDoc);
                psMetaValues = mclsXmlDoc.CheckXMLFile();
                cOenormNameSpace = mclsXmlDoc.XmlNamespace;
                // The extension of the stored original file name decides LV or LB handling from
                // here on.
                mExtension = Routines.FileExtension(this.Orginalname).ToLower();
                mbCanLoadDocument = true;
                
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
                mbCanLoadDocument = false;
            }
        }
        
        private void LoadDocument()
        {
               
            // Parses the file at mPath and takes the extension from the path; fields cached by
            // earlier reads keep their values across this call.
            mbCanLoadDocument = false;
            try
            {
                mclsXmlDoc = new SDXML(mPath);
                mExtension = Routines.FileExtension(mPath).ToLower();
                psMetaValues = mclsXmlDoc.CheckXMLFile();
                cOenormNameSpace = mclsXmlDoc.XmlNamespace;
                mbCanLoadDocument = true;
                
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExThrow);
                mbCanLoadDocument = false;
            }
        }

        private XmlNode GetChild(XmlNode parent, string childnodeName)
        {
            // Returns the first direct child named childnodeName, with or without the on: prefix,
            // or null; grandchildren are never searched.
            if (parent.HasChildNodes)
            {
                for (int i = 0; i < parent.ChildNodes.Count; i++)
                {
                    if (parent.ChildNodes[i].Name == childnodeName || parent.ChildNodes[i].Name == "on:" + childnodeName)
                        return parent.ChildNodes[i];
                }
                return null;
            }
            else
                return null;
        }

        private XmlNode GetChildRecursive(XmlNode parent, string childnodeName)
        {
            // Depth-first pre-order search: each child is tested before its own subtree and the
            // first match anywhere is returned, or null; FillDataRowByNode uses it to find preis
            // at any depth below a position.
            if (parent.HasChildNodes)
            {
                for (int i = 0; i < parent.ChildNodes.Count; i++)
                {
                    if (parent.ChildNodes[i].Name == childnodeName || parent.ChildNodes[i].Name == "on:" + childnodeName)
                        return parent.ChildNodes[i];
                    if (parent.ChildNodes[i].HasChildNodes)
                    {
                        XmlNode tempNode = GetChildRecursive(parent.ChildNodes[i], childnodeName);
                        if (tempNode != null)
                            return tempNode;
                    }
                }
                return null;
            }
            else
                return null;
        }

        private DataTable GetONLBRecords()
        {
            // Builds the LB table once and stores it in mdtRecords, which Records returns on later
            // calls; GetONLVRecords does the same with the LV layout.
            if (mdtRecords == null)
            {
                DataTable dtReturn = Conversions.SchemaTableONLB();
                mdtRecords = GetRecords(ref dtReturn);
            }
            return mdtRecords;
        }

        private DataTable GetONLVRecords()
        {
            if (mdtRecords == null)
            {
                DataTable dtReturn = Conversions.SchemaTableONLV();
                mdtRecords = GetRecords(ref dtReturn);
            }
            return mdtRecords;
        }

        private DataTable GetRecords(ref DataTable dtReturn)
        {           
            // Starts the walk at the highest level the document has: Hauptgruppen as level 1, else
            // Obergruppen as level 2, else Leistungsgruppen as level 3. Numbers above the start
            // level stay 00. Each direct child of the first list element becomes a row before
            // FillListNextGroup handles its sub-list one level deeper. An exception is reported
            // with Alert, and the rows added so far are returned.
            try
            {
                XmlNodeList xN = null;
                string sHauptgruppe = "00";
                string sObergruppe = "00";
                string sGruppe = "00";
                string sUntergruppe = "00";
                int iEbene = 0;
                string sTemp = "";
                string sKennung = "";
                DataRow dr;
                int iCounter = 1;
                if (this.HatHauptgruppen)
                {
                    // Only a starting value: at level 1 each child's first attribute replaces it
                    // before use.
                    sHauptgruppe = GetHauptgruppenNummer(0);
                    if (sHauptgruppe == "")
                        // Allgemeine Positionen (00) werden einzeln abgefragt
                        sHauptgruppe = "01";
                    xN = Hauptgruppen;
                    iEbene = 1;
                }
                else if (this.HatObergruppen)
                {
                    sObergruppe = GetObergruppenNummer(0);
                    if (sObergruppe == "")
                        // Allgemeine Positionen (00) werden einzeln abgefragt
                        sObergruppe = "01";
                    xN = Obergruppen;
                    iEbene = 2;
                }
                else
                {
                    xN = Leistungsgruppen;
                    // A starting value only; each lg child supplies its own number from its first
                    // attribute in the loop below.
                    sGruppe = "01";
                    iEbene = 3;
                }
                // Only the first list element is walked; with no list element the table stays
                // empty.
                if (xN.Count > 0)
                {
                    for (int i = 0; i < xN[0].ChildNodes.Count; i++)
                    {
                        XmlNode xChild = xN[0].ChildNodes[i];
                        sKennung = "";
                        dr = dtReturn.NewRow();
                        // RowIndex starts at 1, and the counter is passed by reference into
                        // FillListNextGroup, so rows are numbered consecutively across all levels.
                        dr["RowIndex"] = iCounter;

                        // Each level column takes either this child's first attribute (the level
                        // being walked) or the inherited number, while Position holds only the
                        // numbers read at this level. For a level 3 start, an lg child whose first
                        // attribute is 03 gives Hauptgruppe 00, Obergruppe 00, Leistungsgruppe 03,
                        // Kennung LG and Position 03.
                        if (iEbene == 1)
                        {
                            sTemp = xChild.Attributes[0].Value;
                            sHauptgruppe = sTemp;
                            sKennung = sHauptgruppe;
                            dr["Kennung"] = "HG";
                        }
                        else
                            sTemp = sHauptgruppe.ToString();
                        dr["Hauptgruppe"] = sTemp;
                        if (iEbene == 2)
                        {
                            sTemp = xChild.Attributes[0].Value;
                            sObergruppe = sTemp;
                            if (sKennung != "")
                                sKennung = sKennung + " ";
                            sKennung = sKennung + sObergruppe;
                            dr["Kennung"] = "OG";
                        }
                        else
                            sTemp = sObergruppe.ToString();
                        dr["Obergruppe"] = sTemp;
                        if (iEbene == 3)
                        {
                            sTemp = xChild.Attributes[0].Value;
                            sGruppe = sTemp;
                            if (sKennung != "")
                                sKennung = sKennung + " ";
                            sKennung = sKennung + sGruppe;
                            dr["Kennung"] = "LG";
                        }
                        else
                            sTemp = sGruppe.ToString();
                        dr["Leistungsgruppe"] = sTemp;
                        sTemp = GetValueFromChildNode(xChild, "ueberschrift");
                        dr["Ueberschrift"] = sTemp;
                        sTemp = GetValueFromChildNode(xChild, "vorbemerkung");
                        dr["Vorbemerkung"] = sTemp;
                        dr["Position"] = sKennung;

                        dtReturn.Rows.Add(dr);
                        iCounter++;

                        // The counter already points at the next row when Progress is raised.
                        iCurrentProgress = iCounter;
                        OnProgress();

                        // Finds the sub-list that belongs to this child's level, for example
                        // og-liste under an hg child, and descends one level deeper.
                        string sNextElement = GetChildListName(xChild.Name);
                        XmlNode xChildChild = GetChild(xChild, sNextElement);
                        if (xChildChild != null)
                        {
                            int iTempEbene = iEbene + 1;
                            this.FillListNextGroup(ref dtReturn, ref iCounter, xChildChild, iTempEbene, sHauptgruppe, sObergruppe, sGruppe, sUntergruppe);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                    mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Alert);
            }
            return dtReturn;
        }

        /// <summary>
        /// Adds rows for every child of a list node at level Ebene (2 OG, 3 LG, 4 ULG, 5 positions)
        /// and recurses into each child's sub-list. Group numbers arrive by value: a number read at
        /// this level applies to the current and later siblings and is passed down, but never
        /// reaches the caller. Position joins every group number that is not exactly 0 with spaces,
        /// so the 00 defaults from GetRecords stay in it.
        /// </summary>
        private bool FillListNextGroup(ref DataTable dtRecords, ref int iCounter, XmlNode node, int Ebene, string Hauptgruppennr, string Obergruppennr, string Gruppennr, string Untergruppennr)
        {
            bool rc = false;
            try
            {
                DataRow dr;
                string sTemp = "";
                string sKennung = "";
                string sPosition = "";
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    // Grundtext entries under this list were already handled at level 4.
                    if (Ebene == 5 && node.ChildNodes[i].Name == "on:grundtextnr" && node.Name == "on:positionen" && node.ParentNode != null && node.ParentNode.LastChild == node)
                        continue;
                    sKennung = "";
                    dr = dtRecords.NewRow();
                    dr["RowIndex"] = iCounter;
                    // Headings and remarks are searched in the whole child subtree, so a child
                    // without its own ueberschrift can take one from a deeper node.
                    sTemp = GetValueFromChildNode(node.ChildNodes[i], "ueberschrift");
                    dr["Ueberschrift"] = sTemp;
                    sTemp = GetValueFromChildNode(node.ChildNodes[i], "vorbemerkung");
                    dr["Vorbemerkung"] = sTemp;

                    dr["Hauptgruppe"] = Hauptgruppennr;
                    // Only the literal 0 is left out; with the GetRecords defaults, Hauptgruppe
                    // 00, Obergruppe 00 and Leistungsgruppe 03 start Position as 00 00 03.
                    if (Hauptgruppennr != "0")
                        sKennung = Hauptgruppennr;

                    if (Ebene == 2)
                    {
                        // At level 2 the OG number from the child's first attribute also becomes
                        // the Obergruppennr used by later siblings and passed down.
                        sTemp = node.ChildNodes[i].Attributes[0].Value;
                        Obergruppennr = sTemp;
                        dr["Kennung"] = "OG";
                    }
                    else
                        sTemp = Obergruppennr;

                    dr["Obergruppe"] = sTemp;
                    if (Obergruppennr != "0")
                    {
                        if (sKennung != "")
                            sKennung = sKennung + " ";
                        sKennung = sKennung + Obergruppennr;
                    }

                    if (Ebene == 3)
                    {
                        sTemp = node.ChildNodes[i].Attributes[0].Value;
                        Gruppennr = sTemp;
                        dr["Kennung"] = "LG";
                    }
                    else
                        sTemp = Gruppennr;

                    dr["Leistungsgruppe"] = sTemp;
                    if (Gruppennr != "0")
                    {
                        if (sKennung != "")
                            sKennung = sKennung + " ";
                        sKennung = sKennung + Gruppennr;
                    }

                    if (Ebene == 4)
                    {
                        // Untergruppen sind kein Knoten, werden aber einzeln abgefragt

                        dr["Kennung"] = "ULG";
                        // The ULG number from the first attribute is passed on to positions below
                        // and is appended to Position after this block.
                        sTemp = node.ChildNodes[i].Attributes[0].Value;
                        dr["Unterleistungsgruppe"] = sTemp;
                        Untergruppennr = sTemp;

                        sTemp = GetValueFromChildNode(node.ChildNodes[i], "herkunftskennzeichen");
                        dr["Herkunftskennzeichen"] = sTemp;

                        if (node.ChildNodes[i].HasChildNodes)
                        {
                            // Only when the ULG's last child is on:positionen is the ULG row added
                            // here, followed directly by a row for each on:folgeposition under its
                            // on:grundtextnr entries. dr is then cleared so the shared add step
                            // below skips the ULG row.
                            XmlNode xList = node.ChildNodes[i].LastChild;

                            if (xList != null && xList.Name == "on:positionen")
                            {
                                dr["Position"] = sKennung;
                                dtRecords.Rows.Add(dr);
                                iCounter++;
                                for (int ii = 0; ii < xList.ChildNodes.Count; ii++)
                                {
                                    XmlNode xChild = xList.ChildNodes[ii];
                                    if (xChild.Name == "on:grundtextnr")
                                    {
                                        foreach (XmlNode xGrundtextnr in xChild.ChildNodes)
                                        {
                                            if (xGrundtextnr.Name == "on:folgeposition")
                                            {
                                                // These rows start from the Position built before
                                                // the ULG number is appended. A grundtextnr whose
                                                // first attribute is 05, with ftnr A, gets
                                                // Positionsnummer 05A and a Position that ends in A.
                                                string sTempFolge = sKennung;
                                                dr = dtRecords.NewRow();
                                                dr["RowIndex"] = iCounter;
                                                if (mclsXmlDoc != null)
                                                {
                                                    // ftnr is read by name through SDXML.GetAttributes;
                                                    // without it Positionsnummer stays unset and
                                                    // Position keeps the value it started from.
                                                    sTemp = DataHandler.CString(mclsXmlDoc.GetAttributes(xGrundtextnr).GetValue("ftnr"));
                                                    if (!string.IsNullOrEmpty(sTemp))
                                                    {
                                                        sTempFolge += " " + sTemp;
                                                        dr["Positionsnummer"] = xChild.Attributes[0].Value + sTemp;
                                                    }
                                                }
                                                dr["Position"] = sTempFolge;
                                                dr["Kennung"] = "POS";
                                                sTemp = GetValueFromChildNode(xGrundtextnr, "langtext");
                                                dr["Langtext"] = Oenorm_A2063_Reader.ReplaceAllSpecailChars(sTemp);
                                                sTemp = GetValueFromChildNode(xGrundtextnr, "stichwort");
                                                if (sTemp == "")
                                                    sTemp = GetValueFromChildNode(xGrundtextnr, "stichwort-kurz");
                                                dr["Kurztext"] = sTemp;
                                                // Unit, quantities, type and prices come from the
                                                // folgeposition element itself.
                                                FillDataRowByNode(xGrundtextnr, ref dr);
                                                dtRecords.Rows.Add(dr);
                                                iCounter++;
                                            }
                                        }
                                    }

                                }
                                dr = null;
                            }
                        }
                    }
                    else
                        dr["Unterleistungsgruppe"] = Untergruppennr;

                    // At level 4 this appends the new ULG number and at level 5 the inherited one.
                    // At levels 2 and 3 the inherited value, 00 from GetRecords, is appended too,
                    // so an LG row with numbers 01, 02 and 03 gets Position 01 02 03 00.
                    if (sKennung != "")
                        sKennung = sKennung + " ";
                    sKennung = sKennung + Untergruppennr;
                    if (Ebene == 5)
                    {
                        // Einzelne Positionen sind kein Knoten, werden aber einzeln abgefragt
                        dr["Kennung"] = "POS";
                        // With inherited numbers 00, 00, 03 and 01 and a position number 05,
                        // Position becomes 00 00 03 01 05.
                        sTemp = node.ChildNodes[i].Attributes[0].Value;
                        dr["Positionsnummer"] = sTemp;
                        if (sKennung != "")
                            sKennung = sKennung + " ";
                        sKennung = sKennung + sTemp;

                        sTemp = GetValueFromChildNode(node.ChildNodes[i], "langtext");
                        dr["Langtext"] = Oenorm_A2063_Reader.ReplaceAllSpecailChars(sTemp);
                        sTemp = GetValueFromChildNode(node.ChildNodes[i], "stichwort");
                        if (sTemp == "")
                            sTemp = GetValueFromChildNode(node.ChildNodes[i], "stichwort-kurz");
                        dr["Kurztext"] = sTemp;

                        // A position with direct folgeposition children is not added itself; its
                        // filled row is the template that AddFolgepositionen copies for each of
                        // them.
                        if (this.HasFolgepositionen(node.ChildNodes[i]))
                            this.AddFolgepositionen(ref dtRecords, ref iCounter, node.ChildNodes[i], dr);
                        else
                        {                        
                            this.FillDataRowByNode(node.ChildNodes[i], ref dr);
                            dr["Position"] = sKennung;
                            dtRecords.Rows.Add(dr);
                            iCounter++;
                        }

                    }

                    // Group rows at levels 2 to 4 are added here; dr is null when the level 4
                    // branch above already added the ULG row.
                    if (Ebene != 5)
                    {
                        if (dr != null)
                        {
                            dr["Position"] = sKennung;
                            dtRecords.Rows.Add(dr);
                            iCounter++;
                        }
                    }
                    iCurrentProgress = iCounter;
                    OnProgress();

                    // Position element names map to no sub-list, so the recursion ends at level 5.
                    string sNextElement = GetChildListName(node.ChildNodes[i].Name);
                    if (sNextElement != "")
                    {
                        XmlNode xChild = GetChild(node.ChildNodes[i], sNextElement);
                        if (xChild != null)
                        {
                            int iTEMP = Ebene + 1;
                            this.FillListNextGroup(ref dtRecords, ref iCounter, xChild, iTEMP, Hauptgruppennr, Obergruppennr, Gruppennr, Untergruppennr);
                        }
                    }

                }

                rc = true;
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Alert);
            }

            return rc;
        }

        /// <summary>
        /// Fills unit and origin marker for every row. For the table named LVPositionen it also
        /// fills share, quantity, position type and prices, and other tables get lbversion and a
        /// quantity of 1.
        /// </summary>
        private bool FillDataRowByNode(XmlNode node, ref DataRow dr)
        {
            bool rc = false;

            try
            {
                string sTemp = "";
                XmlNode xN = null;

                sTemp = GetValueFromChildNode(node, "einheit");
                dr["Einheit"] = sTemp;

                if (dr.Table.TableName == "LVPositionen")
                {
                    sTemp = GetValueFromChildNode(node, "leistungsteil");
                    // A point in the text is rewritten to a comma before DataHandler.CDouble
                    // converts it; the same rewrite is applied to every price value below.
                    dr["Leistungsteil"] = DataHandler.CDouble(sTemp.Replace(".", ","));

                    sTemp = GetValueFromChildNode(node, "lvmenge");
                    dr["Menge"] = DataHandler.CDouble(sTemp.Replace(".", ","));

                    sTemp = GetValueFromChildNode(node, "pzzv");
                    // Any pzzv value other than the four handled ones leaves Positionstyp as it
                    // was.
                    if (sTemp == "" || sTemp == @"normalposition")
                        dr["Positionstyp"] = "";
                    else
                    {
                        if (sTemp == @"wahlposition")
                            dr["Positionstyp"] = "W";
                        if (sTemp == @"eventualposition")
                            dr["Positionstyp"] = "E";
                    }

                    // PREIS
                    xN = GetChildRecursive(node, "preis");
                    // preis may sit at any depth below the node; without it all four price columns
                    // are zero.
                    if (xN == null)
                    {
                        dr["Preisanteil1"] = 0d;
                        dr["Preisanteil2"] = 0d;
                        dr["Gesamtpreis"] = 0d;
                        dr["Pospreis"] = 0d;
                    }
                    else
                    {
                        dr["Preisanteil1"] = DataHandler.CDouble(GetValueFromChildNode(xN, "preisanteil1").Replace(".", ","));
                        dr["Preisanteil2"] = DataHandler.CDouble(GetValueFromChildNode(xN, "preisanteil2").Replace(".", ","));
                        dr["Gesamtpreis"] = DataHandler.CDouble(GetValueFromChildNode(xN, "gesamt").Replace(".", ","));
                        dr["Pospreis"] = DataHandler.CDouble(GetValueFromChildNode(xN, "pospreis").Replace(".", ","));

                        // When only Gesamtpreis is non-zero, Pospreis is Gesamtpreis divided by a
                        // Menge above 1. When only Pospreis is non-zero, it is copied into
                        // Gesamtpreis. When both are zero, Pospreis is rebuilt from the two parts
                        // and Gesamtpreis is Pospreis times Menge. Example: Preisanteil1 = 12,5,
                        // Preisanteil2 = 7,5 and Menge = 4 give Pospreis 20 and Gesamtpreis 80.
                        if (DataHandler.CDouble(dr["Pospreis"]) == 0 && DataHandler.CDouble(dr["Gesamtpreis"]) != 0)
                            dr["Pospreis"] = DataHandler.CDouble(dr["Gesamtpreis"]) / Math.Max(1d, DataHandler.CDouble(dr["Menge"]));
                        if (DataHandler.CDouble(dr["Pospreis"]) != 0 && DataHandler.CDouble(dr["Gesamtpreis"]) == 0)
                            dr["Gesamtpreis"] = dr["Pospreis"];
                        if (DataHandler.CDouble(dr["Pospreis"]) == 0 && DataHandler.CDouble(dr["Gesamtpreis"]) == 0)
                        {
                            dr["Pospreis"] = DataHandler.CDouble(dr["Preisanteil1"]) + DataHandler.CDouble(dr["Preisanteil2"]);
                            dr["Gesamtpreis"] = DataHandler.CDouble(dr["Pospreis"]) * DataHandler.CDouble(dr["Menge"]);
                        }
                        // When Menge exceeds 1, Gesamtpreis is recomputed from Pospreis last and
                        // overrides the value read from the file. Pospreis 10, Gesamtpreis 25 and
                        // Menge 3 end with Gesamtpreis 30.
                        if (DataHandler.CDouble(dr["Menge"]) > 1)
                            dr["Gesamtpreis"] = DataHandler.CDouble(dr["Pospreis"]) * DataHandler.CDouble(dr["Menge"]);

                    }


                }
                else
                {
                    // LB rows carry lbversion as a number and a fixed quantity of 1.
                    sTemp = GetValueFromChildNode(node, "lbversion");
                    dr["LBVersion"] = DataHandler.CDouble(sTemp);
                    dr["Menge"] = 1;
                }

                sTemp = GetValueFromChildNode(node, "herkunftskennzeichen");
                dr["Herkunftskennzeichen"] = sTemp;
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Alert);
            }

            return rc;
        }

        private bool HasFolgepositionen(XmlNode node)
        {
            bool rc = false;

            try
            {

                // Looks at direct children only and compares the unprefixed name folgeposition, so
                // on:folgeposition children do not count here.
                if (node.HasChildNodes)
                {
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        if (node.ChildNodes[i].Name == "folgeposition")
                            return true;
                    }
                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Alert);
            }

            return rc;
        }

        /// <summary>
        /// Adds one row per direct folgeposition child of node. Each row starts as a copy of
        /// drMainRow, so Langtext, group columns and Positionsnummer of the position carry over
        /// until the folgeposition's own values replace them.
        /// </summary>
        private bool AddFolgepositionen(ref DataTable dtRecords, ref int iCounter, XmlNode node, DataRow drMainRow)
        {
            bool rc = false;

            try
            {
                DataRow dr;
                string sTemp = "";
                string sPosition = "";
                XmlNode xFolge = null;
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    if (node.ChildNodes[i].Name == "folgeposition")
                    {
                        xFolge = node.ChildNodes[i];
                        sPosition = "";
                        dr = dtRecords.NewRow();
                        // Assigning ItemArray copies the values, so changes to dr leave drMainRow
                        // untouched for the next folgeposition.
                        dr.ItemArray = drMainRow.ItemArray;
                        dr["RowIndex"] = iCounter;
                        sTemp = GetValueFromChildNode(xFolge, "stichwort");
                        if (sTemp == "")
                            sTemp = GetValueFromChildNode(xFolge, "stichwort-kurz");
                        dr["Kurztext"] = sTemp;
                        // Position is rebuilt from the group columns, leaving out exact 0s:
                        // Hauptgruppe 00, Obergruppe 00, Leistungsgruppe 03, Unterleistungsgruppe
                        // 01, Positionsnummer 05 and ftnr A give Positionsnummer 05A and Position
                        // 00 00 03 01 05A. Without attributes, Position keeps the value copied
                        // from drMainRow.
                        if (xFolge.Attributes.Count > 0)
                        {
                            sTemp = dr["Positionsnummer"].ToString() + xFolge.Attributes["ftnr"].Value;
                            dr["Positionsnummer"] = sTemp;
                            if (dr["Hauptgruppe"].ToString() != "0")
                                sPosition = dr["Hauptgruppe"].ToString();
                            if (dr["Obergruppe"].ToString() != "0")
                            {
                                if (sPosition != "")
                                    sPosition += " ";
                                sPosition += dr["Obergruppe"].ToString();
                            }
                            if (dr["Leistungsgruppe"].ToString() != "0")
                            {
                                if (sPosition != "")
                                    sPosition += " ";
                                sPosition += dr["Leistungsgruppe"].ToString();
                            }
                            if (dr["Unterleistungsgruppe"].ToString() != "0")
                            {
                                if (sPosition != "")
                                    sPosition += " ";
                                sPosition += dr["Unterleistungsgruppe"].ToString();
                            }
                            if (sPosition != "")
                                sPosition += " ";
                            sPosition += sTemp;
                            dr["Position"] = sPosition;
                        }
                        // FillDataRowByNode searches the folgeposition element, not the parent
                        // position, for unit, type and prices.
                        this.FillDataRowByNode(xFolge, ref dr);
                        dtRecords.Rows.Add(dr);
                        iCounter++;

                        iCurrentProgress = iCounter;
                        OnProgress();

                    }
                }

                rc = true;
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.Alert);
            }

            return rc;
        }

        private string GetChildListName(string sCurrent)
        {
            // Maps a group element name to the name of its sub-list, ignoring case and an on:
            // prefix. hg leads to og-liste and ulg to positionen; any other name gives an empty
            // string, which ends the descent.
            if (sCurrent.ToLower() == "hg" || sCurrent.ToLower() == "on:hg")
                return "og-liste";
            if (sCurrent.ToLower() == "og" || sCurrent.ToLower() == "on:og")
                return "lg-liste";
            if (sCurrent.ToLower() == "lg" || sCurrent.ToLower() == "on:lg")
                return "ulg-liste";
            if (sCurrent.ToLower() == "ulg" || sCurrent.ToLower() == "on:ulg")
                return "positionen";
            return "";
        }
        
        #region Helper-Methods

        private void OnProgress()
        {
            // The delegate is copied first so that a handler removed in the meantime does not
            // cause a call on null.
            EventHandler eh = Progress;

            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
            // Application.DoEvents lets the window repaint and handle input during the synchronous
            // walk, so user actions can run while Records is still building rows.
            Application.DoEvents();
        }

        #endregion
        #endregion
    }
}
