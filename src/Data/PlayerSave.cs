/*
 * Holds one save slot's progress and writes it to, or reads it from, an XML file named by slot
 * index in the user folder. It tracks kills per creep type against GlobalContent unlock
 * requirements, three completion flags per level, experience turned into a cached rank, and string
 * state flags split into an active list and a removed list. AddAdditionalInfoToProfile adds
 * entries that GlobalContent has and the profile lacks. Lookups scan by name and return null on no
 * match, so entries must exist before they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using NewBaron.DataTypes;
using FlatRedBall.IO;
using FlatRedBall.Math;
using NewBaron.Entities;
using NewBaron.Managers;

namespace NewBaron.Data
{
    /// <summary>
    /// Kill progress for one creep type, keyed by CreepType; it counts as unlocked when
    /// UnlockedThroughScript is set or the kills reach that type's UnlockRequirement.
    /// </summary>
    public class CreepUnlockStatus
    {
        int mNumberOfKills;

        public int NumberOfKills
        {
            get
            {
                return mNumberOfKills;
            }
            set
            {
                mNumberOfKills = value;
            }
        }

        public string CreepType;
        

        public override string ToString()
        {
            return string.Format("{0} ({1})", CreepType, NumberOfKills);
        }

        public bool IsUnlocked
        {
            get
            {
                // CreepType must be a key in GlobalContent.EnemyInfo. With a requirement of 10,
                // nine kills is still locked and ten kills unlocks the creep.
                return (UnlockedThroughScript || NumberOfKills >= GlobalContent.EnemyInfo[CreepType].UnlockRequirement);
            }
        }

        public bool UnlockedThroughScript;
        
        /// <summary>
        /// MemberwiseClone makes a shallow copy; every field here is an int, bool or string, so the
        /// copy shares no mutable state with the original.
        /// </summary>
        public CreepUnlockStatus Clone()
        {
            return (CreepUnlockStatus)this.MemberwiseClone();
        }

    }

    /// <summary>
    /// Completion flags for one level, matched by Name. The parameterless constructor, which XML
    /// deserialization uses, leaves ModesCompleted null, and AddAdditionalInfoToProfile fills it in
    /// later.
    /// </summary>
    public class LevelPlayStatus
    {
        public bool[] ModesCompleted { get; set; }

        public bool HasPlayed;
        public string Name;
        public List<string> UnitsEncountered = new List<string>();
        

        public LevelPlayStatus()
            : this(false)
        {
        }
        public LevelPlayStatus(bool initialize)
        {
            if (initialize)
            {
                this.InstantiateModesCompleted();
            }
        }

        public void InstantiateModesCompleted()
        {
            // There is one flag per mode: HasCompletedRegular reads index 0, and
            // CompletedStoryLevels accepts indexes up to 2.
            int numberOfLevelTypes = 3;
            ModesCompleted = new bool[numberOfLevelTypes];
        }
    }

    public class PlayerSave
    {
        public const string UnlockedBlueRobucket = "UnlockedBlueRobuckets";
        public const string UnlockedWhiteRobucket = "UnlockedWhiteRobuckets";
        public const string ViewedRoomFillingTutorial = "ViewedRoomFillingTutorial";

        public const string ViewedColorPreviewerTutorial = "ViewedColorPreviewerTutorial";
        public const string ViewedHatcheryTutorial = "ViewedHatcheryTutorial";
        public const string ViewedSilverTutorial = "ViewedSilverTutorial";
        public const string ViewedDenTutorial = "ViewedDenTutorial";

        public const string UnlockedHatchery = "UnlockedHatchery";
        public const string UnlockedDen = "UnlockedDen";
        public const string UnlockedBandaid = "UnlockedBandaid";
        public const string UnlockedMagicShovel = "UnlockedMagicShovel";
        public const string UnlockedLandmine = "UnlockedLandmine";
        public const string UnlockedCatapult = "UnlockedCatapult";
        public const string UnlockedGrowthSerum = "UnlockedGrowthSerum";
        public const string UnlockedBlunderbuss = "UnlockedBlunderbuss";

        public const string Beat3_10Silver = "Beat3_10Silver";
        public const string Beat3_10Gold = "Beat3_10Gold";

        public const string SkullIntroShown = "SkullIntroShown";

        public const string BeatDemoLevel4 = "BeatDemoLevel4";
        public const string BeatDemoLevel5 = "BeatDemoLevel5";

        public const string UserNameForUserFolder = "global";

        public string Name
        {
            get
            {
                return "Save " + (Index + 1);
            }
        }
        /// <summary>
        /// Gives the share of playable creeps with a nonzero requirement that are 100% unlocked;
        /// creeps with a requirement of 0 are left out of both counts. Each counted creep needs an
        /// existing CreepUnlockStatus.
        /// </summary>
        public int PercentageComplete
        {
            get
            {
                int numberUnlocked = 0;
                int numberTotal = 0;
                foreach (var creep in GlobalContent.EnemyInfo)
                {
                    var isPlayable = !creep.Value.IsNotPlayable;
                    if (isPlayable && creep.Value.UnlockRequirement != 0)
                    {
                        numberTotal++;
                        if (GetUnlockedPercentage(creep.Value.Name) == 100)
                        {
                            numberUnlocked++;
                        }
                    }
                }

                int toReturn = MathFunctions.RoundToInt( 100 * numberUnlocked / (float)numberTotal);

                // Rounding can reach 100 before every creep is unlocked; 399 of 400 is 99.75, so
                // the result is held at 99.
                if (toReturn == 100 && numberUnlocked != numberTotal)
                {
                    toReturn = 99;
                }

                return toReturn;
            }
        }

        int mLastLevelCalculated;

        

        /// <summary>
        /// Starts at -1, which differs from a fresh Experience of 0, so the first CurrentRank read
        /// computes the rank.
        /// </summary>
        private int mLastExperienceCalculatedFor = -1;
        [XmlIgnore()]
        public int CurrentRank
        {
            get
            {
                // The rank is recomputed only when Experience has changed. This field is set
                // before CalculateLevel is called, because CalculateLevel reads this field rather
                // than Experience.
                if (mLastExperienceCalculatedFor != this.Experience)
                {
                    mLastExperienceCalculatedFor = this.Experience;

                    mLastLevelCalculated = CalculateLevel();

                }

                return mLastLevelCalculated;
            }
        }

        public float CurrentGoldMultiple
        {
            get
            {
                return GetGoldMultiple(CurrentRank);
            }
        }

        /// <summary>
        /// The multiple grows linearly with rank: with a GoldEarnings stat of 0.05, rank 4 gives 1
        /// + 4 times 0.05 = 1.2.
        /// </summary>
        public float GetGoldMultiple(int rank)
        {
            return 1 + rank * GlobalContent.ProfileStats["GoldEarnings"].Value;
        }

        public string LevelSelectionScreenTutorial;

        public int Experience;

        [XmlIgnore()]
        public InGameData InGameData = new InGameData();


        public List<CreepUnlockStatus> CreepUnlockStatus = new List<CreepUnlockStatus>();

        public List<string> UnlockedAbilities = new List<string>();

        public List<LevelPlayStatus> LevelStatus = new List<LevelPlayStatus>();

        public int Index;

        public string LastPlayedLevel;

        public void Save()
        {
            string fileName = PlayerSave.GetFileName(this.Index);

            FlatRedBall.IO.FileManager.XmlSerialize(this, fileName);
        }

        /// <summary>
        /// Returns 100 when the creep needs no kills (a requirement below 0.5, which covers 0) or
        /// was unlocked by script. Otherwise it returns kills over requirement as a rounded
        /// percent, capped at 100: 3 of 7 gives 43 and 12 of 10 gives 100. The status must exist.
        /// </summary>
        public int GetUnlockedPercentage(string creepId)
        {
            CreepUnlockStatus toReturn = GetCreepUnlockStatusFor(creepId);

            float relativeTo = toReturn.NumberOfKills;
            float unlockRequirement = (float)GlobalContent.EnemyInfo[creepId].UnlockRequirement;

            if (unlockRequirement < .5f || toReturn.UnlockedThroughScript)
            {
                return 100;
            }
            else
            {
                return Math.Min(MathFunctions.RoundToInt(100 * (relativeTo / unlockRequirement)), 100);
            }
        }

        /// <summary>
        /// Any exception while reading or parsing, such as a missing file, gives null instead of
        /// being thrown, so callers must treat null as an empty or unreadable slot.
        /// </summary>
        public static PlayerSave Load(int index)
        {
            PlayerSave toReturn;

            try
            {
                string fileName = PlayerSave.GetFileName(index);
                FileManager.XmlDeserialize(fileName, out toReturn);

            }
            catch
            {
                toReturn = null;
            }
            return toReturn;
        }

        /// <summary>
        /// Sets the script flag on an existing status; the creep must already have one, because
        /// GetCreepUnlockStatusFor returns null otherwise.
        /// </summary>
        public void UnlockUnit(string unitType)
        {
            var creepStatus = GetCreepUnlockStatusFor(unitType);

            creepStatus.UnlockedThroughScript = true;
        }

        /// <summary>
        /// Adds any additional information from GlobalContent which isn't currently in the profile. This is done to make sure that if a new feature,
        /// level, or unit is added to the game, the profile still functions. 
        /// </summary>
        /// <returns>Whether any changes were made to the profile.</returns>
        public bool AddAdditionalInfoToProfile()
        {
            bool changeMade = false;
            // Only playable creeps get entries. They are keyed by the EnemyInfo key, which is also
            // the key IsUnlocked and GetUnlockedPercentage look up.
            foreach (var creepInfo in GlobalContent.EnemyInfo)
            {
                if(!creepInfo.Value.IsNotPlayable)
                {

                    var creepId = creepInfo.Key;
                    var existing = GetCreepUnlockStatusFor(creepId);

                    if (existing == null)
                    {
                        this.CreepUnlockStatus.Add(
                            new CreepUnlockStatus()
                            {
                                CreepType = creepId,
                                NumberOfKills = 0
                            }
                            );

                        changeMade = true;
                    }
                }
            }


            // Levels with a WorldLinkingTo value are skipped. Missing levels get a status with a
            // new three-flag array. Existing ones with a null array also get an array, but that
            // does not set changeMade.
            foreach (var levelInfo in GlobalContent.LevelInfo)
            {
                var levelId = levelInfo.Key;
                var levelData = levelInfo.Value;

                if (string.IsNullOrEmpty(levelData.WorldLinkingTo))
                {
                    var levelStatus = GetLevelStatus(levelId);

                    if (levelStatus == null)
                    {
                        var levelPlayStatus = new LevelPlayStatus(true);
                        levelPlayStatus.Name = levelId;
                        this.LevelStatus.Add(levelPlayStatus);
                        changeMade = true;
                    }
                    else
                    {
                        if (levelStatus.ModesCompleted == null)
                        {
                            levelStatus.InstantiateModesCompleted();
                        }
                    }
                }
            }

            return changeMade;
        }

        public CreepUnlockStatus GetCreepUnlockStatusFor(string creepId)
        {
            foreach (var kill in this.CreepUnlockStatus)
            {
                if (kill.CreepType == creepId)
                {
                    return kill;
                }
            }
            return null;
        }

        public LevelPlayStatus GetLevelStatus(DataTypes.LevelInfo info)
        {
            return GetLevelStatus(info.Name);
        }

        public LevelPlayStatus GetLevelStatus(string levelId)
        {
            foreach (var levelPlayStatus in this.LevelStatus)
            {
                if (levelPlayStatus.Name == levelId)
                {
                    return levelPlayStatus;
                }
            }

            return null;
        }

        /// <summary>
        /// Regular completion is mode 0; a level with no status counts as not completed.
        /// </summary>
        public bool HasCompletedRegular(string levelId)
        {
            LevelPlayStatus data = GetLevelStatus(levelId);
            if (data == null)
            {
                return false;
            }
            else
            {
                return data.ModesCompleted[0];
            }

        }


        public static string GetFileName(int index)
        {
            string userFolder = FlatRedBall.IO.FileManager.GetUserFolder(UserNameForUserFolder);
            return userFolder + "PlayerSave" + index + ".xml";

        }



        public void ResetGameData()
        {
            this.InGameData.Reset();
        }

        /// <summary>
        /// Reads the cached experience field, so it gives the right rank only after CurrentRank has
        /// updated that field.
        /// </summary>
        private int CalculateLevel()
        {
            return LevelForExperience0Base(this.mLastExperienceCalculatedFor);
        }

        /// <summary>
        /// Rank n needs at least the rounded sum of ForLevel1 times (1 + growth) to the power i,
        /// for i from 0 to n-1. With ForLevel1 100 and growth 0.5 the thresholds are 100, 250 and
        /// 475, so 300 experience gives rank 2 and anything under 100 gives 0.
        /// </summary>
        public static int LevelForExperience0Base(long experience)
        {
            int toReturn = 0;
            float constant = GlobalContent.ProfileStats["ForLevel1"].Value;
            double total =       constant;
            float exponent = GlobalContent.ProfileStats["ExperienceNeededGrowth"].Value;
            while (MathFunctions.RoundToInt( total) <= experience)
            {
                toReturn++;

                total +=
                    constant *
                    Math.Pow(1.0f + exponent, toReturn);
            }

            return toReturn;
        }

        /// <summary>
        /// Adds up the same terms as LevelForExperience0Base to give the minimum experience for a
        /// rank; level 0 or less gives 0, and level 2 with the values above gives 250.
        /// </summary>
        public static long ExperienceForLevel(int level)
        {
            double total = 0;

            float exponent = GlobalContent.ProfileStats["ExperienceNeededGrowth"].Value;
            float constant = GlobalContent.ProfileStats["ForLevel1"].Value;

            for (int i = 0; i < level; i++)
            {
                total += ( constant * Math.Pow(1.0f + exponent, i ) );
            }

            return MathFunctions.RoundToLong(total);
        }

        /// <summary>
        /// levelMode indexes ModesCompleted (0 to 2). The level must already have a status with an
        /// array, because neither is checked here.
        /// </summary>
        internal void SetLevelAsComplete(string levelName, int levelMode)
        {
            LevelPlayStatus status = GetLevelStatus(levelName);

            status.ModesCompleted[levelMode] = true;
        }

        public int UnlockedCreepCount()
        {
            int toReturn = 0;
            foreach (CreepUnlockStatus unlock in this.CreepUnlockStatus)
            {
                if (unlock.IsUnlocked)
                {
                    toReturn++;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Counts playable creeps. A creep counts unconditionally unless it is
        /// IsKickstarterExclusive or IsKickstarterUnitBacker is on; in either of those cases it
        /// counts only when DebuggingVariables.AreKickStarterCreaturesUnlocked is set.
        /// </summary>
        public int TotalCreeps()
        {
            int toReturn = 0;

            foreach (var enemy in GlobalContent.EnemyInfo)
            {
                if (!enemy.Value.IsNotPlayable)
                {
                    if (enemy.Value.IsKickstarterExclusive || GlobalData.ProfileManager.RuntimeSettings.IsKickstarterUnitBacker)
                    {
                        if (DebuggingVariables.AreKickStarterCreaturesUnlocked)
                        {
                            toReturn++;
                        }
                    }
                    else
                    {
                        toReturn++;
                    }
                }
            }

            return toReturn;
        }


        /// <summary>
        /// Counts the leading run of levels, in LevelStatus order, whose flag for levelType is set,
        /// and stops at the first unset flag or at 30. A levelType above 2 gives 0, and flags set,
        /// set, unset, set give 2.
        /// </summary>
        public int CompletedStoryLevels(int levelType)
        {
            int toReturn = 0;
            if (levelType > 2)
            {
                return toReturn;
            }
            foreach (var level in this.LevelStatus)
            {
                if (!level.ModesCompleted[levelType])
                {
                    break;
                }

                toReturn++;

                if (toReturn == 30)
                {
                    break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// A state can be enabled only if it was never disabled; once DisableState moves it to
        /// RemovedStates, later calls do nothing. Duplicates are never added.
        /// </summary>
        public void EnableState(string state)
        {
            if (!this.RemovedStates.Contains(state) && !this.ActiveStates.Contains(state))
            {
                this.ActiveStates.Add(state);
            }
        }

        /// <summary>
        /// Moves an active state to RemovedStates; a state that is not active is left alone.
        /// </summary>
        public void DisableState(string state)
        {
            if (this.ActiveStates.Contains(state))
            {
                this.ActiveStates.Remove(state);
                this.RemovedStates.Add(state);
            }
        }

        public bool HasStateEverBeenEnabled(string state)
        {
            return this.ActiveStates.Contains(state) || this.RemovedStates.Contains(state);
        }

        public List<string> ActiveStates = new List<string>();
        public List<string> RemovedStates = new List<string>();
    }

}
