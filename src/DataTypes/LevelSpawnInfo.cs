/*
 * Defines the string keys for every level variant and a per-level record of starting gold, time
 * limit, base settings and spawn-pattern lists. A static OrderedList fixes the sequence of those
 * keys, so a key's neighbours are the entries just before and after its index. The static
 * constructor builds that list once, from the constants declared here. Instances are plain data
 * holders whose spawn lists start empty.
 */
using System.Collections.Generic;
using NewBaron.DataTypes.Spawning;

namespace NewBaron.DataTypes
{
    /// <summary>
    /// Each instance describes one level. The const keys and OrderedList belong to the type and are
    /// shared by all instances.
    /// </summary>
    public class LevelSpawnInfo
    {
        // Level 1
        public const string Level1_1Silver = "Level1_1Silver";
        /// <summary>
        /// Each value is the same text as its constant's name, so two keys compare equal as strings
        /// exactly when their names match.
        /// </summary>
        public const string Level1_1Gold = "Level1_1Gold";
        public const string Level1_2Silver = "Level1_2Silver";
        public const string Level1_2Gold = "Level1_2Gold";
        public const string Level1_3Silver = "Level1_3Silver";
        public const string Level1_3Gold = "Level1_3Gold";
        public const string Level1_4Silver = "Level1_4Silver";
        public const string Level1_4Gold = "Level1_4Gold";
        public const string Level1_5Silver = "Level1_5Silver";
        public const string Level1_5Gold = "Level1_5Gold";
        /// <summary>
        /// From 6 through 10, each Level 1 number has a plain key with no suffix as well as Silver
        /// and Gold keys. Numbers 1 to 5 above have only the two suffixed keys.
        /// </summary>
        public const string Level1_6 = "Level1_6";
        public const string Level1_6Silver = "Level1_6Silver";
        public const string Level1_6Gold = "Level1_6Gold";
        public const string Level1_7 = "Level1_7";
        public const string Level1_7Silver = "Level1_7Silver";
        public const string Level1_7Gold = "Level1_7Gold";
        public const string Level1_8 = "Level1_8";
        public const string Level1_8Silver = "Level1_8Silver";
        public const string Level1_8Gold = "Level1_8Gold";
        public const string Level1_9 = "Level1_9";
        public const string Level1_9Silver = "Level1_9Silver";
        public const string Level1_9Gold = "Level1_9Gold";
        public const string Level1_10 = "Level1_10";
        public const string Level1_10Silver = "Level1_10Silver";
        public const string Level1_10Gold = "Level1_10Gold";
        // Level 2
        public const string Level2_1 = "Level2_1";
        /// <summary>
        /// Level 2 has a plain, a Silver and a Gold key for every number except 2.
        /// </summary>
        public const string Level2_1Silver = "Level2_1Silver";
        public const string Level2_1Gold = "Level2_1Gold";
        /// <summary>
        /// Number 2 has only Silver and Gold keys, so the sequence goes from Level2_1Gold straight
        /// to Level2_2Silver.
        /// </summary>
        public const string Level2_2Silver = "Level2_2Silver";
        public const string Level2_2Gold = "Level2_2Gold";
        public const string Level2_3 = "Level2_3";
        public const string Level2_3Silver = "Level2_3Silver";
        public const string Level2_3Gold = "Level2_3Gold";
        public const string Level2_4 = "Level2_4";
        public const string Level2_4Silver = "Level2_4Silver";
        public const string Level2_4Gold = "Level2_4Gold";
        public const string Level2_5 = "Level2_5";
        public const string Level2_5Silver = "Level2_5Silver";
        public const string Level2_5Gold = "Level2_5Gold";
        public const string Level2_6 = "Level2_6";
        public const string Level2_6Silver = "Level2_6Silver";
        public const string Level2_6Gold = "Level2_6Gold";
        public const string Level2_7 = "Level2_7";
        public const string Level2_7Silver = "Level2_7Silver";
        public const string Level2_7Gold = "Level2_7Gold";
        public const string Level2_8 = "Level2_8";
        public const string Level2_8Silver = "Level2_8Silver";
        public const string Level2_8Gold = "Level2_8Gold";
        public const string Level2_9 = "Level2_9";
        public const string Level2_9Silver = "Level2_9Silver";
        public const string Level2_9Gold = "Level2_9Gold";
        public const string Level2_10 = "Level2_10";
        public const string Level2_10Silver = "Level2_10Silver";
        public const string Level2_10Gold = "Level2_10Gold";



