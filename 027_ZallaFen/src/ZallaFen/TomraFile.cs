using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZallaFen
{
    // The barcode of a deposit return receipt of a Tomra machine: digits only, store id (4),
    // machine setup id (2) and the receipt's reference id (the rest, at least 4 digits). The
    // receipt file on the machine's FTP server is named store id + setup id + reference id.
    public class TomraBarcode
    {
        public TomraBarcode(string barcode)
        {
            string s = (barcode ?? "").Trim();
            IsValidBarcode = s.Length >= 10 && s.All(char.IsDigit);
            if (IsValidBarcode)
            {
                StoreId = s.Substring(0, 4);
                SetupId = s.Substring(4, 2);
                ReferenceId = s.Substring(6);
            }
        }

        public bool IsValidBarcode { get; private set; }
        public string StoreId { get; private set; } = "";
        public string SetupId { get; private set; } = "";
        public string ReferenceId { get; private set; } = "";
    }

    // One returned container kind of a receipt: article number, count, deposit per piece and total.
    public class TomraLine
    {
        public string ArticleNumber { get; set; }
        public string ArticleCount { get; set; }
        public double DepositValue { get; set; }
        public double DepositValueTotal { get; set; }
    }

    // A receipt file (.ler): one line per article, fields separated by ';' (or tabs):
    // article number; count; deposit per piece; total. Lines that are not of this form are skipped.
    public class TomraFile
    {
        public List<TomraLine> Lines { get; } = new List<TomraLine>();

        public TomraFile(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] parts = line.Split(';', '\t');
                if (parts.Length < 4 || !DataHandler.IsNumeric(parts[1].Trim())) continue;
                double piece = Amount(parts[2]), total = Amount(parts[3]);
                Lines.Add(new TomraLine { ArticleNumber = parts[0].Trim(), ArticleCount = parts[1].Trim(), DepositValue = piece, DepositValueTotal = total });
            }
        }

        // Amounts are read with '.' or ',' as the decimal separator.
        private static double Amount(string s)
        {
            double d;
            return double.TryParse(s.Trim().Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }
    }
}
