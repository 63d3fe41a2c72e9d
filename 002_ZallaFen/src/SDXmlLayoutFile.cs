/*
 * Translates between layout file names and their parts: form, control, user, optional numeric
 * control index and grid view type. Given a path, it infers the layout type from the name's prefix
 * and reads user, control and form from the underscore-separated pieces. Given the parts, it
 * builds the file path and a search pattern that matches sibling layouts of the same control.
 * Grids and layout controls use control_[type_][index_]form_user.xml, and bar managers use
 * form_user_control.xml. Names that fit neither shape yield LayoutTypeUnknown with empty parts.
 */
using System;
using System.Linq;

namespace ZallaFen
{
    // Klasse zum Parsen von Layout-Dateien
    public class SDXmlLayoutFile
    {
        /// <summary>
        /// Holds the file name split at each underscore; miUnderlineCount is one less than its
        /// length and indexes the last piece.
        /// </summary>
        private string[] msFileParts;
        private int miUnderlineCount;
        private string msFilePath = "";
        private string msFileName = "";
        private string msUserId = "";
        private string msControlName = "";
        private string msControlIndex = "";
        private string msSearchPattern = "";
        private string msGridType = "";
        private string msFormName = "";
        private SDLayoutType type = SDLayoutType.LayoutTypeUnknown;

        #region ctors

        // Konstruktor mit Pfad der XML-Layout-Datei
        public SDXmlLayoutFile(string sPath)
        {
            // Parsing needs a name ending in lowercase .xml with at least two underscores;
            // otherwise only FilePath, plus FileName when it ends in .xml, is set.
            this.msFilePath = sPath;
            if (!string.IsNullOrEmpty(this.msFilePath) && this.msFilePath.EndsWith(".xml"))
            {
                this.msFileName = Routines.FileName(this.msFilePath, true);
                msFileParts = this.msFileName.Split(new char[] { '_' });
                this.miUnderlineCount = msFileParts.Length - 1;

                if (this.miUnderlineCount > 1)
                {
                    // The order matters: the type selects the rules for the next three calls, and
                    // GetFormName cuts the form out of the name using the control name and user id
                    // found before it.
                    this.type = this.GetLayoutType();
                    this.msUserId = this.GetUserId();
                    this.msControlName = this.GetControlName();
                    this.msFormName = this.GetFormName();
                }
            }
        }

        // Konstruktor mit einzelnen Parts
        public SDXmlLayoutFile(string sDirectory, string sFormName, string sControlName, string sUser)
        {
            // Index and grid type stay empty here; InitFromStrings builds the path and pattern
            // from the fields set above.
            this.msUserId = sUser;
            this.msControlName = sControlName;
            this.msFormName = sFormName;
            this.InitFromStrings(sDirectory);
        }

        // Konstruktor mit einzelnen Parts
        public SDXmlLayoutFile(string sDirectory, string sFormName, string sControlName, string sUser, string sControlIndex)
        {
            this.msUserId = sUser;
            this.msControlName = sControlName;
            this.msFormName = sFormName;
            this.msControlIndex = sControlIndex;
            this.InitFromStrings(sDirectory);
        }

        // Konstruktor mit einzelnen Parts
        public SDXmlLayoutFile(string sDirectory, string sFormName, string sControlName, string sUser, string sControlIndex, string sGridType)
        {
            this.msUserId = sUser;
            this.msControlName = sControlName;
            this.msFormName = sFormName;
            this.msControlIndex = sControlIndex;
            this.msGridType = sGridType;
            InitFromStrings(sDirectory);
        }
        #endregion

        #region properties
        public SDLayoutType LayoutType
        {
            get { return this.type; }
        }
        public string UserId
        {
            get { return this.msUserId; }
        }

        public string ControlName
        {
            get { return this.msControlName; }
        }

        public string ControlIndex
        {
            get { return this.msControlIndex; }
        }

        public string GridType
        {
            get { return this.msGridType; }
        }

        public string FileName
        {
            get { return this.msFileName; }
        }

        public string SearchPattern
        {
            get { return this.msSearchPattern; }
        }

        public string FilePath
        {
            get { return this.msFilePath; }
        }

