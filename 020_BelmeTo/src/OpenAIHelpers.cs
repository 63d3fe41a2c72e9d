using System;
using System.Collections.Generic;

namespace BelmeTo
{
    // The instructions put before a text for the AI menu items of the text editors; the key is the
    // item's mode (the part after "OpenAI_" in its name, in lowercase).
    public static class OpenAIHelpers
    {
        public static readonly Dictionary<string, string> Prompts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "expand", "Erweitere den folgenden Text: " },
            { "shorten", "Kürze den folgenden Text: " },
            { "formal", "Formuliere den folgenden Text förmlich: " },
            { "informal", "Formuliere den folgenden Text locker und persönlich: " },
            { "optimistic", "Formuliere den folgenden Text optimistisch: " },
            { "encouraging", "Formuliere den folgenden Text ermutigend: " },
            { "x", "" }
        };
    }

    // Base of the AI clients; imported with "using static" by the main program's routines.
    public abstract class AIClientBase
    {
    }
}
