/*
 * Json.NET targets for the files endpoint: OpenAIFileList wraps the data array the client caches,
 * OpenAIFile is one record, and the key "object" maps to object1 because object is a C# keyword.
 */
namespace BelmeTo
{
    class OpenAIFileList
    {
        [Newtonsoft.Json.JsonProperty("object")]
        public string object1 { get; set; }
        public OpenAIFile[] data { get; set; }
    }

    public class OpenAIFile
    {
        public string id { get; set; }
        [Newtonsoft.Json.JsonProperty("object")]
        public string object1 { get; set; }
        public string created_at { get; set; }
        public string bytes { get; set; }
        public string filename { get; set; }
        public string purpose { get; set; }

        public override string ToString()
        {
            return "ID: " + id + ", Filename: " + filename;
        }
    }
}
