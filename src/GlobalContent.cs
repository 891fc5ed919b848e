/*
 * Loads the content that all screens share. Initialize reads each CSV table into a dictionary
 * keyed by one of its columns, hands the translation table to the LocalizationManager, then loads
 * textures, an animation list and sounds into the global content manager and makes a playable
 * instance of each sound. The static fields stay null until Initialize has run, so it must come
 * before any screen reads them. RuntimeSettings is the exception: it is read on its first access,
 * whether or not Initialize has run. Every CSV read goes through LoadList, which switches the CSV
 * reader to commas only for that read.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.IO.Csv;
using FlatRedBall.Localization;

namespace NewBaron
{
    /// <summary>
    /// Content shared by every screen: the data tables, the translations, and the atlases and
    /// sounds many entities use. Loaded once, into the "Global" content manager, by Initialize.
    /// </summary>
    public static class GlobalContent
    {
        /// <summary>
        /// Backing field for RuntimeSettings; it stays null until the property is first read.
        /// </summary>
        static List<NewBaron.DataTypes.RuntimeSettings> mRuntimeSettings;

        public static Dictionary<string, NewBaron.DataTypes.EnemyInfo> EnemyInfo;
        public static Dictionary<string, NewBaron.DataTypes.AbilityInfo> AbilityInfo;
        public static Dictionary<string, NewBaron.DataTypes.BuildingInfo> BuildingInfo;
        public static Dictionary<string, NewBaron.DataTypes.LevelInfo> LevelInfo;
        public static Dictionary<string, NewBaron.DataTypes.LevelSpawnInfo> LevelSpawnInfo;
        public static Dictionary<string, NewBaron.DataTypes.LevelSpawnInfoTimed> LevelSpawnInfoTimed;
        public static Dictionary<string, NewBaron.DataTypes.Level3_10SpawnInfo> Level3_10SpawnInfo;
        public static Dictionary<string, NewBaron.DataTypes.ProfileStats> ProfileStats;
        public static Dictionary<string, NewBaron.DataTypes.OverworldInfo> OverworldInfo;

        public static Microsoft.Xna.Framework.Graphics.Texture2D masterUI;
        public static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full;
        public static FlatRedBall.Graphics.Animation.AnimationChainList GeneralUiAnimations;
        public static Microsoft.Xna.Framework.Audio.SoundEffect Ding;
        public static Microsoft.Xna.Framework.Audio.SoundEffectInstance DingInstance;
        public static Microsoft.Xna.Framework.Audio.SoundEffect exclamation;
        public static Microsoft.Xna.Framework.Audio.SoundEffectInstance ExclamationInstance;
        public static Microsoft.Xna.Framework.Audio.SoundEffectInstance BookClickInstance;

        /// <summary>
        /// The default settings (row 0 is used on a first run). Read on first use, since the
        /// settings can be needed before Initialize runs.
        /// </summary>
        public static List<NewBaron.DataTypes.RuntimeSettings> RuntimeSettings
        {
            get
            {
                // LoadList always returns a list, even an empty one for a file with no rows, so
                // the file is read at most once.
                if (mRuntimeSettings == null)
                {
                    mRuntimeSettings = LoadList<NewBaron.DataTypes.RuntimeSettings>("content/globalcontent/runtimesettings.csv");
                }
                return mRuntimeSettings;
            }
        }

        public static void Initialize()
        {
            // A table with two rows under the same key makes LoadDictionary throw, which stops
            // Initialize before any later table or asset is loaded.
            EnemyInfo = LoadDictionary<NewBaron.DataTypes.EnemyInfo>("content/globalcontent/enemyinfo.csv", item => item.Name);
            AbilityInfo = LoadDictionary<NewBaron.DataTypes.AbilityInfo>("content/globalcontent/abilityinfo.csv", item => item.Name);
            BuildingInfo = LoadDictionary<NewBaron.DataTypes.BuildingInfo>("content/globalcontent/buildinginfo.csv", item => item.Name);
            LevelInfo = LoadDictionary<NewBaron.DataTypes.LevelInfo>("content/globalcontent/levelinfo.csv", item => item.Name);
            LevelSpawnInfo = LoadDictionary<NewBaron.DataTypes.LevelSpawnInfo>("content/globalcontent/levelspawninfo.csv", item => item.Name);
            LevelSpawnInfoTimed = LoadDictionary<NewBaron.DataTypes.LevelSpawnInfoTimed>("content/globalcontent/levelspawninfotimed.csv", item => item.Name);
            Level3_10SpawnInfo = LoadDictionary<NewBaron.DataTypes.Level3_10SpawnInfo>("content/globalcontent/level3_10spawninfo.csv", item => item.Name);
            // ProfileStats is the one table keyed by its StatType column rather than by Name.
            ProfileStats = LoadDictionary<NewBaron.DataTypes.ProfileStats>("content/globalcontent/profilestats.csv", item => item.StatType);
            OverworldInfo = LoadDictionary<NewBaron.DataTypes.OverworldInfo>("content/globalcontent/overworldinfo.csv", item => item.Name);

            LoadLocalizationDatabase("content/globalcontent/localizationdatabase.csv");

            // Loaded into the global content manager rather than a screen's, so they remain loaded
            // when screens change.
            masterUI = FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/globalcontent/masterui.png", FlatRedBallServices.GlobalContentManager);
            creatures_full = FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/globalcontent/creatures_full.png", FlatRedBallServices.GlobalContentManager);
            GeneralUiAnimations = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/globalcontent/generaluianimations.achx", FlatRedBallServices.GlobalContentManager);
            Ding = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/ding", FlatRedBallServices.GlobalContentManager);
            // A single instance is kept for each sound and played through that instance.
            DingInstance = Ding.CreateInstance();
            exclamation = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/exclamation", FlatRedBallServices.GlobalContentManager);
            ExclamationInstance = exclamation.CreateInstance();
            // Only the instance is kept here; unlike Ding and exclamation, no field holds the
            // SoundEffect itself.
            BookClickInstance = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/globalcontent/bookclick", FlatRedBallServices.GlobalContentManager).CreateInstance();
        }

        static List<T> LoadList<T>(string fileName)
        {
            // The reader's current delimiter is saved and put back after the read, so code that
            // reads CSV files with another delimiter keeps its setting.
            var oldDelimiter = CsvFileManager.Delimiter;
            CsvFileManager.Delimiter = ',';
            var list = new List<T>();
            CsvFileManager.CsvDeserializeList(typeof(T), fileName, list);
            CsvFileManager.Delimiter = oldDelimiter;
            return list;
        }

        /// <summary>
        /// The rows keyed by their name column, in file order.
        /// </summary>
        static Dictionary<string, T> LoadDictionary<T>(string fileName, Func<T, string> getKey)
        {
            var dictionary = new Dictionary<string, T>();
            foreach (var item in LoadList<T>(fileName))
            {
                // Dictionary.Add throws on a repeated key. For example, rows named A, B and A add
                // A and B, then throw on the third row.
                dictionary.Add(getKey(item), item);
            }
            return dictionary;
        }

        /// <summary>
        /// Hands the translation table to the LocalizationManager, each row as its columns in file
        /// order (ID, Speaker, English, ...), with English as the language shown.
        /// </summary>
        static void LoadLocalizationDatabase(string fileName)
        {
            // This is the index of English in each row array built below, where ID is 0 and
            // Speaker is 1.
            const int englishColumn = 2;

            var database = new Dictionary<string, string[]>();
            foreach (var row in LoadList<NewBaron.DataTypes.LocalizationDatabase>(fileName))
            {
                // The indexer is used rather than Add, so a row with an ID already seen replaces
                // the earlier one instead of throwing. The column order here must match
                // englishColumn.
                database[row.ID] = new[] { row.ID, row.Speaker, row.English, row.NewColumn3, row.Chinese, row.Korean };
            }
            LocalizationManager.AddDatabase(database, englishColumn);
        }
    }
}
