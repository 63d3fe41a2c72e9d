using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace ZallaFen
{
    // The euro reference rates of the European Central Bank (EZB), read from its daily feed.
    public class EZBCurrencies : IDisposable
    {
        private const string csFeedUrl = "https://www.ecb.europa.eu/stats/eurofxref/eurofxref-daily.xml";
        private WebClient mclsWeb = new WebClient();
        private string msFeedUrl;

        // sFeedUrl: the address of the feed (IniValues.CurrencyFeedUrl); the bank's own by default.
        public EZBCurrencies(string sFeedUrl = csFeedUrl)
        {
            msFeedUrl = sFeedUrl;
        }

        // The day the rates were set by the bank (today until the list has been read).
        public DateTime Abrufdatum { get; private set; } = DateTime.Today;

        // One row per currency: Kuerzel (ISO code), Name, Kurs (units for one euro).
        public DataTable GetWaehrungsliste()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            XDocument doc = XDocument.Parse(mclsWeb.DownloadString(msFeedUrl));
            XElement day = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "Cube" && e.Attribute("time") != null);
            DataTable dt = new DataTable("Waehrungen");
            dt.Columns.Add("Kuerzel", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Kurs", typeof(double));
            if (day == null)
                return dt;
            Abrufdatum = DateTime.ParseExact((string)day.Attribute("time"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            foreach (XElement c in day.Elements().Where(e => e.Attribute("currency") != null))
            {
                string code = (string)c.Attribute("currency");
                dt.Rows.Add(code, CurrencyName(code), double.Parse((string)c.Attribute("rate"), CultureInfo.InvariantCulture));
            }
            return dt;
        }

        private static string CurrencyName(string code)
        {
            RegionInfo region = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(ci => { try { return new RegionInfo(ci.Name); } catch (ArgumentException) { return null; } })
                .FirstOrDefault(r => r != null && r.ISOCurrencySymbol == code);
            return region != null ? region.CurrencyEnglishName : code;
        }

        public void Dispose()
        {
            if (mclsWeb != null)
                mclsWeb.Dispose();
            mclsWeb = null;
        }
    }
}