        public string FormName
        {
            get { return this.msFormName; }
        }
        #endregion
        #region functions
        /// <summary>
        /// Chooses the shape from the control name's prefix, compared in lower case. Example:
        /// grdUsers on frmAdmin for USR gives grdUsers_frmAdmin_USR.xml with pattern
        /// grdUsers_*frmAdmin*.xml; with index 2 it gives grdUsers_2_frmAdmin_USR.xml and
        /// grdUsers_2_frmAdmin*.xml.
        /// </summary>
        private void InitFromStrings(string sDirectory)
        {
            string sDir = Routines.AddSlashToPath(sDirectory, true);
            string sControlType = this.msControlName.ToLower();
            if (sControlType.StartsWith("grd") || sControlType.StartsWith("grid"))
            {
                this.type = SDLayoutType.LayoutTypeGrid;
                if (string.IsNullOrEmpty(this.msControlIndex))
                {
                    if (string.IsNullOrEmpty(this.msGridType))
                    {
                        this.msFilePath = sDir + msControlName + "_" + this.msFormName + "_" + this.msUserId + ".xml";
                    }
                    else
                    {
                        this.msFilePath = sDir + msControlName + "_" + this.msGridType + "_" + this.msFormName + "_" + this.msUserId + ".xml";
                    }
                    // The wildcard after the underscore lets the pattern also match card, layout
                    // or indexed files of the same grid.
                    this.msSearchPattern = this.msControlName + "_*" + this.msFormName + "*.xml";
                }
                else
                {
                    if (string.IsNullOrEmpty(this.msGridType))
                    {
                        this.msFilePath = sDir + msControlName + "_" + this.msControlIndex + "_" + this.msFormName + "_" + this.msUserId + ".xml";
                    }
                    else
                    {
                        this.msFilePath = sDir + msControlName + "_" + this.msGridType + "_" + this.msControlIndex + "_" + this.msFormName + "_" + this.msUserId + ".xml";
                    }
                    this.msSearchPattern = this.msControlName + "_" + (string.IsNullOrEmpty(this.msGridType) ? "" : this.msGridType + "_") + this.msControlIndex + "_" + this.msFormName + "*.xml";
                }
            }
            else if (sControlType.Contains("layoutcontrol"))
            {
                this.type = SDLayoutType.LayoutTypeControl;
                this.msFilePath = sDir + msControlName + "_" + this.msFormName + "_" + this.msUserId + ".xml";
                this.msSearchPattern = this.msControlName + "_" + this.msFormName + "*.xml";

            }
            else if (sControlType.Contains("barmanager"))
            {
                // Example: frmAdmin with barManager1 for USR gives frmAdmin_USR_barManager1.xml
                // and the pattern frmAdmin*_barManager1.xml.
                this.type = SDLayoutType.LayoutTypeBar;
                this.msFilePath = sDir + msFormName + "_" + this.msUserId + "_" + msControlName + ".xml";
                this.msSearchPattern = this.msFormName + "*_" + msControlName + ".xml";
            }
            // A control name that fits no shape leaves the path empty, the type unknown and the
            // split pieces unset.
            if (!string.IsNullOrEmpty(this.msFilePath))
            {
                this.msFileName = Routines.FileName(this.msFilePath, true);
                msFileParts = this.msFileName.Split(new char[] { '_' });
                this.miUnderlineCount = msFileParts.Length - 1;
            }
        }

        /// <summary>
        /// Grid and control names end in user.xml, so the last piece without .xml is the user,
        /// except when the second piece is exactly frmDocsSearching, where the piece before the
        /// last is used. Bar names give a user only when they have exactly two underscores; it is
        /// the middle piece.
        /// </summary>
        private string GetUserId()
        {
            string sUser = "";
            switch (this.type)
            {
                case SDLayoutType.LayoutTypeGrid:
                case SDLayoutType.LayoutTypeControl:
                    if (msFileParts[1] == "frmDocsSearching")
                    {
                        sUser = msFileParts[this.miUnderlineCount - 1].Replace(".xml", "");
                    }
                    else
                    {
                        sUser = msFileParts[this.miUnderlineCount].Replace(".xml", "");
                    }
                    break;
                case SDLayoutType.LayoutTypeBar:
                    if (this.miUnderlineCount == 2)
                    {
                        sUser = msFileParts[1];
                    }
                    break;
            }
            return sUser;
        }

        /// <summary>
        /// Grid and control names start with the control, and bar names end with it.
        /// </summary>
        private string GetControlName()
        {
            string sControlName = "";
            switch (this.type)
            {
                case SDLayoutType.LayoutTypeGrid:
                case SDLayoutType.LayoutTypeControl:
                    sControlName = msFileParts[0];
                    break;
                case SDLayoutType.LayoutTypeBar:
                    sControlName = msFileParts[this.miUnderlineCount].Replace(".xml", "");
                    break;
            }
         
            return sControlName;
        }

