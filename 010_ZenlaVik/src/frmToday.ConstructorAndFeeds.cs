/*
 * Fills the today dashboard: the constructor stores the settings object that every handler uses to
 * report errors, and separate methods fill the currency grid and combos, the news feed grid and
 * the open complaint actions grid. Downloads run synchronously on the calling thread behind a wait
 * cursor, and each handler catches its own exceptions and passes them to ExHandler.ShowException
 * instead of letting them escape. Two nested helpers hold side work: one writes a per-user browser
 * emulation registry value, the other downloads and parses a weather forecast.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net;
using System.Xml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ZallaFen;
using ZallaFen.Controls;

namespace ZenlaVik
{
    // The constructor and state of the today dashboard that its other parts use.
    public partial class frmToday
    {
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Starts as the grid's invalid handle, meaning no row counts as hovered until other code
        /// sets it.
        /// </summary>
        private int hoverRowHandle = GridControl.InvalidRowHandle;

        public frmToday(AppSettings clsAppSettings)
        {
            mclsAppSettings = clsAppSettings;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
        }

        // Currency rates grid: code, name and rate against the euro.
        private void SetupGrid()
        {
            gridViewRecords.Columns.Clear();
            gridViewRecords.Columns.Add(AppRoutines.GetDefaultColumn("Kuerzel", "Kürzel", true, 80));
            gridViewRecords.Columns.Add(AppRoutines.GetDefaultColumn("Name", "Währung", true, 250));
            GridColumn gCol = AppRoutines.GetDefaultColumn("Kurs", "Kurs", true, 120);
            gCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // Shows the rate with four decimals, e.g. 1.08453 as 1.0845, with separators following
            // the current culture.
            gCol.DisplayFormat.FormatString = "n4";
            gridViewRecords.Columns.Add(gCol);
        }

        // Columns of the open complaint actions (Tables.Complaint_Action.ExtendedQuery).
        private void SetupGridComplaint()
        {
            GridViewOpenActions.Columns.Clear();
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("IdComplaint", "Reklamation", false, 0));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("ComplaintNumber", "Nummer", true, 90));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("CompanyName1", "Adresse", true, 200));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("PosNr", "Pos.", true, 50));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("Description", "Maßnahme", true, 300));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter", true, 90));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("StartDate", "Beginn", true, 90));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("EndDate", "Ende", true, 90));
            GridViewOpenActions.Columns.Add(AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 60));
            GridViewOpenActions.OptionsBehavior.Editable = false;
        }

        // Loads the euro reference rates into the grid and both currency combos.
        private void GetCurrencies()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                DataTable dt;
                using (EZBCurrencies clsCurrencies = new EZBCurrencies())
                    dt = clsCurrencies.GetWaehrungsliste();
                // A euro row with rate 1 is inserted at index 0, so the base currency sits at the
                // top of the grid and becomes the first combo item.
                DataRow drNew = dt.NewRow();
                drNew["Kuerzel"] = "EUR";
                drNew["Name"] = "Euro";
                drNew["Kurs"] = 1;
                dt.Rows.InsertAt(drNew, 0);
                grdRecords.DataSource = dt;
                cmbCur1.Properties.Items.Clear();
                cmbCur2.Properties.Items.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    // CalcCurrencies reads the selected value as an item that carries the rate.
                    string sText = DataHandler.CString(row["Kuerzel"]) + " - " + DataHandler.CString(row["Name"]);
                    // One rate item is shared by the matching entries of both combos; e.g. a row
                    // USD / US-Dollar / 1.08 gives the text "USD - US-Dollar" with 1.08 as the
                    // inner value.
                    SDComboBoxItem itmRate = new SDComboBoxItem(sText, DataHandler.CDouble(row["Kurs"]));
                    cmbCur1.Properties.Items.Add(new SDComboBoxItem(sText, itmRate));
                    cmbCur2.Properties.Items.Add(new SDComboBoxItem(sText, itmRate));
                }
                if (dt.Rows.Count > 0)
                {
                    cmbCur1.SelectedIndex = 0;
                    // cmbCur1 starts on the euro and cmbCur2 on the first fetched currency, or
                    // also on the euro when the service returned no rows.
                    cmbCur2.SelectedIndex = dt.Rows.Count > 1 ? 1 : 0;
                }
                CalcCurrencies(true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // Reset in finally so an exception does not leave the wait cursor showing.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        // Reads the feed chosen in cmbFeeds (text: URL, value: element that holds the items).
        private void ShowNews()
        {
            try
            {
                // The combo text doubles as the URL; with nothing entered or chosen the method
                // returns before any download.
                string sUrl = cmbFeeds.Text;
                if (string.IsNullOrEmpty(sUrl)) return;
                string sContainer = DataHandler.CString(cmbFeeds.SelectedValue);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                XmlDocument doc = new XmlDocument();
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    doc.LoadXml(wc.DownloadString(sUrl));
                }
                DataTable dt = new DataTable("Feeds");
                dt.Columns.Add("Title");
                dt.Columns.Add("Category");
                dt.Columns.Add("Description");
                dt.Columns.Add("Link");
                XmlNode nRoot = doc.DocumentElement;
                // For the value "channel" the search starts at the channel element, falling back
                // to the document element when there is none.
                if (sContainer == "channel")
                    nRoot = doc.SelectSingleNode("//*[local-name()='channel']") ?? nRoot;
                // local-name() ignores namespaces, so RSS item and Atom entry elements are both
                // found at any depth below the start node.
                XmlNodeList items = nRoot.SelectNodes(".//*[local-name()='item' or local-name()='entry']");
                // If the start node holds no items, the whole document is searched instead.
                if (items.Count == 0) items = doc.SelectNodes("//*[local-name()='item' or local-name()='entry']");
                foreach (XmlNode item in items)
                {
                    XmlNode nLink = item.SelectSingleNode("*[local-name()='link']");
                    // An Atom link carries its target in the href attribute, an RSS link in its
                    // text; an item without a link gets an empty string.
                    string sLink = nLink == null ? "" : (nLink.Attributes != null && nLink.Attributes["href"] != null ? nLink.Attributes["href"].Value : nLink.InnerText);
                    // Alternative element names are concatenated, since a feed usually fills only
                    // one of them; e.g. a description "<p>A &amp; B</p>" becomes "A & B".
                    dt.Rows.Add(FeedText(item, "title"), FeedText(item, "category") + FeedText(item, "subject"),
                        HtmlToText(FeedText(item, "description") + FeedText(item, "summary")), sLink.Trim());
                }
                grdFeeds.DataSource = dt;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private static string FeedText(XmlNode item, string name)
        {
            // Only direct children are searched and the first match wins; name goes into the XPath
            // unchanged, so it must be a plain element name as in the calls above.
            XmlNode n = item.SelectSingleNode("*[local-name()='" + name + "']");
            return n == null ? "" : n.InnerText.Trim();
        }

        private static string HtmlToText(string s)
        {
            // Tags are removed before entities are decoded, so an encoded "&lt;b&gt;" survives as
            // the text "<b>".
            return WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(s ?? "", "<[^>]*>", "")).Trim();
        }

        // The combo value is "IdCompany-IdDocType-IdDoc" (FillComboDocs); opens the document in its screen.
        private void ShowDocument(string[] arstrIDs)
        {
            try
            {
                // With fewer than three parts nothing opens; e.g. the parts 12, 3 and R4711 give
                // company 12, document type 3 and document id "R4711".
                if (arstrIDs == null || arstrIDs.Length < 3) return;
                // The form is created for the document type and shown before the record is read
                // into it.
                frmCalc frmDoc = new frmCalc(mclsAppSettings, DataHandler.CInt(arstrIDs[1]));
                frmDoc.Show();
                ScreenHandler.BringOpenFormToFront(frmDoc);
                frmDoc.ReadAndDisplayRecord(DataHandler.CInt(arstrIDs[0]), arstrIDs[2], ExHandler.enuExHandling.ShowMsgBox);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // Writes the registry key that makes the embedded web browser render as the installed IE 11 does.
        private static class WBEmulator
        {
            private const string cKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

            private static string ExeName
            {
                // Only the file name is used, so the value applies to every executable of that
                // name for the current user.
                get { return System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath); }
            }

            public static bool IsBrowserEmulationSet()
            {
                // Opens read-only under HKEY_CURRENT_USER; a missing key and a missing value for
                // this executable both count as not set.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(cKey))
                    return key != null && key.GetValue(ExeName) != null;
            }

            public static void SetBrowserEmulationVersion()
            {
                // CreateSubKey opens the key or creates it, and SetValue overwrites any earlier
                // value for this executable.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(cKey))
                    key.SetValue(ExeName, 11001, Microsoft.Win32.RegistryValueKind.DWord);
            }
        }

        // Five-day forecast of OpenWeatherMap (3-hour steps, metric); the app id comes from the
        // environment variable OPENWEATHERMAP_APPID.
        private sealed class OpenWeatherMap : IDisposable
        {
            public static string BaseUrl = "https://api.openweathermap.org/data/2.5/forecast";
            public List<ForeCast> ForeCasts;
            public string CurrentLocation = "";

            public class ForeCast
            {
                public DateTime Time;
                public string Condition = "", Wind = "", WindSpeed = "", Humidity = "", IconPath = "";
                public double TemperatureLow, TemperatureHigh;
            }

            public OpenWeatherMap(string sLocation)
            {
                // All work happens in the constructor, which blocks until the download finishes;
                // location and app id are escaped, and an unset variable sends an empty app id.
                string sUrl = BaseUrl + "?mode=xml&units=metric&lang=de&q=" + Uri.EscapeDataString(sLocation ?? "")
                    + "&appid=" + Uri.EscapeDataString(Environment.GetEnvironmentVariable("OPENWEATHERMAP_APPID") ?? "");
                XmlDocument doc = new XmlDocument();
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    doc.LoadXml(wc.DownloadString(sUrl));
                }
                XmlNode nName = doc.SelectSingleNode("/weatherdata/location/name");
                XmlNode nCountry = doc.SelectSingleNode("/weatherdata/location/country");
                // CurrentLocation becomes "Name, Country", only the name when there is no country
                // node, and stays empty without a name node.
                if (nName != null) CurrentLocation = nName.InnerText + (nCountry != null ? ", " + nCountry.InnerText : "");
                List<ForeCast> list = new List<ForeCast>();
                foreach (XmlNode t in doc.SelectNodes("/weatherdata/forecast/time"))
                {
                    ForeCast f = new ForeCast();
                    // The from attribute is read as UTC and converted to local time, so
                    // GetFirstItemAfter12 compares local dates and hours.
                    f.Time = DateTime.Parse(Attr(t, "from"), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).ToLocalTime();
                    XmlNode n = t.SelectSingleNode("symbol");
                    f.Condition = Attr(n, "name");
                    // IconPath stays empty when the entry has no symbol node; otherwise it is
                    // built from the symbol's var attribute.
                    if (n != null) f.IconPath = "https://openweathermap.org/img/w/" + Attr(n, "var") + ".png";
                    n = t.SelectSingleNode("temperature");
                    // Missing or unparsable temperatures become 0 through Num.
                    f.TemperatureLow = Num(Attr(n, "min"));
                    f.TemperatureHigh = Num(Attr(n, "max"));
                    f.Wind = "Wind: " + Attr(t.SelectSingleNode("windDirection"), "name");
                    f.WindSpeed = Attr(t.SelectSingleNode("windSpeed"), "mps") + " m/s";
                    n = t.SelectSingleNode("humidity");
                    f.Humidity = "Luftfeuchtigkeit: " + Attr(n, "value") + " " + Attr(n, "unit");
                    list.Add(f);
                }
                // ForeCasts stays null when the response holds no time entries, so callers must
                // check it before GetFirstItemAfter12.
                if (list.Count > 0) ForeCasts = list;
            }

            // The first forecast of the day from noon on, or the day's last one.
            public ForeCast GetFirstItemAfter12(DateTime day)
            {
                // Example: entries at 09:00, 12:00 and 15:00 on the day return the 12:00 one;
                // entries only from 03:00 to 09:00 return 09:00; a day without entries returns the
                // last forecast of the list.
                ForeCast last = null;
                foreach (ForeCast f in ForeCasts)
                {
                    if (f.Time.Date != day.Date) continue;
                    if (f.Time.Hour >= 12) return f;
                    last = f;
                }
                return last ?? ForeCasts[ForeCasts.Count - 1];
            }

            private static string Attr(XmlNode n, string name)
            {
                // Returns an empty string for a null node or an absent attribute, which the
                // callers then show or parse as is.
                return n != null && n.Attributes[name] != null ? n.Attributes[name].Value : "";
            }

            private static double Num(string s)
            {
                double d;
                // Parses with the invariant culture so "12.5" reads as 12.5 under a German locale
                // too.
                return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            }

            public void Dispose()
            {
                // Only drops the forecast list.
                ForeCasts = null;
            }
        }
    }
}
