// Stand-in for TX Spell (TXTextControl.Proofing; not served by any registry here): the checker
// holds its dictionaries, language settings and the user dictionary's words (read from and saved
// to its file). It has no spelling engine: Check finds no incorrect words.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TXTextControl.Proofing
{
    public abstract class Dictionary
    {
        protected Dictionary(string fileName) { FileName = fileName; }
        public string FileName { get; private set; }
        public string Name { get; set; } = "";
        public CultureInfo Language { get; set; }
        public bool IsSpellCheckingEnabled { get; set; }
    }

    public class OpenOfficeDictionary : Dictionary
    {
        public OpenOfficeDictionary(string fileName) : base(fileName) { }
    }

    public class UserDictionary : Dictionary
    {
        List<string> words;
        public UserDictionary(string fileName) : base(fileName) { }
        public Encoding DictionaryEncoding { get; set; } = Encoding.UTF8;
        public bool IsEditable { get; set; }
        internal List<string> Words { get { return words ?? (words = File.Exists(FileName) ? File.ReadAllLines(FileName, DictionaryEncoding).Where(w => w.Length > 0).ToList() : new List<string>()); } }
        public void Save(string fileName) { File.WriteAllLines(fileName, Words, DictionaryEncoding); }
    }

    public class DictionaryCollection : IEnumerable
    {
        List<Dictionary> l = new List<Dictionary>();
        public bool LoadDictionaryDelayed { get; set; }
        public int Count { get { return l.Count; } }
        public void Add(Dictionary d) { l.Add(d); }
        public void Clear() { l.Clear(); }
        public Dictionary GetItem(string name) { return l.FirstOrDefault(d => d.Name == name); }
        public IEnumerator GetEnumerator() { return l.GetEnumerator(); }
    }

    public class IncorrectWord
    {
        public string Text { get; internal set; }
    }

    public class IncorrectWordCollection : IEnumerable
    {
        internal List<IncorrectWord> L = new List<IncorrectWord>();
        public int Count { get { return L.Count; } }
        public IEnumerator GetEnumerator() { return L.GetEnumerator(); }
    }

    // Lists the incorrect words of the last check.
    public class SpellCheckDialog
    {
        internal TXSpellChecker Owner;
        /// <summary>
        /// The TX Spell dialog steps through the incorrect words and offers suggestions and
        /// corrections. This stub only lists the words of the last Check in a message box and
        /// leaves the text unchanged.
        /// </summary>
        public DialogResult Show(TextControl textControl)
        {
            return MessageBox.Show(textControl, string.Join(Environment.NewLine, Owner.IncorrectWords.L.Select(w => w.Text)), "Rechtschreibung");
        }
    }

    public class TXSpellChecker : System.ComponentModel.Component
    {
        public TXSpellChecker() { SpellCheckDialog = new SpellCheckDialog { Owner = this }; }
        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
        public string Language { get; set; } = "(Auto)";
        public CultureInfo[] DetectableLanguageScopes { get; set; }
        public IncorrectWordCollection IncorrectWords { get; private set; } = new IncorrectWordCollection();
        public SpellCheckDialog SpellCheckDialog { get; private set; }
        // Reads the user dictionaries now unless they are to load when first used.
        public void Create() { if (!Dictionaries.LoadDictionaryDelayed) foreach (UserDictionary u in Dictionaries.OfType<UserDictionary>()) u.Words.Count(); }
        public void Check(string text) { IncorrectWords = new IncorrectWordCollection(); }
    }
}
