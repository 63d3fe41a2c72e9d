using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text;

namespace DbTools
{
    public class AppSettings
    {
        #region Members

        private ResourceManager mDictionary;
        private ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();

        #endregion

        #region Constructor

        public AppSettings()
	    {
	    }

        #endregion

        #region Properties

        /// <summary>
        /// Liste der übersetzten Programmtexte
        /// </summary>
        public ResourceManager Dictionary
        {
            get
            {
                // The manager is created lazily and kept, so every caller shares one instance; the
                // base name must match the embedded resource name exactly.
                try
                {
                    // bereits geladen?
                    if (mDictionary != null)
                    {
                        return mDictionary;
                    }

                    // Sprachressourcen initialisieren
                    mDictionary = new ResourceManager("DBTools.ZenlaVikDictionary", Assembly.GetExecutingAssembly());

                    // Ergebnis
                    return mDictionary;
                }
                catch (Exception ex)
                {
                    // On failure null is returned and the field stays unset, so the next access
                    // tries again and may show the error once more.
                    mclsExHandler.ShowException(ex);
                    return null;
                }
            }
        }

        #endregion

        #region Functions


        /// <summary>
        /// Übersetzt einen deutschen String in den übertragenen
        /// fremdsprachlichen Text
        /// </summary>
        /// <param name="textGerman">Orginal-String</param>
        /// <returns>Übersetzte Text</returns>
        public string Translate(string textGerman)
        {
            try
            {
                // changed for new translations in default language!
                if (textGerman == "Zip")
                {
                    textGerman = textGerman.ToUpper();
                }
                if (textGerman == "Cellphone" || textGerman == "CellPhone")
                {
                    textGerman = textGerman.ToUpper();
                }
                if (textGerman == "true" || textGerman == "True")
                {
                    textGerman = textGerman.ToUpper();
                }
                if (textGerman == "false" || textGerman == "False")
                {
                    textGerman = textGerman.ToUpper();
                }

                // Ergebnis
                string result = null;

                // Übersetzung suchen
                if (Dictionary != null)
                {
                    // GetString throws when the resource file is missing, which the catch below
                    // turns into returning the original text; a null key also ends there.
                    result = Dictionary.GetString(textGerman);
                }

                if (result == null)
                {
                    // nicht gefunden - Orginal übertragen
                    return textGerman;
                }
                else
                {
                    // gefunden - übersetzten Text übertragen
                    return result;
                }

            }
            catch
            {
                return textGerman;
            }
        }


        /// <summary>
        /// Fügt die Übersetzung in () an den text
        /// </summary>
        /// <param name="textGerman">Deutscher Text</param>
        /// <returns>mit übersetztem Text in Klammern</returns>
        public string AddTranslation(string textGerman)
        {
            try
            {
                // lokalisieren
                string text = Translate(textGerman);

                // Anmerkung an den Text anfügen
                if (text != textGerman)
                {
                    return textGerman + " (" + text + ")";
                }
                else
                {
                    return textGerman;
                }

            }
            catch
            {
                return textGerman;
            }
        }


        /// <summary>
        /// Ermittelt den deutschen Text aus einem String
        /// mit angehängtem fremdsprachlichen Text in Klammern
        /// </summary>
        /// <param name="textGerman">Text + Übersetzung</param>
        /// <returns>nur Text</returns>
        public string RemoveTranslation(string textGerman)
        {
            try
            {
                // Only the part before the first '(' is kept and trimmed, so "Name (Nom)" gives
                // "Name". A German text that itself holds a bracket is cut there too, and a string
                // with no '(' comes back trimmed but otherwise whole.
                return textGerman.Split('(')[0].Trim();
            }
            catch
            {
                // A null input makes Split throw, and null is then returned unchanged.
                return textGerman;
            }
        }

        #endregion


    }
}
