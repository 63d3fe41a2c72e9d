/*
 * CheckVat builds a SOAP 1.1 checkVat envelope from CountryCode and VATNumber and posts it to
 * ServiceUrl with HttpWebRequest. It then reads valid, name and address from the checkVatResponse
 * element into the result properties, which have private setters. The call is synchronous and
 * blocks until the service answers.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ZenlaVik
{
    // Checks a VAT number (UID) with the EU's VIES service; the registered name and address come back with a valid number.
    public class SDVatCheck
    {
        private const string csServiceUrl = "https://ec.europa.eu/taxation_customs/vies/services/checkVatService";

        // The service's address (IniValues.VatCheckUrl); the EU's own by default.
        public static string ServiceUrl = csServiceUrl;
        public string CountryCode { get; set; } = "";
        public string VATNumber { get; set; } = "";
        public bool IsValid { get; private set; }
        public string Name { get; private set; } = "";
        public string Address { get; private set; } = "";

        public void CheckVat()
        {
            // Results are cleared first. If the request throws or the answer is empty, the object
            // never keeps the previous number's name or address.
            IsValid = false;
            Name = "";
            Address = "";
            string number = (VATNumber ?? "").Trim();
            // A number written with its country prefix (ATU12345678) is sent without it.
            if (number.Length > 2 && number.Substring(0, 2).ToUpper() == (CountryCode ?? "").ToUpper())
                number = number.Substring(2);
            XNamespace ns = "urn:ec.europa.eu:taxud:vies:services:checkVat:types";
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            string request = new XElement(soap + "Envelope", new XElement(soap + "Body",
                new XElement(ns + "checkVat", new XElement(ns + "countryCode", (CountryCode ?? "").ToUpper()), new XElement(ns + "vatNumber", number)))).ToString();
            // OR-ing adds TLS 1.2 to the process-wide protocol set and leaves the protocols
            // already enabled in place.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(ServiceUrl);
            web.Method = "POST";
            web.ContentType = "text/xml; charset=utf-8";
            // The service is sent an empty SOAPAction header with the POST.
            web.Headers.Add("SOAPAction", "");
            byte[] data = Encoding.UTF8.GetBytes(request);
            using (Stream s = web.GetRequestStream())
                s.Write(data, 0, data.Length);
            // Network faults and HTTP error statuses surface as exceptions from GetResponse, and
            // CheckVat does not catch them.
            using (WebResponse resp = web.GetResponse())
            using (Stream s = resp.GetResponseStream())
            {
                XElement answer = XDocument.Load(s).Descendants(ns + "checkVatResponse").FirstOrDefault();
                // A reply without a checkVatResponse element leaves IsValid false and Name and
                // Address empty.
                if (answer == null)
                    return;
                // Only the exact text true counts as valid. A missing element casts to null and
                // leaves IsValid false.
                IsValid = (string)answer.Element(ns + "valid") == "true";
                Name = ((string)answer.Element(ns + "name") ?? "").Trim();
                Address = ((string)answer.Element(ns + "address") ?? "").Trim();
            }
        }
    }
}
