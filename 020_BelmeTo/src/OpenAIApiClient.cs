/*
 * Sends prompts to an OpenAI-style HTTP API and keeps the conversation that later requests replay.
 * GetRequestUrlFromType picks the endpoint from the engine name. GetRequestBody builds either a
 * chat body holding every stored prompt and answer plus the new prompt, or a text body with the
 * prompt alone. GetRequest adds the auth headers, and GetResponse or GetResponseStream sends the
 * body. The blocking path parses one reply; the streaming path feeds raw text into an
 * OpenAIStreamProcessor and raises an event per read and one at the end. Both paths append to the
 * shared history and log lists and set the last finish reason.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using Newtonsoft.Json;
using ZallaFen;
namespace BelmeTo
{
    public class OpenAIApiClient
    {
        /// <summary>
        /// Raised after each read of the streaming response, on whichever thread runs
        /// StartCompletionResultStreaming; the event's Processor already holds that read's parsed
        /// text.
        /// </summary>
        public event EventHandler<OpenAIStreamingEventArgs> OpenAIChunk_Recieved;
        /// <summary>
        /// Raised once after the stream ends or is cancelled, with prompt and answer already
        /// stored; not raised when the stream could not be opened or processing threw.
        /// </summary>
        public event EventHandler<OpenAIStreamingEventArgs> OpenAIStreaming_Finished;


        private readonly string _apiKey;
        private readonly string _organization;
        /// <summary>
        /// Copied into the stream field of the text template and of the OpenAIRequest chat body;
        /// o1/o3 chat bodies have no such field.
        /// </summary>
        private bool _useStreaming;
        /// <summary>
        /// Null until the first read of Engines or Files; UploadFile and DeleteFile reset _files to
        /// null so the next read of Files fetches the list again.
        /// </summary>
        private List<OpenAIEngine> _engines;
        private List<OpenAIFile> _files;
        /// <summary>
        /// Finish reason of the most recent completion; it starts empty, so LastPromptComplete is
        /// false before any call.
        /// </summary>
        private string _sLastFinisedReason = "";

        /// <summary>
        /// Address of the API for new clients: the app setting "OpenAIBaseUrl" when given (a run
        /// or a test points it at a local server), otherwise the OpenAI service.
        /// </summary>
        public static string DefaultBaseUrl = System.Configuration.ConfigurationManager.AppSettings["OpenAIBaseUrl"] ?? "https://api.openai.com/";

        /// <summary>
        /// Copied from DefaultBaseUrl when the client is created, so later changes to the static
        /// reach only new clients; unlike the setter, this start value gets no trailing slash
        /// added.
        /// </summary>
        private string _baseUrl = DefaultBaseUrl;

        public string BaseUrl
        {
            get { return _baseUrl; }
            // Endpoint paths are appended directly, so a value without a final slash gets one and
            // appending "v1/models" still yields a proper path; a null value throws here.
            set { _baseUrl = value.EndsWith("/") ? value : value + "/"; }
        }
        /// <summary>
        /// Body for engines sent to the text completion endpoint; GetRequestBodyTextCompletition
        /// fills the four placeholders by plain string replacement, so the prompt must already be
        /// JSON-escaped.
        /// </summary>
        private readonly string _requestBodyTextCompletition = "{\"prompt\": \"{prompt}\", \"temperature\": {temperature}, \"max_tokens\": {maxTokens}, \"stream\": {stream}}";

        /// <summary>
        /// Inserted into every URL as "v" plus the number, e.g. 1 gives "v1/files".
        /// </summary>
        private int _version = 1;
        private int _maxTokens = 2500;
        private double _temperature = 0.5;
        private int _topP = 1;
        private int _n = 1;
        /// <summary>
        /// Decides both endpoint and body shape; names are compared exactly and case-sensitively
        /// against OpenAISupportedEngines, and by a "gpt" substring test and "o1"/"o3" prefix
        /// tests.
        /// </summary>
        private string _engine = "gpt-3.5-turbo";

        /// <summary>
        /// _prompts and _answers form the history GetRequestBody replays; completed calls append
        /// one of each, while InsertPrompt and InsertAnswer can add them separately.
        /// </summary>
        private List<string> _prompts = new List<string>();
        private List<string> _answers = new List<string>();
        private List<string> _errors = new List<string>();
        /// <summary>
        /// Request bodies, response texts and error texts are only appended, never trimmed, for the
        /// client's lifetime.
        /// </summary>
        private List<string> _requests = new List<string>();
        private List<string> _responses = new List<string>();
        /// <summary>
        /// Hand-over slots for the background streaming thread, since ThreadStart passes no
        /// arguments; each StartCompletionResultStreamingTask call overwrites them.
        /// </summary>
        private string _streamingPrompt = "";
        private string _streamingId = "";

        #region constructor

        public OpenAIApiClient(string apiKey, string organization)
        {
            _apiKey = apiKey;
            _organization = organization;
            RoutinesWin32.PrepareWebClientForSSL();
        }

        #endregion
        #region properties

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Engine
        {
            get { return _engine; }
            set { _engine = value; }
        }

        public int MaxTokens
        {
            get { return _maxTokens; }
            set { _maxTokens = value; }
        }

        public int TopP
        {
            get { return _topP; }
            set { _topP = value; }
        }

        public int N
        {
            get { return _n; }
            set { _n = value; }
        }

        public bool UseStream
        {
            get { return _useStreaming; }
            set { _useStreaming = value; }
        }

        public double Temperature
        {
            get { return _temperature; }
            set { _temperature = value; }
        }

        public List<string> Prompts
        {
            // Returns the live list, so callers can edit the history that the next chat body
            // replays.
            get { return _prompts; }
        }

        public List<string> Answers
        {
            get { return _answers; }
        }
        public List<string> Errors
        {
            get { return _errors; }
        }
        public List<string> Requests
        {
            get { return _requests; }
        }
        public List<string> Responses
        {
            get { return _responses; }
        }

        public List<OpenAIEngine> Engines
        {
            get
            {
                // When the fetch leaves _engines null, the getter returns null and the next read
                // fetches again.
                if (_engines == null)
                    FillListEngines();
                return _engines;
            }
        }

        public List<OpenAIFile> Files
        {
            get
            {
                if (_files == null)
                    FillListFiles();
                return _files;
            }
        }

        public bool LastPromptComplete
        {
            // Only "stop" counts as complete; another reason such as "length" leaves it false. The
            // error paths of the completion methods also set "stop", so check Errors to tell a
            // failure apart.
            get { return _sLastFinisedReason == "stop"; }
        }

        public string LastFinishedReason
        {
            get { return _sLastFinisedReason; }
        }

        #endregion
        #region public functions

        /// <summary>
        /// Posts the file as multipart/form-data and returns the id from the JSON reply; a missing
        /// file returns an empty string, and an HTTP error also returns it after logging the error
        /// body or message to Errors.
        /// </summary>
        public string UploadFile(string fileName, string purpose = "fine-tune")
        {
            string fileId = "";
            if (File.Exists(fileName))
            {
                string requestUrl = GetRequestUrlFromType(OpenAIRequestType.Files);
                // The boundary must also appear with "--" before each part and with "--" on both
                // sides after the last part.
                string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                HttpWebRequest request = GetRequest(requestUrl, "POST", "multipart/form-data; boundary=" + boundary);

                // The whole body is written before GetResponse sends it; errors while writing are
                // outside the try below and propagate to the caller.
                using (Stream requestStream = request.GetRequestStream())
                {
                    WriteFormFieldToRequest(requestStream, "purpose", purpose, boundary);
                    WriteFileToRequest(requestStream, fileName, boundary);
                    WriteToStream(requestStream, "--" + boundary + "--\r\n");
                }

                try
                {
                    using (WebResponse response = request.GetResponse())
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            OpenAIFile file = JsonConvert.DeserializeObject<OpenAIFile>(sr.ReadToEnd());
                            fileId = file.id;
                            // The cached file list no longer matches the server, so the next Files
                            // read refetches it.
                            _files = null;
                        }
                    }
                
                }
                catch (WebException ex)
                {
                    // An HTTP error status carries a response whose body is logged; without one,
                    // e.g. when no connection was made, only the exception message is logged.
                    if (ex.Response != null)
                    {
                        using (HttpWebResponse errResponse = (HttpWebResponse)ex.Response)
                        {
                            using (StreamReader reader = new StreamReader(errResponse.GetResponseStream()))
                            {
                                string sError = reader.ReadToEnd();
                                _errors.Add(sError);
                            }
                        }
                    }
                    else
                    {
                        _errors.Add(ex.Message);
                    }
                }
            }
            return fileId;
        }

        /// <summary>
        /// Sends DELETE to files/{fileId}; success turns true once UploadData returns, while an
        /// error status throws a WebException out of this method and keeps the cache.
        /// </summary>
        public bool DeleteFile(string fileId)
        {
            bool success = false;

            using (var client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/json");
                client.Headers.Add("Authorization", string.Format("Bearer {0}", _apiKey));
                if (!string.IsNullOrEmpty(_organization))
                {
                    client.Headers.Add("Organization", _organization);
                }

                string responseText = GetRequestUrlFromType(OpenAIRequestType.Files) + "/" + fileId;
                // UploadData with the DELETE verb and an empty body sends the request; the decoded
                // reply is not inspected.
                byte[] responseBytes = client.UploadData(responseText, "DELETE", new byte[0]);
                string resultJson = Encoding.UTF8.GetString(responseBytes);
                success = true;
            }

            if (success)
            {
                _files = null;
            }

            return success;
        }

        public int TokenCount(string prompt)
        {
            // Rough estimate of four characters per token over the whole request body, which for
            // chat engines includes the replayed history and JSON syntax: a 1000-character body
            // counts as 250.
            return GetRequestBody(prompt, _engine).Length / 4;
        }

        /// <summary>
        /// After this, chat bodies carry only the new prompt; Requests, Responses and Errors keep
        /// their entries.
        /// </summary>
        public void ClearPromptsAndAnswers()
        {
            _prompts.Clear();
            _answers.Clear();
        }

        /// <summary>
        /// Empty or null text is ignored so the history holds no blank turns; adding prompts
        /// without answers switches GetRequestBody to its unequal-count ordering.
        /// </summary>
        public void InsertPrompt(string prompt)
        {
            if (!string.IsNullOrEmpty(prompt))
            {
                this._prompts.Add(prompt);
            }
        }

        public void InsertAnswer(string answer)
        {
            if (!string.IsNullOrEmpty(answer))
            {
                _answers.Add(answer);
            }
        }

        /// <summary>
        /// Blocking call: the body is built from the history before the new prompt is stored, then
        /// prompt and first-choice answer are stored only when the reply has choices. Returns the
        /// parsed response, or null when parsing fails.
        /// </summary>
        public OpenAIResponse GetCompletionResult(string prompt)
        {
            OpenAIResponse result = null;

            string requestUrl = GetRequestUrlFromType(OpenAIRequestType.Completion);
            string requestBody = GetRequestBody(prompt, this._engine);
            this._requests.Add(requestBody);

            HttpWebRequest request = GetRequest(requestUrl, "POST", "application/json");
            // GetResponse returns the exception text instead of JSON on failure; text that isn't
            // JSON makes deserialization throw and so ends in the catch below, which logs it.
            string resultJson = GetResponse(request, requestBody);

            try
            {
                // immer einen neuen Reason setzen
                this._sLastFinisedReason = "";

                if (resultJson != null)
                {
                    result = JsonConvert.DeserializeObject<OpenAIResponse>(resultJson);
                    // A missing choices array throws here and lands in the catch; an empty one
                    // returns the response without touching history or finish reason.
                    if (result.choices.Length > 0)
                    {
                        this._prompts.Add(prompt);
                        // Text-completion replies fill text, chat replies fill message; when text
                        // is empty the message content is used, and if message is also null the
                        // prompt stays stored without an answer.
                        if (string.IsNullOrEmpty(result.choices[0].text))
                        {
                            if (result.choices[0].message != null)
                            {
                                this._answers.Add(result.choices[0].message.content);
                                _sLastFinisedReason = result.choices[0].finish_reason;
                            }
                        }
                        else
                        {
                            this._answers.Add(result.choices[0].text);
                            _sLastFinisedReason = result.choices[0].finish_reason;
                        }
                    }
                }
                else
                {
                    // A null body is logged and marked "stop" so LastPromptComplete reads true.
                    this._sLastFinisedReason = "stop";
                    this._errors.Add(resultJson);
                }

            }
            catch (Exception ex)
            {
                // Joins the received text and the exception message so Errors shows what failed to
                // parse.
                if (!string.IsNullOrEmpty(resultJson))
                    resultJson = resultJson + Environment.NewLine + ex.Message;
                else
                    resultJson = ex.Message;
                this._sLastFinisedReason = "stop";
                this._errors.Add(resultJson);
            }


            return result;
        }

        /// <summary>
        /// Runs the streaming call on a background thread and returns at once; results arrive
        /// through the two events. An empty prompt or id starts nothing, though both fields are
        /// still overwritten.
        /// </summary>
        public void StartCompletionResultStreamingTask(string prompt, string sId)
        {
            this._streamingId = sId;
            this._streamingPrompt = prompt;
            if (!string.IsNullOrEmpty(prompt) && !string.IsNullOrEmpty(sId))
            {
                try
                {
                    Thread runner = new Thread(new ThreadStart(StartCompletionResultStreamingTaskPrivate));
                    // A background thread does not keep the process alive, so a running stream
                    // ends with the application.
                    runner.IsBackground = true;
                    runner.Start();
                }
                catch (Exception exp)
                {
                    this._sLastFinisedReason = "stop";
                    this._errors.Add(exp.Message);
                }
            }
        }

        private void StartCompletionResultStreamingTaskPrivate()
        {
            StartCompletionResultStreaming(this._streamingPrompt, this._streamingId);
        }

        /// <summary>
        /// Streams on the calling thread: each read is decoded, handed to the processor and
        /// announced, then the first choice's full answer is stored with its prompt once the stream
        /// ends.
        /// </summary>
        public void StartCompletionResultStreaming(string prompt, string sId)
        {
            string requestUrl = GetRequestUrlFromType(OpenAIRequestType.Completion);
            string requestBody = GetRequestBody(prompt, this._engine);
            string sError = "";
            this._requests.Add(requestBody);

            HttpWebRequest request = GetRequest(requestUrl, "POST", "application/json");
            Stream responseStream = null;
            try
            {
                // The caller owns the returned stream; the finally block closes it on every path.
                responseStream = this.GetResponseStream(request, requestBody, ref sError);
                if (responseStream != null)
                {
                    byte[] buffer = new byte[1024];
                    int bytesRead;
                    Decoder decoder = Encoding.UTF8.GetDecoder();
                    char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buffer.Length)];

                    OpenAIStreamProcessor processor = new OpenAIStreamProcessor(_engine);

                    // Read runs before CancelStream is checked, so after a handler sets the flag
                    // one more block is read and dropped; zero bytes means the server closed the
                    // stream.
                    while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0 && !processor.CancelStream)
                    {
                        // A 1024-byte read can split a multibyte UTF-8 character; the decoder
                        // keeps the partial bytes until the rest arrives.
                        int charCount = decoder.GetChars(buffer, 0, bytesRead, chars, 0);
                        string responseChunk = new string(chars, 0, charCount);

                        // The processor joins text split across reads, so a JSON line cut at the
                        // 1024-byte border is parsed on the next call.
                        processor.AddChunk(responseChunk);

                        OpenAIStreamingEventArgs eChunk = new OpenAIStreamingEventArgs();
                        eChunk.ID = sId;
                        eChunk.Processor = processor;
                        OnOpenAIChunk_Recieved(eChunk);
                    }
                    // Only choice 0 is stored; if no chunk parsed, Answers is empty, indexing
                    // throws and the catch logs it with reason "stop", skipping the finished
                    // event.
                    string answer = processor.Answers[0];
                    this._prompts.Add(prompt);
                    this._answers.Add( answer );
                    this._responses.Add(processor.Answers[0]);
                    // Without a parsed finish reason, the previous call's reason stays in place.
                    if (processor.FinishedReasons.Count > 0)
                    {
                        _sLastFinisedReason = processor.FinishedReasons[0];
                    }
                    OpenAIStreamingEventArgs eAll = new OpenAIStreamingEventArgs();
                    eAll.ID = sId;
                    eAll.Processor = processor;
                    OnOpenAIStreamingFinished(eAll);
                }
                else
                {
                    // The stream could not be opened; sError holds the exception text from
                    // GetResponseStream.
                    this._sLastFinisedReason = "stop";
                    this._errors.Add(sError);
                }
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(sError))
                { 
                    sError = sError + Environment.NewLine + ex.Message;
                } 
                else
                {
                    sError = ex.Message;
                }
                this._sLastFinisedReason = "stop";
                this._errors.Add(sError);

            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Close();
                }
            }
        }
        #endregion
        #region events

        /// <summary>
        /// Copies the delegate first so an unsubscribe on another thread between the null check and
        /// the call cannot leave it null.
        /// </summary>
        protected virtual void OnOpenAIChunk_Recieved(OpenAIStreamingEventArgs e)
        {
            EventHandler<OpenAIStreamingEventArgs> handler = OpenAIChunk_Recieved;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnOpenAIStreamingFinished(OpenAIStreamingEventArgs e)
        {
            EventHandler<OpenAIStreamingEventArgs> handler = OpenAIStreaming_Finished;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
        #region HelperClasses

        /// <summary>
        /// Builds the endpoint from base URL, version and engine: with version 1, "gpt-4o" maps to
        /// "v1/chat/completions" and "gpt-3.5-turbo-instruct" to
        /// "v1/engines/gpt-3.5-turbo-instruct/completions"; an unhandled type returns an empty
        /// string.
        /// </summary>
        private string GetRequestUrlFromType(OpenAIRequestType type)
        {
            string retVal = String.Empty;

            switch (type)
            {
                case OpenAIRequestType.Completion:
                    {
                        // einige neue Engines sind gpt-x, die benötigen einen anderen Endpunt
                        if (this._engine.Contains("gpt") || this._engine.StartsWith("o1") || this._engine.StartsWith("o3"))
                        {
                            // gpt-3.5-turbo-instruct kann nicht aus den chat completition benutzt werden
                            if (this._engine == OpenAISupportedEngines.GPT35TurboInstruct)
                            {
                                retVal = _baseUrl + "v" + this._version.ToString() + "/engines/" + this._engine + "/completions";
                            }
                            else
                            {
                                retVal = this._baseUrl + "v" + this._version.ToString() + "/chat/completions";
                            }
                        }
                        else
                        {
                            // Any other name goes to the per-engine completions path and gets the
                            // text template body from GetRequestBody.
                            retVal = _baseUrl + "v" + this._version.ToString() + "/engines/" + this._engine + "/completions";
                        }
                    }
                    break;
                case OpenAIRequestType.Engine:
                    retVal = this._baseUrl + "v" + this._version.ToString() + "/models";
                    break;
                case OpenAIRequestType.Files:
                    retVal = this._baseUrl + "v" + this._version.ToString() + "/files";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Sends a GET without a body and caches the data array; an empty reply leaves _files null,
        /// so Files returns null until a later read succeeds.
        /// </summary>
        private void FillListFiles()
        {
            string requestUrl = this.GetRequestUrlFromType(OpenAIRequestType.Files);
            HttpWebRequest request = this.GetRequest(requestUrl, "GET", "application/json");
            string resultJson = this.GetResponse(request);
            if (!string.IsNullOrEmpty(resultJson))
            {
                OpenAIFileList list = JsonConvert.DeserializeObject<OpenAIFileList>(resultJson);
                this._files = list.data.ToList();
            }
        }

        private void FillListEngines()
        {
            string requestUrl = this.GetRequestUrlFromType(OpenAIRequestType.Engine);
            HttpWebRequest request = this.GetRequest(requestUrl, "GET", "application/json");
            string resultJson = this.GetResponse(request);
            if (!string.IsNullOrEmpty(resultJson))
            {
                OpenAIEngineList list = JsonConvert.DeserializeObject<OpenAIEngineList>(resultJson);
                this._engines = list.data.ToList();
            }
        }

        /// <summary>
        /// Fills the text-completion template from the prompt and the current settings, not the
        /// history. Temperature goes through the current culture and commas then become dots, so
        /// 0,5 under a German culture is sent as 0.5.
        /// </summary>
        private string GetRequestBodyTextCompletition(string prompt)
        {
            string requestBody = this._requestBodyTextCompletition;
            return requestBody.Replace("{prompt}", PurifyPrompt(prompt))
                .Replace("{maxTokens}", this._maxTokens.ToString())
                .Replace("{temperature}", this._temperature.ToString().Replace(",", "."))
                .Replace("{stream}", (this._useStreaming) ? "true" : "false");
        }

        #region mini HelperClasses

        /// <summary>
        /// Turns line feed, vertical tab, 0x0E and carriage return into Environment.NewLine, drops
        /// empty lines, then escapes backslashes, quotes, \n and \r for JSON.
        /// </summary>
        private string PurifyPrompt(string prompt)
        {
            return Regex.Replace(prompt, @"[\u000A\u000B\u000E\u000D]", Environment.NewLine).RemoveEmptyLines(false).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        /// <summary>
        /// Engines listed in the cases, and any other gpt, o1 or o3 name that GetRequestUrlFromType
        /// sends to the chat endpoint, get a chat body that replays the history. All other engines,
        /// including the instruct model, use the text template, which sends the prompt alone.
        /// </summary>
        public string GetRequestBody(string prompt, string engine)
        {
            string requestBody = "";
            switch (engine)
            {
                case OpenAISupportedEngines.GPT4:
                case OpenAISupportedEngines.GPT432k:
                case OpenAISupportedEngines.GPT35Turbo:
                case OpenAISupportedEngines.GPT35Turbo16k:
                case OpenAISupportedEngines.GPT4Turbo:
                case OpenAISupportedEngines.GPT4o:
                case OpenAISupportedEngines.GPT4omini:
                case OpenAISupportedEngines.GPTo1mini:
                case OpenAISupportedEngines.GPTo3mini:
                    {
                        OpenAIBaseRequest request;
                        // o1/o3 names get the base shape with only model and messages, so
                        // max_tokens, temperature, stream and n are not sent for them.
                        if (engine.StartsWith("o1") || engine.StartsWith("o3"))
                        {
                            request = new OpenAIBaseRequest();
                        }
                        else
                        {
                            request = new OpenAIRequest();
                            ((OpenAIRequest)request).max_tokens = this._maxTokens;
                            ((OpenAIRequest)request).temperature = this._temperature;
                            ((OpenAIRequest)request).stream = this._useStreaming;
                            ((OpenAIRequest)request).n = this._n;
                        }

                        request.model = engine;
                        // History plus one slot for the new prompt: 2 prompts and 2 answers give 5
                        // messages.
                        int messageCount = this._prompts.Count + this._answers.Count;
                        int answerCount = 0;

                        OpenAIRequestMessage[] messages = new OpenAIRequestMessage[messageCount + 1];

                        for (int i = 0; i < messageCount; i++)
                        {

                            // Equal counts interleave turns: with 2 of each the order is P0, A0,
                            // P1, A1, then the new prompt; answerCount advances after each answer
                            // and indexes both lists.
                            if (_prompts.Count == _answers.Count)
                            {
                                if (i % 2 == 0)
                                {
                                    messages[i] = new OpenAIRequestMessage() { role = "user", content = this._prompts[answerCount] };
                                }
                                else
                                {
                                    // Stored answers are sent as "system" messages, except for o1
                                    // names where they go as "user"; o3 names keep "system".
                                    if (engine.StartsWith("o1"))
                                    {
                                        messages[i] = new OpenAIRequestMessage() { role = "user", content = this._answers[answerCount] };
                                    }
                                    else
                                    {
                                        messages[i] = new OpenAIRequestMessage() { role = "system", content = this._answers[answerCount] };
                                    }
                                    answerCount++;
                                }

                            }
                            else
                            {
                                // Unequal counts put all prompts first, then all answers: 3
                                // prompts and 2 answers give P0, P1, P2, A0, A1. answerCount
                                // counts prompts, resets to 0 when i reaches the prompt count,
                                // then counts answers; 1 prompt and 2 answers give P0, A0, A1.
                                if (i < this._prompts.Count)
                                {
                                    messages[i] = new OpenAIRequestMessage() { role = "user", content = this._prompts[answerCount] };
                                    answerCount++;
                                }
                                else
                                {
                                    if (i == this._prompts.Count)
                                    {
                                        answerCount = 0;
                                    }
                                    if (engine.StartsWith("o1"))
                                    {
                                        messages[i] = new OpenAIRequestMessage() { role = "user", content = this._answers[answerCount] };
                                    }
                                    else
                                    {
                                        messages[i] = new OpenAIRequestMessage() { role = "system", content = this._answers[answerCount] };
                                    }
                                    answerCount++;
                                }
                            }
                        }
                        // The new prompt and the history entries are serialized by
                        // Json.NET, which escapes them itself.
                        messages[messageCount] = new OpenAIRequestMessage() { role = "user", content = prompt };

                        request.messages = messages;

                        // Json.NET writes every public property, so the OpenAIRequest fields
                        // appear even at their default values.
                        requestBody = JsonConvert.SerializeObject(request);
                    }
                    break;
                default:
                    // Names not listed above but containing "gpt" (except the instruct model) or
                    // starting with o1/o3 jump to the chat case, matching the chat endpoint choice
                    // in GetRequestUrlFromType.
                    if ((engine.Contains("gpt") && engine != OpenAISupportedEngines.GPT35TurboInstruct) || engine.StartsWith("o1") || engine.StartsWith("o3"))
                        goto case OpenAISupportedEngines.GPT4o;
                    requestBody = GetRequestBodyTextCompletition(prompt);
                    break;
            }

            return requestBody;
        }

        /// <summary>
        /// Every request carries a bearer token and, when set, the organization header; the caller
        /// writes any body afterwards.
        /// </summary>
        private HttpWebRequest GetRequest(string url, string method = "POST", string contentType = "application/json")
        {
            HttpWebRequest retVal = (HttpWebRequest)HttpWebRequest.Create(url);
            retVal.Headers.Add("Authorization", string.Format("Bearer {0}", this._apiKey));
            if (!string.IsNullOrEmpty(this._organization))
            {
                retVal.Headers.Add("Organization", this._organization);
            }
            retVal.ContentType = contentType;
            retVal.Method = method;
            return retVal;
        }

        /// <summary>
        /// Writes the body only when one is given, so GET calls pass none. On any failure the
        /// exception message is returned in place of the reply and, like a reply, appended to
        /// Responses.
        /// </summary>
        private string GetResponse(HttpWebRequest request, string requestBody = "")
        {
            string retVal = string.Empty;
            try
            {

                if (!string.IsNullOrEmpty(requestBody))
                {
                    using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                    {
                        writer.Write(requestBody);
                        writer.Flush();
                        writer.Close();
                    }
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        retVal = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = ex.Message;
            }
            this._responses.Add(retVal);
            return retVal;
        }
        /// <summary>
        /// Like GetResponse but returns the open response stream for incremental reading and logs
        /// nothing; on failure it returns null and puts the exception message in errorMessage.
        /// </summary>
        private Stream GetResponseStream(HttpWebRequest request, string requestBody, ref string errorMessage)
        {
            Stream retVal = null;
            try
            {

                if (!string.IsNullOrEmpty(requestBody))
                {
                    using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                    {
                        writer.Write(requestBody);
                        writer.Flush();
                        writer.Close();
                    }
                }

                retVal = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Writes one multipart part: boundary line, headers, blank line, the raw file bytes copied
        /// in 1024-byte blocks, then CRLF before the next delimiter.
        /// </summary>
        private static void WriteFileToRequest(Stream stream, string filePath, string boundary)
        {
            string fileName = Path.GetFileName(filePath);

            WriteToStream(stream, "--" + boundary + "\r\n");
            WriteToStream(stream, "Content-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\n");
            WriteToStream(stream, "Content-Type: application/octet-stream\r\n");
            WriteToStream(stream, "\r\n");

            using (FileStream fileStream = File.OpenRead(filePath))
            {
                byte[] buffer = new byte[1024];
                int bytesRead;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    stream.Write(buffer, 0, bytesRead);
                }
            }

            WriteToStream(stream, "\r\n");
        }

        /// <summary>
        /// Text form field in the same part layout; the value follows the blank line and is written
        /// as UTF-8.
        /// </summary>
        private static void WriteFormFieldToRequest(Stream stream, string fieldName, string value, string boundary)
        {
            WriteToStream(stream, "--" + boundary + "\r\n");
            WriteToStream(stream, "Content-Disposition: form-data; name=\"" + fieldName + "\"\r\n");
            WriteToStream(stream, "\r\n");
            WriteToStream(stream, value + "\r\n");
        }

        private static void WriteToStream(Stream stream, string data)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            stream.Write(bytes, 0, bytes.Length);
        }

        #endregion
        #endregion
    }

}