        // Level 3
        public const string Level3_1Silver = "Level3_1Silver";
        public const string Level3_1Gold = "Level3_1Gold";
        /// <summary>
        /// Level 3 numbers 1, 3, 6 and 10 have only Silver and Gold keys. Numbers 2, 4, 5, 7, 8 and
        /// 9 also have a plain key.
        /// </summary>
        public const string Level3_2 = "Level3_2";
        public const string Level3_2Silver = "Level3_2Silver";
        public const string Level3_2Gold = "Level3_2Gold";
        public const string Level3_3Silver = "Level3_3Silver";
        public const string Level3_3Gold = "Level3_3Gold";
        public const string Level3_4 = "Level3_4";
        public const string Level3_4Silver = "Level3_4Silver";
        public const string Level3_4Gold = "Level3_4Gold";
        public const string Level3_5 = "Level3_5";
        public const string Level3_5Silver = "Level3_5Silver";
        public const string Level3_5Gold = "Level3_5Gold";
        public const string Level3_6Silver = "Level3_6Silver";
        public const string Level3_6Gold = "Level3_6Gold";
        public const string Level3_7 = "Level3_7";
        public const string Level3_7Silver = "Level3_7Silver";
        public const string Level3_7Gold = "Level3_7Gold";
        public const string Level3_8 = "Level3_8";
        public const string Level3_8Silver = "Level3_8Silver";
        public const string Level3_8Gold = "Level3_8Gold";
        public const string Level3_9 = "Level3_9";
        public const string Level3_9Silver = "Level3_9Silver";
        public const string Level3_9Gold = "Level3_9Gold";
        public const string Level3_10Silver = "Level3_10Silver";
        public const string Level3_10Gold = "Level3_10Gold";


        /// <summary>
        /// Holds the level's name as a free string. It is separate from the key constants and from
        /// OrderedList.
        /// </summary>
        public string Name;

        public int StartingGold;
        /// <summary>
        /// A float, so the limit can be fractional.
        /// </summary>
        public float TimeLimitInSeconds;
        public bool EndLevelOnBaseDestroy;

        public string PlayerBase;


        /// <summary>
        /// Every spawn list is created empty along with the instance, so it is not null unless
        /// someone reassigns it. Each Burst list sits beside the plain list for the same stage.
        /// </summary>
        public List<SpawnPattern> Tower1 = new List<SpawnPattern>();
        public List<SpawnPattern> Tower1Burst = new List<SpawnPattern>();
        public List<SpawnPattern> Tower2 = new List<SpawnPattern>();
        public List<SpawnPattern> Tower2Burst = new List<SpawnPattern>();
        public List<SpawnPattern> Tower3 = new List<SpawnPattern>();
        public List<SpawnPattern> Tower3Burst = new List<SpawnPattern>();
        public List<SpawnPattern> FinalBase = new List<SpawnPattern>();
        public List<SpawnPattern> FinalBaseAttack = new List<SpawnPattern>();


        // this is used for getting back the next or previous level
        public static List<string> OrderedList;

