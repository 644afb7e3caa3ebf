using System;
using System.Collections.Generic;
using System.IO;
using Landevik.Common.Data;
using Landevik.Common.Plugins;

namespace Landevik.Common.Resources
{
    /// <summary>
    /// Manages the languages of a plug-in: the built-in French one, and each language file
    /// "basename_code.lng" in BASE_DIRECTORY + "languages". French is current until another is
    /// chosen.
    /// </summary>
    public class LocalizationManager : DataManager<Language>
    {
        private const string DEFAULT_LANGUAGE = "fr";

        private static LocalizationManager instance = null;

        private string baseName;
        private string current = DEFAULT_LANGUAGE;

        public static void SetInstance(string baseName)
        {
            instance = new LocalizationManager(baseName);
        }

        public static LocalizationManager GetInstance()
        {
            return instance;
        }

        private LocalizationManager(string _baseName)
        {
            baseName = _baseName.ToLower();

            Language french = new Language(DEFAULT_LANGUAGE);
            french.Load(new MemoryStream(Default.Properties.languagefile_fr_default));
            french.Load(new MemoryStream(Default.Properties.languagefile_fr_cron));
            french.Load(new MemoryStream(Default.Properties.languagefile_fr_configurationlist));
            french.Load(new MemoryStream(Default.Properties.languagefile_fr_plugin));
            Set(DEFAULT_LANGUAGE, french);

            LoadLanguageFiles();
        }

        /// <summary>
        /// Loads every language file; missing keys read later are appended to its file.
        /// </summary>
        private void LoadLanguageFiles()
        {
            string folder = AbstractDotNetPlugin.BASE_DIRECTORY + "languages";
            if (!Directory.Exists(folder))
                return;

            string prefix = baseName + "_";
            foreach (string file in Directory.GetFiles(folder, prefix + "*.lng"))
            {
                string code = Path.GetFileNameWithoutExtension(file).Substring(prefix.Length);
                if (code.Length == 0 || code == DEFAULT_LANGUAGE)
                    continue;

                Language language = new Language(code);
                language.Load(file);
                Set(code, language);
            }
        }

        public Language CurrentLocale
        {
            get { return Get(current); }
        }

        public string GetString(string key)
        {
            return CurrentLocale.GetString(key);
        }

        /// <summary>
        /// The language codes in ordinal order; rescan reads the language files again.
        /// </summary>
        public string[] GetLanguages(bool rescan)
        {
            if (rescan)
                LoadLanguageFiles();

            List<string> codes = new List<string>(Keys);
            codes.Sort(StringComparer.Ordinal);
            return codes.ToArray();
        }

        public Language GetLocalization(string code)
        {
            return Get(code);
        }

        /// <summary>
        /// Makes the language current; false when no language has that code.
        /// </summary>
        public bool SetAsDefaultLocalization(string code)
        {
            if (!Exists(code))
                return false;

            current = code;
            return true;
        }
    }
}
