namespace BelmeTo
{
    /// <summary>
    /// The endpoint a request goes to: chat or text completion, the model list, the file store.
    /// </summary>
    public enum OpenAIRequestType
    {
        Completion,
        Engine,
        Files
    }
}
