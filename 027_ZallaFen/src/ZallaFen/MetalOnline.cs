/*
 * Downloads one day's metal price list as text and turns it into a DataTable of name, price per
 * 100 kg and price per kg. The address comes from SourceUrl, which starts out from the environment
 * variable ZALLAFEN_METAL_URL. A "{date}" placeholder in it is filled from UsedDate. One WebClient
 * serves the object's whole life and is released by Dispose.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;

namespace ZallaFen
{
    // The metal price list of a day, read from the price source set in SourceUrl: a text list with one
    // metal a line, "Name;Preis;PreisProKG" (price per 100 kg and per kg, decimal point or comma).
    public class MetalOnline : IDisposable
    {
        public static string SourceUrl { get; set; } = Environment.GetEnvironmentVariable("ZALLAFEN_METAL_URL") ?? "";

        private WebClient mClient = new WebClient();

        public MetalOnline(DateTime date)
        {
            // Only the day counts; any time part is dropped.
            UsedDate = date.Date;
        }

        public DateTime UsedDate { get; private set; }

        public DataTable GetMetallliste()
        {
            // The check runs before any download, so an unset source fails at once.
            if (string.IsNullOrEmpty(SourceUrl))
                throw new InvalidOperationException("Keine Quelle für die Metallpreise eingestellt (MetalOnline.SourceUrl).");
            DataTable dt = new DataTable("Metallliste");
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Preis", typeof(double));
            dt.Columns.Add("PreisProKG", typeof(double));
            // "{date}" becomes UsedDate as yyyy-MM-dd; a URL without the placeholder is used as
            // is.
            string url = SourceUrl.Replace("{date}", UsedDate.ToString("yyyy-MM-dd"));
            using (StringReader rdr = new StringReader(mClient.DownloadString(url)))
            {
                string line;
                while ((line = rdr.ReadLine()) != null)
                {
                    string[] a = line.Split(';');
                    double p100, pKg;
                    // Lines with fewer than three fields or unreadable numbers are skipped without
                    // error. For example, "Cu;812,50;8,125" gives ("Cu", 812.5, 8.125), while a
                    // heading line is dropped.
                    if (a.Length >= 3 && TryNum(a[1], out p100) && TryNum(a[2], out pKg))
                        dt.Rows.Add(a[0].Trim(), p100, pKg);
                }
            }
            return dt;
        }

        private static bool TryNum(string s, out double d)
        {
            return double.TryParse(s.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        public void Dispose()
        {
            if (mClient != null)
                mClient.Dispose();
            mClient = null;
        }
    }
}
