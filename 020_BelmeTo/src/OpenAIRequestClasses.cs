/*
 * Json.NET shapes for chat bodies: OpenAIBaseRequest holds model and messages and is sent alone
 * for o1/o3 names, while OpenAIRequest adds the sampling and stream fields.
 */
namespace BelmeTo
{
    public class OpenAIRequestMessage
    {
        public string role { get; set; }
        public string content { get; set; }
    }

    public class OpenAIRequestChunkMessage
    {
        public string content { get; set; }
    }

    class OpenAIRequest : OpenAIBaseRequest
    {
        public int max_tokens { get; set; }
        public int n { get; set; }
        public double temperature { get; set; }
        public bool stream { get; set; }
    }

    class OpenAIBaseRequest
    {
        public string model { get; set; }
        public OpenAIRequestMessage[] messages { get; set; }
    }

}
