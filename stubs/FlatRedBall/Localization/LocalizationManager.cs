// Stand-in for the FlatRedBall engine: LocalizationManager, which looks string ids up in the translation table.
using System.Collections.Generic;

namespace FlatRedBall.Localization
{
    public static class LocalizationManager
    {
        static readonly Dictionary<string, string[]> mDatabase = new Dictionary<string, string[]>();

        /// <summary>
        /// The column Translate reads. With the game's table (ID, Speaker, English, ...) English is 2;
        /// nothing in the game chooses another.
        /// </summary>
        static int mCurrentLanguage = 2;

        /// <summary>
        /// Adds the rows of a translation table, each keyed by its string id and holding the whole row
        /// (index 0 is the id itself, so language indexes count the id column), and makes
        /// languageIndex the column Translate reads. A later row with the same id replaces the earlier.
        /// </summary>
        public static void AddDatabase(Dictionary<string, string[]> database, int languageIndex)
        {
            foreach (var row in database) mDatabase[row.Key] = row.Value;
            mCurrentLanguage = languageIndex;
        }

        /// <summary>The text for the id in the current language; the id itself when the table has none.</summary>
        public static string Translate(string stringId)
        {
            return TranslateForLanguage(stringId, mCurrentLanguage);
        }

        /// <summary>The translation used as a format string for the arguments.</summary>
        public static string Translate(string stringId, params object[] args)
        {
            return string.Format(Translate(stringId), args);
        }

        public static string TranslateForLanguage(string stringId, int language)
        {
            if (stringId != null && mDatabase.TryGetValue(stringId, out var row) && language >= 0 && language < row.Length && !string.IsNullOrEmpty(row[language]))
            {
                return row[language];
            }
            return stringId;
        }
    }
}
