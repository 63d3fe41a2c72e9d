/*
 * Geocodes a place name through the Google Maps geocoding XML service and opens Google Maps pages
 * in the default browser. The constructor normalizes the place text with ParseLocation and
 * downloads the response once; Status, Latitude, Longitude and AdressFormated then read their
 * value from that XML on first access and cache it as a string. If the download or the parse fails
 * the document stays null and each property returns an empty string. The static URL helpers need
 * no lookup.
 */
using System;
using System.Text;

using System.Xml;
using System.Net;
using System.Diagnostics;

namespace ZallaFen
{
	public class GoogleMaps : IDisposable
	{
		#region Properties

        public static string ApiKey = "YOUR_GOOGLE_MAPS_API_KEY";

		#endregion

		#region Private Vars
        
		
		/// <summary>
		/// Stays null when the download or the XML parse fails; NodeList then returns null and the
		/// properties fall back to empty strings.
		/// </summary>
		private XmlDocument _doc = null;
		private Encoding _enc = Encoding.UTF8;
		
		/// <summary>
		/// An empty string marks a value as not read yet, so a value that is really empty is
		/// searched for again in the document on every access.
		/// </summary>
		private string _sLocation = "";
		private string _status = "";
		private string _latitude = "";
		private string _longitude = "";
		private string _adressFormated = "";

		#endregion

		#region Konstruktor & Destruktor

		/// <summary>
        /// Konstruktor - Daten von Adresse besorgen
		/// </summary>
        public GoogleMaps(string Place)
		{
            // The normalized text is placed into the request URL as it is, with spaces and commas
            // already turned into '+'.
            _sLocation = ParseLocation(Place);
            Init();
        }

        private void Init()
        {

            //quarry the google service

            string sURL = @"https://maps.google.com/maps/api/geocode/xml?address=" + _sLocation
                + "&language=de&sensor=false&key=" + ApiKey;

            RoutinesWin32.PrepareWebClientForSSL();
            WebClient client = new WebClient();
            string data = "";
            try
            {
                byte[] aByteData = client.DownloadData(sURL);
                data = _enc.GetString(aByteData);

                _doc = new XmlDocument();
                // No external resources such as DTDs are fetched while the response is loaded.
                _doc.XmlResolver = null;
                _doc.LoadXml(data);
                client.Dispose();
            }
            catch (WebException )
            {

            }
            catch (Exception )
            {
                //keine Verbindung
            }
        }
		#endregion

		/// <summary>
		/// Only drops the parsed document; values already cached stay readable, others now come
		/// back empty.
		/// </summary>
		public void Dispose()
		{
			_doc = null;
		}
		#region Eigenschaften

		/// <summary>
        /// daten von google erhalten Daten analysieren
		/// </summary>
		public string Status
		{
			get
			{
				if (_status == "")
				{
					try
					{
                        System.Xml.XmlNodeList nodes = NodeList("GeocodeResponse");
						if (ListCount(nodes) > 0)
						{
							// Reads the status child of the last GeocodeResponse element;
							// ShowInBrowser compares it with "OK".
							foreach (XmlNode node in nodes.Item(nodes.Count - 1).ChildNodes)
							{
								if (node.Name == "status")
								{
									_status = node.InnerText;
									break;
								}
							}
						}
                        return _status;
					}
					catch (Exception)
					{
						_status = "";
                        return "";
					}
				}
				else
				{
					return _status;
				}
			}
		}		
		/// <summary>
        /// Länge (x-Koordinate)
		/// </summary>
		public string Longitude
		{
			get
			{
				if (_longitude == "")
				{
					try
					{
						// This takes the first location element in the document, as
						// AdressFormated takes the first formatted_address.
						XmlNodeList nodes = NodeList("location");
						if (ListCount(nodes) > 0)
						{
							foreach (XmlNode node in nodes.Item(0).ChildNodes)
							{
								if (node.Name == "lng")
								{
									_longitude = node.InnerText;
									break;
								}
							}
						}
                        return _longitude;
					}
					catch (Exception)
					{
						_longitude = "";
                        return "";
					}
				}
				else
				{
					return _longitude;
				}
			}
		}		
		/// <summary>
        /// Breite (y-Koordinate)
		/// </summary>
		public string Latitude
		{
			get
			{
				if (_latitude == "")
				{
					try
					{
						XmlNodeList nodes = NodeList("location");
						if (ListCount(nodes) > 0)
						{
							foreach (XmlNode node in nodes.Item(0).ChildNodes)
							{
								if (node.Name == "lat")
								{
									_latitude = node.InnerText;
									break;
								}
							}
						}
                        return _latitude;

					}
					catch (Exception)
					{
						_latitude = "";
                        return "";

					}
				}
				else
				{
                    return _latitude;
				}
  		
			}
		}
		/// <summary>
        /// Formatierte Adresse liefern
		/// </summary>
		public string AdressFormated
		{
			get
			{
				if (_adressFormated == "")
				{
					// Has no try/catch of its own, since NodeList already catches lookup errors.
					XmlNodeList nodes = NodeList("formatted_address");
					if (ListCount(nodes) > 0)
					{
						_adressFormated = nodes.Item(0).InnerText;
					}
					return _adressFormated;
				}
				else
				{
					return _adressFormated;
				}
			}
		}		

