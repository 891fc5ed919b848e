/*
 * Defines level keys and a per-level record for a wave-based layout: starting gold, time limit,
 * tower count, player and enemy base names, and ten spawn-pattern lists that AllSpawnPatterns
 * exposes together. The static constructor runs once and builds OrderedList, which fixes the
 * sequence of the keys. Unlike LevelSpawnInfo, this sequence groups each world by tier: all plain
 * keys first, then all Silver keys, then all Gold keys. Three demo keys and one save key come
 * after the numbered keys. Where both types declare the same constant name, the string value is
 * the same.
 */
using System.Collections.Generic;
using NewBaron.DataTypes.Spawning;

namespace NewBaron.DataTypes
{
    /// <summary>
    /// Each instance holds one level's settings. The const keys and OrderedList are shared by the
    /// whole type.
    /// </summary>
    public class LevelSpawnInfoTimed
    {
        // Level 1
        public const string Level1_6 = "Level1_6";
        /// <summary>
        /// Only numbers 6 to 10 have plain Level 1 keys. The Silver and Gold groups below cover
        /// numbers 1 to 10.
        /// </summary>
        public const string Level1_7 = "Level1_7";
        public const string Level1_8 = "Level1_8";
        public const string Level1_9 = "Level1_9";
        public const string Level1_10 = "Level1_10";


        public const string Level1_1Silver = "Level1_1Silver";
        public const string Level1_2Silver = "Level1_2Silver";
        public const string Level1_3Silver = "Level1_3Silver";
        public const string Level1_4Silver = "Level1_4Silver";
        public const string Level1_5Silver = "Level1_5Silver";
        public const string Level1_6Silver = "Level1_6Silver";
        public const string Level1_7Silver = "Level1_7Silver";
        public const string Level1_8Silver = "Level1_8Silver";
        public const string Level1_9Silver = "Level1_9Silver";
        public const string Level1_10Silver = "Level1_10Silver";

        public const string Level1_1Gold = "Level1_1Gold";
        public const string Level1_2Gold = "Level1_2Gold";
        public const string Level1_3Gold = "Level1_3Gold";
        public const string Level1_4Gold = "Level1_4Gold";
        public const string Level1_5Gold = "Level1_5Gold";
        public const string Level1_6Gold = "Level1_6Gold";
        public const string Level1_7Gold = "Level1_7Gold";
        public const string Level1_8Gold = "Level1_8Gold";
        public const string Level1_9Gold = "Level1_9Gold";
        public const string Level1_10Gold = "Level1_10Gold";


        // Level 2
        public const string Level2_1 = "Level2_1";
        /// <summary>
        /// Number 2 is missing from every Level 2 group here: the plain, Silver and Gold groups all
        /// skip from 1 to 3.
        /// </summary>
        public const string Level2_3 = "Level2_3";
        public const string Level2_4 = "Level2_4";
        public const string Level2_5 = "Level2_5";
        public const string Level2_6 = "Level2_6";
        public const string Level2_7 = "Level2_7";
        public const string Level2_8 = "Level2_8";
        public const string Level2_9 = "Level2_9";
        public const string Level2_10 = "Level2_10";

        public const string Level2_1Silver = "Level2_1Silver";
        public const string Level2_3Silver = "Level2_3Silver";
        public const string Level2_4Silver = "Level2_4Silver";
        public const string Level2_5Silver = "Level2_5Silver";
        public const string Level2_6Silver = "Level2_6Silver";
        public const string Level2_7Silver = "Level2_7Silver";
        public const string Level2_8Silver = "Level2_8Silver";
        public const string Level2_9Silver = "Level2_9Silver";
        public const string Level2_10Silver = "Level2_10Silver";

        public const string Level2_1Gold = "Level2_1Gold";
        public const string Level2_3Gold = "Level2_3Gold";
        public const string Level2_4Gold = "Level2_4Gold";
        public const string Level2_5Gold = "Level2_5Gold";
        public const string Level2_6Gold = "Level2_6Gold";
        public const string Level2_7Gold = "Level2_7Gold";
        public const string Level2_8Gold = "Level2_8Gold";
        public const string Level2_9Gold = "Level2_9Gold";
        public const string Level2_10Gold = "Level2_10Gold";

        // Level 3
        public const string Level3_1 = "Level3_1";
        /// <summary>
        /// The plain Level 3 keys skip numbers 2 and 6. The Silver and Gold groups below include 2
        /// but also skip 6.
        /// </summary>
        public const string Level3_3 = "Level3_3";
        public const string Level3_4 = "Level3_4";
        public const string Level3_5 = "Level3_5";
        public const string Level3_7 = "Level3_7";
        public const string Level3_8 = "Level3_8";
        public const string Level3_9 = "Level3_9";
        public const string Level3_10 = "Level3_10";