        /// <summary>
        /// The frm test comes first, so a name starting with frm is always read as a bar layout,
        /// even if it also contains grd or layoutcontrol later on.
        /// </summary>
        private SDLayoutType GetLayoutType()
        {
            SDLayoutType iLayoutType = SDLayoutType.LayoutTypeUnknown;
            string sFilename = Routines.FileName(this.msFileName, false).ToLower();
            if (sFilename.StartsWith("frm"))
            {
                iLayoutType = SDLayoutType.LayoutTypeBar;
            }
            else if (sFilename.StartsWith("grd") || sFilename.StartsWith("grid"))
            {
                iLayoutType = SDLayoutType.LayoutTypeGrid;
            }
            else if (sFilename.Contains("layoutcontrol"))
            {
                iLayoutType = SDLayoutType.LayoutTypeControl;
            }
            return iLayoutType;
        }


        private string GetFormName()
        {
            string sFormName = "";
            string sFilename = Routines.FileName(this.msFileName, false).ToLower();
            switch (this.type)
            {
                case SDLayoutType.LayoutTypeGrid:
                    // The tests run on the lower-cased name, so _Card_ and _Layout_ are found.
                    // Only the length of the prefix built here is used, so its case does not
                    // matter.
                    string sLayouttype = this.msControlName + "_";
                    if (sFilename.Contains("_card_"))
                    {
                        sLayouttype += "card_";
                        this.msGridType = "Card";

                    }

                    if (sFilename.Contains("_layout_"))
                    {
                        sLayouttype += "layout_";
                        this.msGridType = "Layout";
                    }
                    // Removes the prefix and the tail of underscore, user id and .xml, which adds
                    // five characters to the user id. Example: grdDocuments_frmProcess_USR.xml has
                    // 31 characters and the prefix grdDocuments_ has 13, so Substring(13, 31 - 21)
                    // gives frmProcess.
                    sFormName = this.msFileName.Substring(sLayouttype.Length, this.msFileName.Length - (sLayouttype.Length + this.msUserId.Length + 5));

                    // A remainder with underscores holds an index or more name pieces: numeric
                    // pieces become ControlIndex, the last one winning, and the rest are joined
                    // again. Example: grdDocuments_1_frmProcess_USR.xml leaves 1_frmProcess,
                    // giving index 1 and form frmProcess.
                    if (sFormName.Contains("_"))
                    {
                        // Indexes: grdDocuments_1_frmProcess_USR.xml
                        // Card   : grdDocsSearching_Card_frmStarter__USR
                        string other = "";
                        // "frmProcess_docs_1_docsINPUT"
                        // [frmProcess]
                        // [docs]
                        // [1]
                        // [docsINPUT]
                        string[] parts = sFormName.Split(new char[] { '_' });
                        for (int i = 0; i < parts.Length; i++)
                        {
                            if (!DataHandler.IsNumeric(parts[i]))
                            {
                                if (!string.IsNullOrEmpty(other))
                                {
                                    other += "_";
                                }
                                other += parts[i];
                            }
                            else
                            {
                                this.msControlIndex = parts[i];
                            }
                        }
                        // If every piece was numeric, the remainder is kept as the form name.
                        if (!string.IsNullOrEmpty(other))
                        {
                            sFormName = other;
                        }

                    }
                    // The grid type is left out of this pattern; only control, index and form are
                    // used.
                    if (string.IsNullOrEmpty(this.msControlIndex))
                    {
                        this.msSearchPattern = this.msControlName + "_" + sFormName + "*.xml";
                    }
                    else
                    {
                        this.msSearchPattern = this.msControlName + "_" + this.msControlIndex + "_" + sFormName + "*.xml";
                    }
                    break;

                case SDLayoutType.LayoutTypeControl:
                    string sCont = this.msControlName + "_";
                    // The same cut as for grids, without the card or layout step:
                    // layoutControl1_frmStarter_USR.xml yields frmStarter.
                    sFormName = this.msFileName.Substring(sCont.Length, this.msFileName.Length - (sCont.Length + this.msUserId.Length + 5));
                    this.msSearchPattern = this.msControlName + "_" + sFormName + "*.xml";
                    break;
                case SDLayoutType.LayoutTypeBar:
                    // Bar names start with the form, so the first piece is taken whole.
                    sFormName = this.msFileParts[0];
                    this.msSearchPattern = sFormName + "*_" + msControlName + ".xml";
                    break;
            }
            return sFormName;
        }
        #endregion
    }
}
