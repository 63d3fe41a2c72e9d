using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Customization.Controls;
using DevExpress.Data.Filtering;

namespace ZallaFen
{
    /// <summary>
    /// Finds layout files on disk by form name, control name and index, using SDXmlLayoutFile to
    /// parse names.
    /// </summary>
    public class SDLayoutFileHelpers
    {
        
        /// <summary>
        /// Formname aus Layoutdatei ermitteln
        /// z.B.: 
        /// c:\temp\Layout\grdUserSearch_frmAdmin_USR.xml
        /// --> frmAdmin
        /// </summary>
        /// <param name="sXmlPath">Layout-Pfad</param>
        /// <returns>Formname</returns>
        public static string GetFormFromFile(string sXmlPath)
        {
            SDXmlLayoutFile xmlFileX = new SDXmlLayoutFile(sXmlPath);
            return xmlFileX.FormName;
        }

        /// <summary>
        /// Layouttype aus Layoutdatei ermitteln
        /// z.B.: 
        /// c:\temp\Layout\grdSysActions_StoreDocuments_USR.xml
        /// --> Grid
        /// </summary>
        /// <param name="sXmlPath">Layout-Pfad</param>
        /// <returns>SDLayoutType</returns>
        public static SDLayoutType GetLayoutTypeFromFile(string sXmlPath)
        {
            SDXmlLayoutFile xmlFileX = new SDXmlLayoutFile(sXmlPath);
            return xmlFileX.LayoutType;
        }

        /// <summary>
        /// Alle Files für einen bestimmten Pfad anhand eines LayoutControl oder einer Grid Ansicht ermitteln
        /// z.B.: 
        /// Übergabe-Parameter - sXmlPath = c:\temp\grd\grdSysActions_frmStoreDocuments_USR.xml
        /// --> c:\temp\grd\grdSysActions_frmStoreDocuments_USR.xml
        ///     c:\temp\grd\grdSysActions_frmStoreDocuments_USR2.xml
        /// </summary>
        /// <param name="sXmlPath">Layout-Pfad</param>
        /// <returns>Liste mit Layoutdateien</returns>
        public static List<string> GetAllFilesForControl(string sXmlPath)
        {
            // Returns null, not an empty list, for an empty path.
            List<string> lstLayouts = null;
            if (!string.IsNullOrEmpty(sXmlPath))
            {
                SDXmlLayoutFile xmlFileX = new SDXmlLayoutFile(sXmlPath);
                // Searches the folder the given file lies in, using its parsed form and control
                // names and its index.
                lstLayouts = Search4Files(Routines.FilePath(sXmlPath), xmlFileX.FormName, xmlFileX.ControlName, sXmlPath, xmlFileX.ControlIndex);
            }
            return lstLayouts;
        }

        /// <summary>
        /// Alle Layouts anhand eines Formnamens ermitteln
        /// z.B.: 
        /// Übergabe-Parameter - sFormName = frmStarter
        /// --> c:\temp\grd\grdDocsSearching_frmStarter_USR.xml
        ///     c:\temp\grd\layoutControl1_frmStarter_USR.xml
        /// </summary>
        /// <param name="sDirectory">Ordner</param>
        /// <param name="sFormName">Name des Formulars</param>
        /// <returns>Liste mit Layoutdateien</returns>
        public static List<string> GetAllFilesForForm(string sDirectory, string sFormName)
        {
            List<string> lstLayouts = new List<string>();
            if (!string.IsNullOrEmpty(sDirectory))
            {
                // Matches any file with "<form>_" anywhere in its name, so "frmX" also finds files
                // for forms ending in "frmX", such as "myfrmX".
                string sPattern = "*" + sFormName + "_*.xml";
                string[] sFilesX = System.IO.Directory.GetFiles(sDirectory, sPattern, System.IO.SearchOption.TopDirectoryOnly);
                for (int i = 0; i < sFilesX.Length; i++)
                {
                    lstLayouts.Add(sFilesX[i]);
                }
            }
            return lstLayouts;
        }