        public const string Level3_1Silver = "Level3_1Silver";
        public const string Level3_2Silver = "Level3_2Silver";
        public const string Level3_3Silver = "Level3_3Silver";
        public const string Level3_4Silver = "Level3_4Silver";
        public const string Level3_5Silver = "Level3_5Silver";
        /// <summary>
        /// No Level3_6Silver key is declared. The only number-6 key in this type is
        /// Level3_6SilverSave, further down.
        /// </summary>
        public const string Level3_7Silver = "Level3_7Silver";
        public const string Level3_8Silver = "Level3_8Silver";
        public const string Level3_9Silver = "Level3_9Silver";
        public const string Level3_10Silver = "Level3_10Silver";

        public const string Level3_1Gold = "Level3_1Gold";
        public const string Level3_2Gold = "Level3_2Gold";
        public const string Level3_3Gold = "Level3_3Gold";
        public const string Level3_4Gold = "Level3_4Gold";
        public const string Level3_5Gold = "Level3_5Gold";
        public const string Level3_7Gold = "Level3_7Gold";
        public const string Level3_8Gold = "Level3_8Gold";
        public const string Level3_9Gold = "Level3_9Gold";
        public const string Level3_10Gold = "Level3_10Gold";


        /// <summary>
        /// These three demo keys come after every numbered key in OrderedList.
        /// </summary>
        public const string LevelDemoLevel_4 = "LevelDemoLevel_4";
        public const string LevelDemoLevel_5 = "LevelDemoLevel_5";
        public const string LevelDemoLevel_6 = "LevelDemoLevel_6";



        /// <summary>
        /// Declared apart from the Level 3 Silver group, and placed last in OrderedList.
        /// </summary>
        public const string Level3_6SilverSave = "Level3_6SilverSave";


        public string Name;

        public int StartingGold;
        public float TimeLimitInSeconds;
        /// <summary>
        /// Stored as given. Nothing in this type checks it against the number of wave lists.
        /// </summary>
        public int NumTowers;
        public bool EndLevelOnBaseDestroy;

        public string PlayerBase;
        public string EnemyBase;

        /// <summary>
        /// AllSpawnPatterns reuses this list on every read instead of allocating a new one.
        /// </summary>
        private List<List<SpawnPattern>> mInternalList = new List<List<SpawnPattern>>();
        /// <summary>
        /// Returns the same list object on every read, after clearing it and refilling it with the
        /// ten wave fields. It therefore always has ten entries, with index 0 as Wave1 and index 9
        /// as Wave10. A caller that keeps a reference from an earlier read sees it rebuilt by the
        /// next read. A wave field reassigned in between appears only after that next read.
        /// </summary>
        public List<List<SpawnPattern>> AllSpawnPatterns
        {
            get
            {
                // Without this clear, each read would append another ten entries, so the count
                // would grow by ten per read.
                mInternalList.Clear();
                mInternalList.Add(Wave1);
                mInternalList.Add(Wave2);
                mInternalList.Add(Wave3);
                mInternalList.Add(Wave4);
                mInternalList.Add(Wave5);
                mInternalList.Add(Wave6);
                mInternalList.Add(Wave7);
                mInternalList.Add(Wave8);
                mInternalList.Add(Wave9);
                mInternalList.Add(Wave10);

                return mInternalList;
            }
        }

        /// <summary>
        /// Each wave list starts empty with the instance. The entries inside AllSpawnPatterns are
        /// these same list objects, so patterns added through either path show up in both.
        /// </summary>
        public List<SpawnPattern> Wave1 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave2 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave3 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave4 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave5 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave6 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave7 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave8 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave9 = new List<SpawnPattern>();
        public List<SpawnPattern> Wave10 = new List<SpawnPattern>();


        // this is used for getting back the next or previous level
        public static List<string> OrderedList;

