/*
 * Describes one level, with its scene, music, scripts, color weights and unit lists, plus
 * constants naming every level and a static OrderedList of them. The order of that list forms the
 * unlock chain: LevelBeforeThis takes the previous name in it. IsSilverAvailable and
 * IsGoldAvailable combine that chain with completion flags read through GlobalData.ProfileManager.
 * Properties marked XmlIgnore are computed on each read and are skipped when XmlSerializer reads
 * or writes a level.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;
using System.Xml.Serialization;
using NewBaron.Data;
using System;
using NewBaron.Entities;

namespace NewBaron.DataTypes
{
    public class LevelInfo
    {
        /// <summary>
        /// C# identifiers cannot start with a digit, so these names carry a leading underscore that
        /// their values omit. _1_5PostChange differs: it holds "1-5PostChange", with a hyphen and
        /// no underscore.
        /// </summary>
        public const string _1_1 = "1_1";
        public const string _1_2 = "1_2";
        public const string _1_3 = "1_3";
        public const string _1_4 = "1_4";
        public const string _1_5 = "1_5";
        public const string _1_6 = "1_6";
        public const string _1_7 = "1_7";
        public const string _1_8 = "1_8";
        public const string _1_9 = "1_9";
        public const string _1_10 = "1_10";
        public const string _2_1 = "2_1";
        public const string _2_2 = "2_2";
        public const string _2_3 = "2_3";
        public const string _2_4 = "2_4";
        public const string _2_5 = "2_5";
        public const string _2_6 = "2_6";
        public const string _2_7 = "2_7";
        public const string _2_8 = "2_8";
        public const string _2_9 = "2_9";
        public const string _2_10 = "2_10";
        public const string _3_1 = "3_1";
        public const string _3_2 = "3_2";
        public const string _3_3 = "3_3";
        public const string _3_4 = "3_4";
        public const string _3_5 = "3_5";
        public const string _3_6 = "3_6";
        public const string _3_7 = "3_7";
        public const string _3_8 = "3_8";
        public const string _3_9 = "3_9";
        public const string _3_10 = "3_10";
        public const string _1_5PostChange = "1-5PostChange";
        public const string CreditsLevel = "CreditsLevel";
        public const string BlankLevel = "BlankLevel";

        public const string TestGenerateMoneyOnAttack = "TestGenerateMoneyOnAttack";
        public const string TestStealEnergyOnAttack = "TestStealEnergyOnAttack";
        public const string TestStealEnergyAura = "TestStealEnergyAura";
        public const string TestWeakenAura = "TestWeakenAura";
        public const string TestAOEHealthBurst = "TestAOEHealthBurst";
        public const string TestGenerateMoneyOnDeath = "TestGenerateMoneyOnDeath";
        public const string TestHealthDot = "TestHealthDot";

        public const string EntireLevelSpawnsTest = "EntireLevelSpawnsTest";
        public const string TestHealthDrain = "TestHealthDrain";

        public const string UnitTest = "UnitTest";

        public const string SizeTestLevel = "SizeTestLevel";

        public const string LateGameLevel2RGW = "LateGameLevel2RGW";
        public const string LateGameLevel3RGB = "LateGameLevel3RGB";
        public const string LateGameLevel4BGW = "LateGameLevel4BGW";
        public const string LateGameLevel5BGK = "LateGameLevel5BGK";
        public const string LateGameLevel6WGK = "LateGameLevel6WGK";
        public const string LateGameLevel7WKB = "LateGameLevel7WKB";
        public const string LateGameLevel8WKR = "LateGameLevel8WKR";
        public const string LateGameLevel9BKR = "LateGameLevel9BKR";
        public const string LateGameLevel10WBR = "LateGameLevel10WBR";


        public const string World1_6 = "World1_6";



        public string Name;
        public string DisplayName;
        public int World;
        public string MusicFile;
        public bool IsStartingNode;

        /// <summary>
        /// The name of the scene created by the Level Creator to load. This should be a scene in the level folder.
        /// </summary>
        public string Scene;
        public string PreviewScene;
        public string WorldLinkingTo;

        /// <summary>
        /// This boolean tells the game to either use the Is Evil/White/Blue/Black/Red/Green values defined in the level info, or use the values defined for the level spawning unit definitions.  In most cases, we want to use the spawning unit definitions, because we want the level to be seen as is Evil/friendly congruent to wherever the creeps will be whereever they are spawned.
        /// </summary>
        public bool UseLevelInfoForColorPreviewLevels;

        public bool UseUnitsInLevelAndTimedSpawnedUnits;

        public string NextLevel;

        public Color BackgroundColor;

        public bool IsDark;

        [XmlIgnore]
        public LevelInfo LevelBeforeThis
        {
            get
            {
                // Position in OrderedList decides the result: "2_1" at index 10 gives "1_10", and
                // "3_1" gives "2_10". A Name missing from the list makes IndexOf return -1, and
                // OrderedList[-2] then throws ArgumentOutOfRangeException.
                var index = OrderedList.IndexOf(Name);
                if (index == 0)
                {
                    // Index 0 holds "1_1", the only level with no predecessor.
                    return null;
                }
                else
                {
                    // Every later entry has a predecessor, non-story ones included:
                    // "1-5PostChange" follows "3_10", and each test level follows whichever level
                    // is listed before it.
                    var levelBefore = OrderedList[index - 1];

                    return GlobalContent.LevelInfo[levelBefore];
                }

            }
        }

        /// <summary>
        /// How many layers, like npcs, buildings  plaza stuff, etc to show in front of player
        /// </summary>
        public int LayersInFrontOfPlayer;

        [XmlIgnore]
        public bool HasFinishedStoryMode
        {
            get
            {
                // A save with no status for this level counts as not finished. Across these three
                // properties, indices 0, 1 and 2 of ModesCompleted stand for story, silver and
                // gold.
                var levelStatus = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(this);

                return levelStatus != null && levelStatus.ModesCompleted[0];
            }
        }

        [XmlIgnore]
        public bool HasFinishedSilver
        {
            get
            {
                var levelStatus = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(this);

                return levelStatus != null && levelStatus.ModesCompleted[1];
            }
        }

        [XmlIgnore]
        public bool HasFinishedGold
        {
            get
            {
                var levelStatus = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(this);

                return levelStatus != null && levelStatus.ModesCompleted[2];
            }
        }

        [XmlIgnore]
        public bool IsSilverAvailable
        {
            get
            {
                // LevelBeforeThis is read first, so a Name outside OrderedList throws before any
                // completion check. Example: silver on "1_2" needs story done on "1_2" and silver
                // done on "1_1".
                var levelBefore = LevelBeforeThis;

                // Want the story mode of this level to be beaten first:
                if (HasFinishedStoryMode)
                {
                    // And want the level before this to be completely done:
                    if(levelBefore == null || levelBefore.HasFinishedSilver)
                    {
                        // Even with both checks passed, this returns false while
                        // DebuggingVariables.RestrictToPublicDemo is true.
                        return !DebuggingVariables.RestrictToPublicDemo;
                    }
                    else
                    {
                        return false;
                    }
                    
                }
                else
                {
                    return false;
                }
            }
        }

        [XmlIgnore]
        public bool IsGoldAvailable
        {
            get
            {
                // Same shape as silver, one step up: on "1_2", gold needs silver on "1_2" and gold
                // on "1_1", and it still returns false while RestrictToPublicDemo is true.
                var levelBefore = LevelBeforeThis;

                if (HasFinishedSilver)
                {
                    if (levelBefore == null || levelBefore.HasFinishedGold)
                    {
                        return !DebuggingVariables.RestrictToPublicDemo;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Every list field starts empty rather than null, so a level whose data omits a list
        /// iterates as having none.
        /// </summary>
        public List<string> RoomFillingScript = new List<string>();

        public List<string> PreScript = new List<string>();

        public List<string> Script = new List<string>();

        public List<string> PostScript = new List<string>();

        public List<string> AutomaticRoomContents = new List<string>();

        public List<bool> SkipsRoomFillingScreen = new List<bool>();

        public List<float> White = new List<float>();
        public List<float> Blue = new List<float>();
        public List<float> Black = new List<float>();
        public List<float> Red = new List<float>();
        public List<float> Green = new List<float>();

        public List<string> UnitsInLevel = new List<string>();

        public List<string> UnitsInSilver = new List<string>();
        public List<string> UnitsInGold = new List<string>();


        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Runs once, before OrderedList is first read. The add order here is the order
        /// LevelBeforeThis walks, so inserting a level mid-list changes which level gates silver
        /// and gold for the one after it.
        /// </summary>
        static LevelInfo()
        {
            var orderedList = new List<string>();

            orderedList.Add(_1_1);
            orderedList.Add(_1_2);
            orderedList.Add(_1_3);
            orderedList.Add(_1_4);
            orderedList.Add(_1_5);
            orderedList.Add(_1_6);
            orderedList.Add(_1_7);
            orderedList.Add(_1_8);
            orderedList.Add(_1_9);
            orderedList.Add(_1_10);
            orderedList.Add(_2_1);
            orderedList.Add(_2_2);
            orderedList.Add(_2_3);
            orderedList.Add(_2_4);
            orderedList.Add(_2_5);
            orderedList.Add(_2_6);
            orderedList.Add(_2_7);
            orderedList.Add(_2_8);
            orderedList.Add(_2_9);
            orderedList.Add(_2_10);
            orderedList.Add(_3_1);
            orderedList.Add(_3_2);
            orderedList.Add(_3_3);
            orderedList.Add(_3_4);
            orderedList.Add(_3_5);
            orderedList.Add(_3_6);
            orderedList.Add(_3_7);
            orderedList.Add(_3_8);
            orderedList.Add(_3_9);
            orderedList.Add(_3_10);
            orderedList.Add(_1_5PostChange);
            orderedList.Add( CreditsLevel);
            orderedList.Add( BlankLevel);
            orderedList.Add(TestGenerateMoneyOnAttack);
            orderedList.Add(TestStealEnergyOnAttack);
            orderedList.Add(TestStealEnergyAura);
            orderedList.Add(TestWeakenAura);
            orderedList.Add(TestAOEHealthBurst);
            orderedList.Add(TestGenerateMoneyOnDeath);
            orderedList.Add(TestHealthDot);
            orderedList.Add(EntireLevelSpawnsTest);
            orderedList.Add(TestHealthDrain);
            orderedList.Add(UnitTest);
            orderedList.Add(SizeTestLevel);

            orderedList.Add(LateGameLevel2RGW);
            orderedList.Add(LateGameLevel3RGB);
            orderedList.Add(LateGameLevel4BGW);
            orderedList.Add(LateGameLevel5BGK);
            orderedList.Add(LateGameLevel6WGK);
            orderedList.Add(LateGameLevel7WKB);
            orderedList.Add(LateGameLevel8WKR);
            orderedList.Add(LateGameLevel9BKR);
            orderedList.Add(LateGameLevel10WBR);

            orderedList.Add(World1_6);

            OrderedList = orderedList;
        }

        public static List<string> OrderedList;

        /// <summary>
        /// Difficulty 1 adds "Silver", 2 adds "Gold", and 0 or any other value adds nothing.
        /// Example: Name "2_3" gives "Level2_3", "Level2_3Silver" or "Level2_3Gold".
        /// </summary>
        public string GetNameInSpawnCsv(int levelDifficulty)
        {
            var name = "Level" + Name;

            if(levelDifficulty == 1)
            {
                name += "Silver";
            }
            if(levelDifficulty == 2)
            {
                name += "Gold";
            }
            return name;
        }

        public bool GetHasTimedSpawnCsv(int levelDifficulty)
        {
            var hasTimedSpawns = false;
            var spawnName = GetNameInSpawnCsv(levelDifficulty);

            // Only the presence of the key is checked, not what it holds.
            hasTimedSpawns = GlobalContent.LevelSpawnInfoTimed.ContainsKey(spawnName);

            return hasTimedSpawns;
        }


        [XmlIgnore]
        public string NumericalName
        {
            get
            {
                // The world part comes from the World field, not from the digits in Name.
                var world = World;

                // The number is the text after the first underscore, so "2_10" with World 2 gives
                // "2-10". With no underscore, IndexOf returns -1 and the whole Name is parsed, so
                // names such as "CreditsLevel" or "1-5PostChange" throw FormatException.
                var levelNumeral = int.Parse(Name.Substring( Name.IndexOf('_') + 1));

                return world + "-" + levelNumeral;
            }
        }
    }
}