        /// <summary>
        /// Runs once, before the first instance is created or a static field such as OrderedList is
        /// read. Reading a const alone does not run it, because C# constants are inlined where they
        /// are used.
        /// </summary>
        static LevelSpawnInfo()
        {
            // This list is used to find the next/last level, so they need to be in the right order
            List<string> LevelsInOrder = new List<string>();

            // Within one level number the order is plain key, then Silver, then Gold, and keys a
            // number lacks are simply left out. For example, Level1_5Gold is at index 9 and
            // Level1_6 is at index 10.
            LevelsInOrder.Add(Level1_1Silver);
            LevelsInOrder.Add(Level1_1Gold);

            LevelsInOrder.Add(Level1_2Silver);
            LevelsInOrder.Add(Level1_2Gold);
            LevelsInOrder.Add(Level1_3Silver);
            LevelsInOrder.Add(Level1_3Gold);
            LevelsInOrder.Add(Level1_4Silver);
            LevelsInOrder.Add(Level1_4Gold);
            LevelsInOrder.Add(Level1_5Silver);
            LevelsInOrder.Add(Level1_5Gold);

            // Numbers 6 through 10 add three entries each, so Level 1 fills 10 + 15 = 25 entries,
            // at indices 0 to 24.
            LevelsInOrder.Add(Level1_6);
            LevelsInOrder.Add(Level1_6Silver);
            LevelsInOrder.Add(Level1_6Gold);
            LevelsInOrder.Add(Level1_7);
            LevelsInOrder.Add(Level1_7Silver);
            LevelsInOrder.Add(Level1_7Gold);
            LevelsInOrder.Add(Level1_8);
            LevelsInOrder.Add(Level1_8Silver);
            LevelsInOrder.Add(Level1_8Gold);
            LevelsInOrder.Add(Level1_9);
            LevelsInOrder.Add(Level1_9Silver);
            LevelsInOrder.Add(Level1_9Gold);
            LevelsInOrder.Add(Level1_10);
            LevelsInOrder.Add(Level1_10Silver);
            LevelsInOrder.Add(Level1_10Gold);


            // Level 2 starts at index 25. Number 2 adds only two entries, so the group has 3 + 2 +
            // 8 × 3 = 29 entries and ends at index 53 with Level2_10Gold.
            LevelsInOrder.Add(Level2_1);
            LevelsInOrder.Add(Level2_1Silver);
            LevelsInOrder.Add(Level2_1Gold);
            LevelsInOrder.Add(Level2_2Silver);
            LevelsInOrder.Add(Level2_2Gold);
            LevelsInOrder.Add(Level2_3);

            LevelsInOrder.Add(Level2_3Silver);
            LevelsInOrder.Add(Level2_3Gold);

            LevelsInOrder.Add(Level2_4);

            LevelsInOrder.Add(Level2_4Silver);
            LevelsInOrder.Add(Level2_4Gold);
            LevelsInOrder.Add(Level2_5);
            LevelsInOrder.Add(Level2_5Silver);
            LevelsInOrder.Add(Level2_5Gold);
            LevelsInOrder.Add(Level2_6);
            LevelsInOrder.Add(Level2_6Silver);
            LevelsInOrder.Add(Level2_6Gold);
            LevelsInOrder.Add(Level2_7);
            LevelsInOrder.Add(Level2_7Silver);
            LevelsInOrder.Add(Level2_7Gold);
            LevelsInOrder.Add(Level2_8);
            LevelsInOrder.Add(Level2_8Silver);
            LevelsInOrder.Add(Level2_8Gold);
            LevelsInOrder.Add(Level2_9);
            LevelsInOrder.Add(Level2_9Silver);
            LevelsInOrder.Add(Level2_9Gold);
            LevelsInOrder.Add(Level2_10);
            LevelsInOrder.Add(Level2_10Silver);
            LevelsInOrder.Add(Level2_10Gold);

            // Level 3 follows at index 54 with 26 entries. The full list holds 80 keys, each
            // declared constant exactly once, and Level3_10Gold is last at index 79.
            LevelsInOrder.Add(Level3_1Silver);
            LevelsInOrder.Add(Level3_1Gold);
            LevelsInOrder.Add(Level3_2);
            LevelsInOrder.Add(Level3_2Silver);
            LevelsInOrder.Add(Level3_2Gold);
            LevelsInOrder.Add(Level3_3Silver);
            LevelsInOrder.Add(Level3_3Gold);
            LevelsInOrder.Add(Level3_4);
            LevelsInOrder.Add(Level3_4Silver);
            LevelsInOrder.Add(Level3_4Gold);
            LevelsInOrder.Add(Level3_5);
            LevelsInOrder.Add(Level3_5Silver);
            LevelsInOrder.Add(Level3_5Gold);
            LevelsInOrder.Add(Level3_6Silver);
            LevelsInOrder.Add(Level3_6Gold);
            LevelsInOrder.Add(Level3_7);
            LevelsInOrder.Add(Level3_7Silver);
            LevelsInOrder.Add(Level3_7Gold);
            LevelsInOrder.Add(Level3_8);
            LevelsInOrder.Add(Level3_8Silver);
            LevelsInOrder.Add(Level3_8Gold);
            LevelsInOrder.Add(Level3_9);
            LevelsInOrder.Add(Level3_9Silver);
            LevelsInOrder.Add(Level3_9Gold);
            LevelsInOrder.Add(Level3_10Silver);
            LevelsInOrder.Add(Level3_10Gold);

            // The list is assigned only after it is complete. Every caller shares this one
            // instance, so adding, removing or reordering entries changes the sequence for all
            // users.
            OrderedList = LevelsInOrder;
        }
    }
}
