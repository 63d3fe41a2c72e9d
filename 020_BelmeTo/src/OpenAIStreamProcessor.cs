/*
 * Rebuilds answer text from a streamed reply that arrives in arbitrary pieces. AddChunk keeps the
 * raw text, splits the piece into lines and parses each line after dropping "data:". Each parsed
 * chunk goes to ProcessChunk, which appends each choice's text to Answers at its index and records
 * finish reasons. Lines that fail to parse are kept and put in front of the next piece, so a JSON
 * line cut between two reads is parsed once its rest arrives. CancelStream is only stored here;
 * the reading loop checks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelmeTo
{
    /// <summary>
    /// ID echoes the caller's request id and Processor is the live processor, so handlers see the
    /// text gathered so far and can set CancelStream.
    /// </summary>
    public class OpenAIStreamingEventArgs: EventArgs
    {
        public string ID { get; set; }
        public OpenAIStreamProcessor Processor { get; set; }
    }

    public class OpenAIStreamProcessor
    {
        private List<string> _answers;
        private List<string> _finishedReasons;

        private bool _cancelStream = false;
        private String _completeContent = "";
        /// <summary>
        /// _notProcessedChunk holds unparsed line text carried into the next AddChunk;
        /// _currentChunk holds only the choice-0 text decoded during the latest AddChunk.
        /// </summary>
        private String _notProcessedChunk = "";
        private String _currentChunk = "";
        private string _currentEngine = "";

        public OpenAIStreamProcessor(string engine)
        {
            this._currentEngine = engine;
            InitClass();
        }

        public OpenAIStreamProcessor(string engine, string chunk)
        {
            this._currentEngine = engine;
            InitClass();
            AddChunk(chunk);
        }

        public List<string> Answers { get { return _answers; } }
        public List<string> FinishedReasons { get { return _finishedReasons; } }

        public string CompleteContent { get { return _completeContent; } }
        public string CurrentChunk { get { return _currentChunk; } }

        public bool CancelStream { get { return _cancelStream; } set { _cancelStream = value; } }
        public string CurrentEngine { get { return _currentEngine; } }

        public void AddChunk(string chunk)
        {
            OpenAIResponseChunk resChunk = null;
            OpenAIResponseCompletionChunk compChunk = null;
            // CompleteContent keeps every piece exactly as received, before leftovers are joined.
            this._completeContent = this._completeContent + chunk;
            this._currentChunk = "";

            if (!string.IsNullOrEmpty(this._notProcessedChunk))
            {
                chunk = this._notProcessedChunk + chunk;
                this._notProcessedChunk = "";
            }

            // Splits on each character of Environment.NewLine and drops empty entries, so a line
            // ending never becomes an entry of its own.
            string[] blocks = chunk.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < blocks.Length; i++)
            {
                // Only the instruct engine streams the text-completion shape; every other engine
                // is read as chat deltas.
                if (this._currentEngine.Equals(OpenAISupportedEngines.GPT35TurboInstruct))
                {
                    compChunk = GetRepsonseCompletionChunkFromString(blocks[i]);
                    if (compChunk != null)
                    {
                        ProcessChunk(compChunk);
                    }
                    else
                    {
                        // Example: a piece ending in data: {"choi fails to parse and is kept; the
                        // next piece starting with ces":[...]} is joined to it and parses. Failed
                        // lines within one piece are appended together into a single leftover.
                        this._notProcessedChunk = this._notProcessedChunk + blocks[i];
                    }
                }
                else
                {
                    resChunk = GetRepsonseChunkFromString(blocks[i]);
                    if (resChunk != null)
                    {
                        ProcessChunk(resChunk);
                    }
                    else
                    {
                        this._notProcessedChunk = this._notProcessedChunk + blocks[i];
                    }
                }
            }
        }

        private void ProcessChunk(OpenAIResponseChunk resChunk)
        {
            if (resChunk != null && resChunk.choices != null && resChunk.choices.Any())
            {
                int index = resChunk.choices[0].index;
                // An index past the last slot opens a new slot, so the first piece for index 0
                // creates Answers[0]; a null first content is stored as null, and later string
                // concatenation treats it as empty.
                if (index > this._answers.Count - 1)
                {
                    this._answers.Add(resChunk.choices[0].delta.content);
                }
                else
                {
                    this._answers[index] = this._answers[index] + resChunk.choices[0].delta.content;
                }
                if (index == 0)
                {
                    _currentChunk = _currentChunk + resChunk.choices[0].delta.content;
                }

                // A reason is stored only when its index lies beyond the reasons already held and
                // finish_reason, passed through CString, is not empty; with one choice, the first
                // such reason is kept.
                if (ZallaFen.DataHandler.CString(resChunk.choices[0].finish_reason) != "" && index > _finishedReasons.Count - 1)
                {
                    this._finishedReasons.Add(resChunk.choices[0].finish_reason);
                }
            }
        }

        /// <summary>
        /// Same bookkeeping as the chat overload, reading text instead of delta.content.
        /// </summary>
        private void ProcessChunk(OpenAIResponseCompletionChunk resChunk)
        {
            if (resChunk != null && resChunk.choices != null && resChunk.choices.Any())
            {
                int index = resChunk.choices[0].index;
                if (index > this._answers.Count - 1)
                {
                    this._answers.Add(resChunk.choices[0].text);
                }
                else
                {
                    this._answers[index] = this._answers[index] + resChunk.choices[0].text;
                }
                if (index == 0)
                {
                    _currentChunk = _currentChunk + resChunk.choices[0].text;
                }

                if (ZallaFen.DataHandler.CString(resChunk.choices[0].finish_reason) != "" && index > _finishedReasons.Count - 1)
                {
                    this._finishedReasons.Add(resChunk.choices[0].finish_reason);
                }
            }
        }

        #region private functions

        /// <summary>
        /// Removes every "data:" occurrence and parses the rest; any parse failure returns null,
        /// which AddChunk treats as an incomplete line.
        /// </summary>
        static OpenAIResponseChunk GetRepsonseChunkFromString(string sEntry)
        {
            OpenAIResponseChunk retVal = null;
            try
            {
                retVal = Newtonsoft.Json.JsonConvert.DeserializeObject<OpenAIResponseChunk>(sEntry.Replace("data:", ""));
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        static OpenAIResponseCompletionChunk GetRepsonseCompletionChunkFromString(string sEntry)
        {
            OpenAIResponseCompletionChunk retVal = null;
            try
            {
                retVal = Newtonsoft.Json.JsonConvert.DeserializeObject<OpenAIResponseCompletionChunk>(sEntry.Replace("data:", ""));
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Fresh lists per processor; each streaming call creates its own processor, so answers
        /// from different calls never share these lists.
        /// </summary>
        private void InitClass()
        {
            this._answers = new List<string>();
            this._finishedReasons = new List<string>();
        }
       
        #endregion
    }
}
