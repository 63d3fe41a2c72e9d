/*
 * Sends an address query to the Nominatim geocoder over HTTP and maps its JSON array onto
 * GeocodeResponse objects with coordinates and display name.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace ZallaFen.OpenStreetMap
{
    // One hit of the OpenStreetMap (Nominatim) geocoder.
    public class GeocodeResponse
    {
        [JsonProperty("lat")]
        public double Latitude { get; set; }

        [JsonProperty("lon")]
        public double Longitude { get; set; }

        [JsonProperty("display_name")]
        public string DisplayName { get; set; }
    }

    public static class OpenMapCalls
    {
        /// <summary>
        /// The field is public and writable, so another endpoint taking the same query parameters
        /// can be set.
        /// </summary>
        public static string BaseUrl = "https://nominatim.openstreetmap.org/search";

        // Looks an address up; null when the service can't be reached.
        public static GeocodeResponse[] GetGeocodeFromAdress(string query)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.UserAgent] = "ZenlaVik";
                    // The query is URL-escaped and a null query becomes an empty search. At most
                    // five hits are requested, in JSON.
                    string json = wc.DownloadString(BaseUrl + "?format=json&limit=5&q=" + Uri.EscapeDataString(query ?? ""));
                    return JsonConvert.DeserializeObject<GeocodeResponse[]>(json);
                }
            }
            catch (Exception)
            {
                // Network, HTTP and JSON errors all end here, so callers can't tell from null
                // which one occurred.
                return null;
            }
        }
    }
}