		#endregion
        #region Methoden
        /// <summary>
        /// Gibt die gesamte Anfrage im Browser aus
        /// </summary>
        public void ShowInBrowser()
        {
            // Opens the map only when the status is OK, ignoring letter case.
            if (Status.ToUpper() == "OK")
            {
                System.Diagnostics.Process.Start("http://maps.google.de/?saddr=" + Latitude + "," +
                Longitude + "&language=de");
            }
        }

        public void ShowInBrowser(string ToAdress)
        {
            if (Status.ToUpper() == "OK")
            {
                // Uses the geocoded coordinates as the start, so the route begins at the looked-up
                // point rather than at the original text.
                ShowInBrowser(Latitude + "," + Longitude, ToAdress);
            }
        }

        public static void ShowInBrowser(string FromAdress, string ToAdress)
        {
            Process.Start("http://maps.google.de/?saddr=" + ParseLocation(FromAdress) + "&daddr=" + ParseLocation(ToAdress) + "&language=de");
        }
        /// <summary>
        /// Returns an empty string when no start is given; an empty destination yields a link with
        /// only a start.
        /// </summary>
        public static string GetGoogleUrl(string FromAdress, string ToAdress)
        {
            string url = "";
            if (FromAdress != "")
            {
                url = "http://maps.google.de/?saddr=" + ParseLocation(FromAdress);
                if (ToAdress != "")
                {
                    url += "&daddr=" + ParseLocation(ToAdress) + "&language=de";
                }
                else
                {
                    url += "&language=de";
                }
            }
            return url;
        }
        /// <summary>
        /// Example: "München, Marienplatz" becomes "Muenchen++Marienplatz", since the comma and the
        /// space each become '+'.
        /// </summary>
        private static string ParseLocation(string Location)
        {
            return Location.Replace("ä", "ae").Replace("ü", "ue").Replace("ö", "oe").Replace(" ", "+").Replace(",", "+");
        }
        #endregion
        #region private Code
        /// <summary>
        /// An empty search name returns every element; a null document or any error returns null,
        /// which ListCount counts as zero.
        /// </summary>
        private XmlNodeList NodeList(string sSearchName)
		{
				try
				{
					XmlNodeList nodes = null;
					if (_doc != null)
					{
						if (sSearchName == "")
						{
							nodes = _doc.GetElementsByTagName("*");
						}
						else
						{
							nodes = _doc.GetElementsByTagName(sSearchName);
						}
					}
					return nodes;
				}
				catch
				{
					return null;
				}
		}
		
		private int ListCount(XmlNodeList list)
		{
			if (list != null)
				return list.Count;
			return 0;
		}
		#endregion
    }
}