        /// <summary>
        /// Alle Layouts anhand eines LayoutControl oder einer Grid-Ansicht ermitteln
        /// z.B.: 
        /// Übergabe-Parameter - ctlX = "grdDocsSearching"
        /// --> c:\temp\grd\grdDocsSearching_frmStarter_USR.xml
        ///     c:\temp\grd\grdDocsSearching_frmStarter_USR2.xml
        /// </summary>
        /// <param name="ctlX">LayoutControl oder Grid-Ansicht</param>
        /// <param name="sDirectory">Ordner</param>
        /// <returns>Liste mit Layoutdateien</returns>
        public static List<string> GetAllFilesForControl(Control ctlX, string sDirectory)
        {
            return GetAllFilesForControl(ctlX, sDirectory, "");
        }

        /// <summary>
        /// Alle Layouts anhand eines LayoutControl oder einer Grid-Ansicht ermitteln
        /// z.B.: 
        /// Übergabe-Parameter - ctlX = "grdDocsSearching"
        /// --> c:\temp\grd\grdDocsSearching_frmStarter_USR.xml
        ///     c:\temp\grd\grdDocsSearching_frmStarter_USR2.xml
        /// </summary>
        /// <param name="ctlX">LayoutControl oder Grid-Ansicht</param>
        /// <param name="sDirectory">Ordner</param>
        /// <param name="sControlIndex">Index des Controls</param>
        /// <returns>Liste mit Layoutdateien</returns>
        public static List<string> GetAllFilesForControl(Control ctlX, string sDirectory, string sControlIndex)
        {
            // Returns null, not an empty list, for an empty directory.
            List<string> lstLayouts = null;
            if (!string.IsNullOrEmpty(sDirectory))
            {
                // A name is built with an empty user, so only its search pattern and parsed names
                // matter, not the user part.
                SDXmlLayoutFile xmlFileX = new SDXmlLayoutFile(sDirectory, ctlX.FindForm().Name, ctlX.Name, "", sControlIndex);
                // The index is passed as the default filename parameter and the built file path as
                // the index, since the positions follow the signature's order.
                lstLayouts = Search4Files(sDirectory, xmlFileX.FormName, xmlFileX.ControlName, xmlFileX.FilePath, sControlIndex, "");
            }
            return lstLayouts;
        }

        /// <summary>
        /// Narrows the directory listing by a wildcard taken from sDefaultFilename, then keeps only
        /// files whose parsed form and control names equal the given ones exactly.
        /// </summary>
        private static List<string> Search4Files(string sDirectory, string sFormName, string sControlName, string sDefaultFilename = "", string sControlIndex = "", string sGridType = "")
        {
            List<string> lstLayouts = new List<string>();
            string sPattern = "*.xml";
            if (!string.IsNullOrEmpty(sDefaultFilename))
            {
                SDXmlLayoutFile xmlFileX = new SDXmlLayoutFile(sDefaultFilename);
                if (!string.IsNullOrEmpty(xmlFileX.FormName))
                {
                    sPattern = xmlFileX.SearchPattern;
                }
                else
                {
                    // For a name that cannot be parsed, the pattern falls back to its text before
                    // the first underscore, e.g. "grdX_foo.xml" gives "grdX*.xml".
                    string sFilename = Routines.FileName(sDefaultFilename, false);
                    if (sFilename.Contains("_"))
                    {
                        sPattern = sFilename.Split(new char[] { '_' })[0] + "*.xml";
                    }
                }
            }
            // Throws if sDirectory does not exist; with no default filename every XML file in the
            // folder is parsed.
            string[] sFilesX = System.IO.Directory.GetFiles(sDirectory, sPattern, System.IO.SearchOption.TopDirectoryOnly);
            for (int i = 0; i < sFilesX.Length; i++)
            {
                SDXmlLayoutFile xmlFileX = new SDXmlLayoutFile(sFilesX[i]);
                if (sFormName == xmlFileX.FormName && sControlName == xmlFileX.ControlName)
                {
                    lstLayouts.Add(sFilesX[i]);
                }
            }
            return lstLayouts;
        }
    }
}
