// Stand-in for DevExpress.XtraSpellChecker (DevExpress is not served by any registry here): a plain spell checker that checks nothing. It takes the callers' settings and dictionaries, reports every text as correct (Check returns the text unchanged) and raises CheckCompleteFormShowing after a check, so the code runs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }
    public enum SpellingFormType { Outlook, Word }

    public delegate void FormShowingEventHandler(object sender, FormShowingEventArgs e);

    public partial class FormShowingEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public partial class SpellCheckerDictionaryBase
    {
        public SpellCheckerDictionaryBase(string path, CultureInfo culture) { DictionaryPath = path; Culture = culture; }
        public string DictionaryPath { get; set; }
        public CultureInfo Culture { get; set; }
        public Encoding Encoding { get; set; } = Encoding.Default;
        public bool Loaded { get; private set; }
        /// <summary>
        /// Only sets the flag and opens no file, unlike the DevExpress dictionary, which reads its
        /// word list from DictionaryPath when loaded, so a wrong path or encoding goes unnoticed in
        /// this stub.
        /// </summary>
        public void Load() { Loaded = true; }
    }

    public partial class SpellCheckerOpenOfficeDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerOpenOfficeDictionary(string dictionaryPath, string grammarPath, CultureInfo culture) : base(dictionaryPath, culture) { GrammarPath = grammarPath; }
        public string GrammarPath { get; set; }
    }

    public partial class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerCustomDictionary(string path, CultureInfo culture) : base(path, culture) { }
        public string AlphabetPath { get; set; } = "";
    }

    public partial class SharedDictionaryStorage : Component
    {
        public Collection<SpellCheckerDictionaryBase> Dictionaries { get; } = new Collection<SpellCheckerDictionaryBase>();
    }

    public partial class OptionsSpelling
    {
        public DefaultBoolean IgnoreRepeatedWords { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean IgnoreMixedCaseWords { get; set; } = DefaultBoolean.Default;
    }

    public partial class CheckAsYouTypeOptions
    {
        public bool CheckControlsInParentContainer { get; set; }
    }

    public partial class SpellChecker : Component
    {
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public bool UseSharedDictionaries { get; set; }
        public OptionsSpelling OptionsSpelling { get; } = new OptionsSpelling();
        public CheckAsYouTypeOptions CheckAsYouTypeOptions { get; } = new CheckAsYouTypeOptions();
        public SpellCheckMode SpellCheckMode { get; set; }
        public SpellingFormType SpellingFormType { get; set; }
        public Control ParentContainer { get; set; }
        public event FormShowingEventHandler CheckCompleteFormShowing;

        public bool CanCheck(Control control) => control is TextBoxBase || Native.SpellCheckTextControllersManager.Default.IsRegistered(control?.GetType());

        /// <summary>
        /// Looks at nothing in the control and shows no spelling dialog, unlike DevExpress, which
        /// walks the control's text and offers corrections first; here the completion notice
        /// follows at once.
        /// </summary>
        public void Check(Control control)
        {
            OnCheckComplete();
        }

        public string Check(string text)
        {
            OnCheckComplete();
            return text;
        }

        void OnCheckComplete()
        {
            FormShowingEventArgs e = new FormShowingEventArgs();
            CheckCompleteFormShowing?.Invoke(this, e);
            if (!e.Handled)
            {
                MessageBox.Show("Die Rechtschreibprüfung ist abgeschlossen.", "Rechtschreibprüfung");
            }
        }
    }
}

namespace DevExpress.XtraSpellChecker.Native
{
    // Keeps the control types that the callers register with a text controller or finder type.
    public partial class SpellCheckRegistry
    {
        readonly Dictionary<Type, Type> classes = new Dictionary<Type, Type>();
        public void RegisterClass(Type controlType, Type handlerType) { classes[controlType] = handlerType; }
        internal bool IsRegistered(Type t) => t != null && (classes.ContainsKey(t) || IsRegistered(t.BaseType));
    }

    public partial class SpellCheckTextControllersManager : SpellCheckRegistry
    {
        public static SpellCheckTextControllersManager Default { get; } = new SpellCheckTextControllersManager();
    }

    public partial class SpellCheckTextBoxBaseFinderManager : SpellCheckRegistry
    {
        public static SpellCheckTextBoxBaseFinderManager Default { get; } = new SpellCheckTextBoxBaseFinderManager();
    }

    public partial class SimpleTextBoxTextController { }
    public partial class SimpleTextEditTextController { }
    public partial class TextBoxFinder { }
    public partial class TextEditTextBoxFinder { }
    public partial class MemoEditTextBoxFinder { }
}

namespace DevExpress.XtraSpellChecker.Parser { internal class NamespaceMarker { } }