        /// <summary>
        /// Runs once, before the first instance is created or OrderedList is read. Reading a const
        /// does not run it, because C# constants are inlined where they are used.
        /// </summary>
        static LevelSpawnInfoTimed()
        {
            // This list is used to find the next/last level, so they need to be in the right order
            List<string> LevelsInOrder = new List<string>();

            // Level 1 puts plain keys 6 to 10 at indices 0 to 4, Silver 1 to 10 at indices 5 to
            // 14, and Gold 1 to 10 at indices 15 to 24. So the entry after Level1_10 is
            // Level1_1Silver, and the entry after Level1_10Silver is Level1_1Gold.
            LevelsInOrder.Add(Level1_6);
            LevelsInOrder.Add(Level1_7);
            LevelsInOrder.Add(Level1_8);
            LevelsInOrder.Add(Level1_9);
            LevelsInOrder.Add(Level1_10);
            LevelsInOrder.Add(Level1_1Silver);
            LevelsInOrder.Add(Level1_2Silver);
            LevelsInOrder.Add(Level1_3Silver);
            LevelsInOrder.Add(Level1_4Silver);
            LevelsInOrder.Add(Level1_5Silver);
            LevelsInOrder.Add(Level1_6Silver);
            LevelsInOrder.Add(Level1_7Silver);
            LevelsInOrder.Add(Level1_8Silver);
            LevelsInOrder.Add(Level1_9Silver);
            LevelsInOrder.Add(Level1_10Silver);

            LevelsInOrder.Add(Level1_1Gold);
            LevelsInOrder.Add(Level1_2Gold);
            LevelsInOrder.Add(Level1_3Gold);
            LevelsInOrder.Add(Level1_4Gold);
            LevelsInOrder.Add(Level1_5Gold);
            LevelsInOrder.Add(Level1_6Gold);
            LevelsInOrder.Add(Level1_7Gold);
            LevelsInOrder.Add(Level1_8Gold);
            LevelsInOrder.Add(Level1_9Gold);
            LevelsInOrder.Add(Level1_10Gold);

            // level 2
            LevelsInOrder.Add(Level2_1);
            // Level 2 takes indices 25 to 51: nine plain keys, then nine Silver, then nine Gold.
            // Each group skips number 2, so Level2_1 at index 25 is followed by Level2_3.
            LevelsInOrder.Add(Level2_3);
            LevelsInOrder.Add(Level2_4);
            LevelsInOrder.Add(Level2_5);
            LevelsInOrder.Add(Level2_6);
            LevelsInOrder.Add(Level2_7);
            LevelsInOrder.Add(Level2_8);
            LevelsInOrder.Add(Level2_9);
            LevelsInOrder.Add(Level2_10);

            LevelsInOrder.Add(Level2_1Silver);
            LevelsInOrder.Add(Level2_3Silver);
            LevelsInOrder.Add(Level2_4Silver);
            LevelsInOrder.Add(Level2_5Silver);
            LevelsInOrder.Add(Level2_6Silver);
            LevelsInOrder.Add(Level2_7Silver);
            LevelsInOrder.Add(Level2_8Silver);
            LevelsInOrder.Add(Level2_9Silver);
            LevelsInOrder.Add(Level2_10Silver);

            LevelsInOrder.Add(Level2_1Gold);
            LevelsInOrder.Add(Level2_3Gold);
            LevelsInOrder.Add(Level2_4Gold);
            LevelsInOrder.Add(Level2_5Gold);
            LevelsInOrder.Add(Level2_6Gold);
            LevelsInOrder.Add(Level2_7Gold);
            LevelsInOrder.Add(Level2_8Gold);
            LevelsInOrder.Add(Level2_9Gold);
            LevelsInOrder.Add(Level2_10Gold);

            // level 3
            LevelsInOrder.Add(Level3_1);
            // Level 3 takes indices 52 to 77: eight plain keys, then nine Silver and nine Gold.
            // Level3_10 at index 59 is followed by Level3_1Silver at index 60.
            LevelsInOrder.Add(Level3_3);
            LevelsInOrder.Add(Level3_4);
            LevelsInOrder.Add(Level3_5);
            LevelsInOrder.Add(Level3_7);
            LevelsInOrder.Add(Level3_8);
            LevelsInOrder.Add(Level3_9);
            LevelsInOrder.Add(Level3_10);

            LevelsInOrder.Add(Level3_1Silver);
            LevelsInOrder.Add(Level3_2Silver);
            LevelsInOrder.Add(Level3_3Silver);
            LevelsInOrder.Add(Level3_4Silver);
            LevelsInOrder.Add(Level3_5Silver);
            LevelsInOrder.Add(Level3_7Silver);
            LevelsInOrder.Add(Level3_8Silver);
            LevelsInOrder.Add(Level3_9Silver);
            LevelsInOrder.Add(Level3_10Silver);

            LevelsInOrder.Add(Level3_1Gold);
            LevelsInOrder.Add(Level3_2Gold);
            LevelsInOrder.Add(Level3_3Gold);
            LevelsInOrder.Add(Level3_4Gold);
            LevelsInOrder.Add(Level3_5Gold);
            LevelsInOrder.Add(Level3_7Gold);
            LevelsInOrder.Add(Level3_8Gold);
            LevelsInOrder.Add(Level3_9Gold);
            LevelsInOrder.Add(Level3_10Gold);

            // The demo keys are at indices 78 to 80, directly after Level3_10Gold.
            LevelsInOrder.Add(LevelDemoLevel_4);
            LevelsInOrder.Add(LevelDemoLevel_5);
            LevelsInOrder.Add(LevelDemoLevel_6);


            // Level3_6SilverSave is last, at index 81. That makes 82 entries, one for each
            // constant declared above.
            LevelsInOrder.Add(Level3_6SilverSave);

            // Assigned only once the list is complete. Every caller shares this instance, so
            // changing it changes the sequence for everyone.
            OrderedList = LevelsInOrder;
        }
    }
}
