/*
 * Json.NET targets for API replies: a full completion with choices, two streamed chunk shapes and
 * the model list, plus the engine names and token limits the client compares against. A full
 * reply's choice holds either text for text completion or message for chat. A chat chunk carries
 * delta, while an instruct chunk carries text. The ToString overrides pick the first choice's text
 * by these same rules.
 */
namespace BelmeTo
{
    public class OpenAIResponse
    {
        public string id { get; set; }
        [Newtonsoft.Json.JsonProperty("object")]
        public string object1 { get; set; }
        public string created { get; set; }
        public string model { get; set; }
        public OpenAIChoice[] choices { get; set; }
        /// <summary>
        /// Prefers text and falls back to message content, so an empty text with a null message
        /// yields ""; a missing or empty choices array yields a notice naming the id.
        /// </summary>
        public override string ToString()
        {
            string retVal = "";
            if (choices != null && choices.Length > 0)
            {
                if (string.IsNullOrEmpty(choices[0].text))
                {
                    if (choices[0].message != null)
                    {
                        retVal = choices[0].message.content;
                    }
                }
                else
                {
                    retVal = choices[0].text;
                }
            }
            else
            {
                retVal = string.Format("OpenAIResponse {0} hat keinen gültigen Wert", this.id);
            }
            return retVal;
        }
    }

    public class OpenAIResponseChunk
    {
        public string id { get; set; }
        [Newtonsoft.Json.JsonProperty("object")]
        public string object1 { get; set; }
        public string created { get; set; }
        public string model { get; set; }
        public OpenAIChunkChoice[] choices { get; set; }
        /// <summary>
        /// Yields the first choice's delta content; a choice without delta gives "" and a missing
        /// or empty choices array gives the notice with the id.
        /// </summary>
        public override string ToString()
        {
            string retVal = "";
            if (choices != null && choices.Length > 0)
            {
                if (choices[0].delta != null)
                {
                    retVal = choices[0].delta.content;
                }
            }
            else
            {
                retVal = string.Format("OpenAIResponseChunk {0} hat keinen gültigen Wert", this.id);
            }
            return retVal;
        }
    }

    public class OpenAIResponseCompletionChunk
    {
        public string id { get; set; }
        [Newtonsoft.Json.JsonProperty("object")]
        public string object1 { get; set; }
        public string created { get; set; }
        public string model { get; set; }
        public OpenAIChunkCompletionChoice[] choices { get; set; }
        /// <summary>
        /// Same rule for the instruct stream, reading text instead of delta.
        /// </summary>
        public override string ToString()
        {
            string retVal = "";
            if (choices != null && choices.Length > 0)
            {
                if (choices[0].text != null)
                {
                    retVal = choices[0].text;
                }
            }
            else
            {
                retVal = string.Format("OpenAIResponseChunk {0} hat keinen gültigen Wert", this.id);
            }
            return retVal;
        }
    }

    /// <summary>
    /// finish_reason is what the client stores as its last finish reason; "stop" is the value
    /// LastPromptComplete treats as complete.
    /// </summary>
    public class OpenAIChoice
    {
        public string text { get; set; }
        public int index { get; set; }
        public string logprobs { get; set; }
        public string finish_reason { get; set; }
        public OpenAIRequestMessage message { get; set; }
    }

    /// <summary>
    /// Streamed chat choice: delta carries only the new piece of text, which the stream processor
    /// appends to the answer at index.
    /// </summary>
    public class OpenAIChunkChoice
    {
        public int index { get; set; }
        public string logprobs { get; set; }
        public string finish_reason { get; set; }
        public OpenAIRequestChunkMessage delta { get; set; }
    }

    public class OpenAIChunkCompletionChoice
    {
        public int index { get; set; }
        public string logprobs { get; set; }
        public string finish_reason { get; set; }
        public string text { get; set; }
    }

    /// <summary>
    /// Wrapper for the models list; the client keeps only data.
    /// </summary>
    class OpenAIEngineList
    {
        [Newtonsoft.Json.JsonProperty("object")]
        public string object1 { get; set; }
        public OpenAIEngine[] data { get; set; }
    }

    public class OpenAIEngine
    {
        public string id { get; set; }
        [Newtonsoft.Json.JsonProperty("object")]
        public string object1 { get; set; }
        public string created { get; set; }
        public string owned_by { get; set; }
        
        public string root { get; set; }
        
        public string parent { get; set; }

        public override string ToString()
        {
            return "ID: " + id;
        }
    }

    /// <summary>
    /// Names are matched exactly by switch and Equals; a name outside this set reaches the chat
    /// branches only through the "gpt", "o1" and "o3" tests in the client.
    /// </summary>
    public static class OpenAISupportedEngines
    {
        public const string GPT35Turbo = "gpt-3.5-turbo";
        public const string GPT35Turbo16k = "gpt-3.5-turbo-16k";
        public const string GPT35TurboInstruct = "gpt-3.5-turbo-instruct";

        public const string GPT4 = "gpt-4";
        public const string GPT432k = "gpt-4-32k";
        public const string GPT4Turbo = "gpt-4-turbo";

        public const string GPT4o = "gpt-4o";
        public const string GPT4omini = "gpt-4o-mini";
        
        public const string GPTo1mini = "o1-mini";
        public const string GPTo3mini = "o3-mini";
        /// <summary>
        /// This name is not among the chat cases in GetRequestBody; as an o1 name it still gets the
        /// chat body.
        /// </summary>
        public const string GPTo1 = "o1-preview";

        /// <summary>
        /// Returns the token figure for a known name and 0 for any other, e.g. "gpt-4-32k" gives
        /// 32768 and "gpt-4.1" gives 0, so callers must treat 0 as unknown.
        /// </summary>
        public static int MaxTokens(string engine)
        {
            // https://platform.openai.com/docs/models/model-endpoint-compatibility
            // für die aktuell bereitgestellten Modelle
            int retVal = 0;
            switch (engine)
            {
                case GPT35Turbo:
                case GPT35TurboInstruct:
                    retVal = 4096;
                    break;
                case GPT35Turbo16k:
                    retVal = 16384;
                    break;
                case GPT4:
                    retVal = 8192;
                    break;
                case GPT432k:
                    retVal = 32768;
                    break;
                case GPT4Turbo:
                case GPT4o:
                case GPT4omini:
                case GPTo1mini:
                case GPTo3mini:
                case GPTo1:
                    retVal = 128000;
                    break;
            }
            return retVal;
        }
    }
}
