/*
 * Holds the player's in-level economy and build-menu state. It keeps money and energy clamped at
 * zero, per-item cooldown timers, multipliers that compound with UpgradeLevel, and a four-slot
 * array of unit or ability keys for each room-supporting building. Each frame,
 * AddMoneyAndEnergyForFrame accrues income from per-minute rates and CooldownActivity counts
 * timers down. mCooldowns holds remaining seconds, while mAddedCooldowns lists the ids the reduce
 * methods walk. Slots fill contiguously from index 0 and are compacted on removal, and a backup
 * and restore pair can empty slots temporarily and put them back.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

using NewBaron.Entities.GameScreen;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;
using NewBaron.Entities.GeneralGui;
using NewBaron.DataTypes;

namespace NewBaron.Data
{
    public class InGameData
    {
        /// <summary>
        /// Backing field for Money; its setter is the only writer in this class and clamps it to
        /// zero or more.
        /// </summary>
        private double mMoney;
        private double mEnergy;

        /// <summary>
        /// Maps building type to its slots, where a null or empty entry is free. An item needing
        /// several rooms repeats its key in consecutive slots, e.g. a two-room unit X gives [X, X,
        /// null, null].
        /// </summary>
        public Dictionary<string, string[]> SelectedUnitsAndAbilities = new Dictionary<string, string[]>();

        /// <summary>
        /// Null when no snapshot is held, so it also tells Backup and Restore whether slots are
        /// currently stashed.
        /// </summary>
        public Dictionary<string, string[]> SelectedUnitsAndAbilitiesBackup;

        /// <summary>
        /// Remaining cooldown seconds per id; an id with no entry reads as 0 through GetCooldown.
        /// </summary>
        private Dictionary<string, double> mCooldowns = new Dictionary<string, double>();

        /// <summary>
        /// Ids given a positive cooldown by SetCooldown, kept free of duplicates. CooldownActivity
        /// and ReduceCooldownByPercentage drop ids here when they expire.
        /// </summary>
        public List<string> mAddedCooldowns = new List<string>();
        /// <summary>
        /// Added to the base gold growth before the gold multiple is applied in
        /// TotalMoneyPerMinute.
        /// </summary>
        public float MoneyPerMinuteFromBuildings;
        /// <summary>
        /// Starts at the game screen's recovery rate; Reset restores that value.
        /// </summary>
        public float EnergyPerMinute = NewBaron.Screens.GameScreen.EnergyRecoveryPerMinute;

        /// <summary>
        /// When false, CooldownActivity leaves every timer untouched; the constructor and Reset set
        /// it to true.
        /// </summary>
        public bool CooldownsEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Writes below zero are stored as zero, e.g. setting -5 leaves Money at 0.
        /// </summary>
        public double Money 
        { 
            get
            {
                return mMoney;
            }
            set
            {
                mMoney = value;
                mMoney = System.Math.Max(0, mMoney);
            }
        }

        public double Energy
        {
            get
            {
                return mEnergy;
            }
            set
            {
                mEnergy = value;

                // August 27, 2017: This could be negative. Let's clamp it. At
                // some point in the past some abilities may have been able to
                // make it negative but that no longer seems to occur.
                mEnergy = System.Math.Max(0, mEnergy);
            }
        }

        /// <summary>
        /// Base growth plus building income, times the saved gold multiple, e.g. (60 + 30) × 2 =
        /// 180 per minute.
        /// </summary>
        public float TotalMoneyPerMinute
        {
            get
            {
                return GlobalData.ProfileManager.PlayerSave.CurrentGoldMultiple * (
                    NewBaron.Screens.GameScreen.GoldGrowthPerMinute +
                    MoneyPerMinuteFromBuildings);
            }
        }

        /// <summary>
        /// Compounds the per-level reduction: with CdrPerLevel 0.1 and level 2 this gives 0.9² =
        /// 0.81. Level 0 returns 1, the same value Pow would give.
        /// </summary>
        public float CooldownPercentage
        {
            get
            {
                if(this.UpgradeLevel == 0)
                {
                    return 1;
                }

                return (float)System.Math.Pow(1 - Entities.GameScreen.BuildingBase.CdrPerLevel, this.UpgradeLevel);
            }
        }

        /// <summary>
        /// Same compounding as CooldownPercentage, using the ability reduction per level.
        /// </summary>
        public float AbilityCooldownPercentage
        {
            get
            {
                if (this.UpgradeLevel == 0)
                {
                    return 1;
                }

                return (float)System.Math.Pow(1 - Entities.GameScreen.BuildingBase.AbilityCdrPerLevel, this.UpgradeLevel);
            }
        }

        /// <summary>
        /// Same compounding as CooldownPercentage, using the cost reduction per level.
        /// </summary>
        public float CostPercentage
        {
            get
            {
                if (this.UpgradeLevel == 0)
                {
                    return 1;
                }

                return (float)System.Math.Pow(1 - Entities.GameScreen.BuildingBase.CostReductionPerLevel, this.UpgradeLevel);
            }
        }

        /// <summary>
        /// Same compounding as CooldownPercentage, using the ability cost reduction per level.
        /// </summary>
        public float AbilityCostPercentage
        {
            get
            {
                if (this.UpgradeLevel == 0)
                {
                    return 1;
                }

                return (float)System.Math.Pow(1 - Entities.GameScreen.BuildingBase.AbilityCostReductionPerLevel, this.UpgradeLevel);
            }
        }

        /// <summary>
        /// Exponent for the four percentage properties and for NextUpgradeCost; 0 means no upgrades
        /// and yields multipliers of 1.
        /// </summary>
        public int UpgradeLevel;

        /// <summary>
        /// Grows geometrically: with a level 1 cost of 100, an increase of 0.5 and level 2, this
        /// gives 100 × 1.5² = 225.
        /// </summary>
        public float NextUpgradeCost
        {
            get
            {
                if (this.UpgradeLevel == 0)
                {
                    return BuildingBase.Level1UpgradeCost;
                }

                return BuildingBase.Level1UpgradeCost * (float)System.Math.Pow(1f + BuildingBase.CostIncreasePerLevel, this.UpgradeLevel);
            }
        }

        /// <summary>
        /// Requires GlobalContent.BuildingInfo to be loaded, since slot arrays are created from it
        /// here.
        /// </summary>
        public InGameData()
        {
            CooldownsEnabled = true;
            ResetUnitsAndAbilitiesInBuildings();
        }

        /// <summary>
        /// Finds the first empty slot, then writes the key into RoomsRequired consecutive slots
        /// from there. For [A, B, null, null] the scan stops at index 2. A full array ends the scan
        /// at 4.
        /// </summary>
        public void AddIconToBuilding(string icon, string buildingType)
        {
            string[] unitsAndAbilitiesList = SelectedUnitsAndAbilities[buildingType];

            int indexToStartFilling = 0;
            for (int i = 0; i < unitsAndAbilitiesList.Length; i++)
            {
                indexToStartFilling = i;
                if (string.IsNullOrEmpty(unitsAndAbilitiesList[i]))
                {
                    break;
                }
                else
                {
                    indexToStartFilling = i + 1;
                }
            }

            // Slot arrays are created with four entries, so 4 here means no free slot. If
            // RoomsRequired exceeds the remaining slots, the write loop runs past the array end.
            if (indexToStartFilling >= 4)
            {
                throw new Exception("Could not add item " + icon + " because the building " + buildingType + " is already full");
            }
            else
            {
                // A key found in EnemyInfo is treated as a unit; any other key is looked up as an
                // ability.
                if (GlobalContent.EnemyInfo.ContainsKey(icon))
                {
                    EnemyInfo enemyInfo = GlobalContent.EnemyInfo[icon];

                    for (int i = 0; i < enemyInfo.RoomsRequired; i++)
                    {
                        unitsAndAbilitiesList[i + indexToStartFilling] = icon;
                    }
                }
                else
                {
                    AbilityInfo abilityInfo = GlobalContent.AbilityInfo[icon];

                    for (int i = 0; i < abilityInfo.RoomsRequired; i++)
                    {
                        unitsAndAbilitiesList[i + indexToStartFilling] = icon;
                    }
                }
            }
        }

        /// <summary>
        /// Copies every building's slots into new arrays, then empties Armory, Barracks and
        /// MilitarySchool. A repeat call while a backup exists does nothing, so the first snapshot
        /// is never overwritten by the emptied slots.
        /// </summary>
        public void BackupSelectedUnitsAndAbilitiesIfNoBackupExists()
        {
            if (SelectedUnitsAndAbilitiesBackup == null)
            {
                SelectedUnitsAndAbilitiesBackup = new Dictionary<string, string[]>();

                foreach(var kvp in SelectedUnitsAndAbilities)
                {
                    string buildingType = kvp.Key;

                    SelectedUnitsAndAbilitiesBackup[buildingType] = new string[4];
                    SelectedUnitsAndAbilities[buildingType].CopyTo(SelectedUnitsAndAbilitiesBackup[buildingType], 0);
                }

                // Assigning through the indexer adds these keys even if they were absent before.
                SelectedUnitsAndAbilities["Armory"] = new string[4];
                SelectedUnitsAndAbilities["Barracks"] = new string[4];
                SelectedUnitsAndAbilities["MilitarySchool"] = new string[4];
            }
        }

        /// <summary>
        /// Copies each stashed array back, then clears the backup so the next Backup call takes a
        /// fresh snapshot. It does nothing when no backup is held.
        /// </summary>
        public void RestoreUnitsAndAbilitiesFromBackup()
        {
            if (this.SelectedUnitsAndAbilitiesBackup != null)
            {
                foreach (var kvp in SelectedUnitsAndAbilitiesBackup)
                {
                    string buildingType = kvp.Key;

                    SelectedUnitsAndAbilities[buildingType] = new string[4];
                    SelectedUnitsAndAbilitiesBackup[buildingType].CopyTo(SelectedUnitsAndAbilities[buildingType], 0);
                }

                SelectedUnitsAndAbilitiesBackup = null;
            }
        }

        /// <summary>
        /// Counts every empty slot and compares the count with RoomsRequired. Because
        /// AddIconToBuilding fills contiguously and RemoveIconFromBuilding compacts, free slots sit
        /// at the end, e.g. [A, null, null, null] accepts a two-room item.
        /// </summary>
        public bool CanAddIcon(string icon, string buildingType)
        {
            string[] unitsAndAbilitiesList = SelectedUnitsAndAbilities[buildingType];

            int requiredAmountOfFreeSpace = 0;

            if (GlobalContent.EnemyInfo.ContainsKey(icon))
            {
                EnemyInfo enemyInfo = GlobalContent.EnemyInfo[icon];
                requiredAmountOfFreeSpace = enemyInfo.RoomsRequired;
            }
            else
            {
                AbilityInfo abilityInfo = GlobalContent.AbilityInfo[icon];
                requiredAmountOfFreeSpace = abilityInfo.RoomsRequired;
            }

            int actualFreeSpace = 0;
            for (int i = 0; i < unitsAndAbilitiesList.Length; i++)
            {
                if(string.IsNullOrEmpty(unitsAndAbilitiesList[i]))
                {
                    actualFreeSpace++;
                }
            }

            return actualFreeSpace >= requiredAmountOfFreeSpace;
        }

        /// <summary>
        /// Scratch lists shared by every instance; each method that uses them clears them before
        /// use.
        /// </summary>
        private static List<string> mCooldownsToRemove = new List<string>();
        private static List<string> mKeys = new List<string>();

        /// <summary>
        /// Copies the keys into mKeys first, so the loop writes to and removes from mCooldowns
        /// without enumerating it. Expired ids are removed after the loop from both collections,
        /// e.g. 0.5 s remaining with a 0.6 s frame reaches -0.1 and is dropped.
        /// </summary>
        public void CooldownActivity()
        {
            if (CooldownsEnabled)
            {
                mCooldownsToRemove.Clear();
                mKeys.Clear();
                foreach (string key in mCooldowns.Keys) mKeys.Add(key);

                foreach(string key in mKeys)
                {
                    mCooldowns[key] -= TimeManager.SecondDifference;
                    if (mCooldowns[key] <= 0)
                    {
                        mCooldownsToRemove.Add(key);
                    }
                }

                foreach (string s in mCooldownsToRemove)
                {
                    mCooldowns.Remove(s);
                    mAddedCooldowns.Remove(s);
                }

                mCooldownsToRemove.Clear();
                mKeys.Clear();
            }
        }

        /// <summary>
        /// Removes every slot holding icon. The i-- re-checks the same index because the next entry
        /// has shifted into it, e.g. [A, A, B, null] minus A becomes [B, null, null, null].
        /// </summary>
        public void RemoveIconFromBuilding(string icon, string buildingType)
        {
            string[] unitsAndAbilitiesList = SelectedUnitsAndAbilities[buildingType];
            for (int i = 0; i < unitsAndAbilitiesList.Length; i++)
            {
                if (unitsAndAbilitiesList[i] == icon)
                {
                    this.RemoveAtAndDefragment(unitsAndAbilitiesList, i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Shifts entries after index one place left and nulls the last slot, keeping the filled
        /// slots contiguous.
        /// </summary>
        private void RemoveAtAndDefragment(string[] array, int index)
        {
            for (int i = index; i < array.Length - 1; i++)
            {
                array[i] = array[i + 1];
            }

            array[array.Length - 1] = null;
        }

        /// <summary>
        /// Finds the building named in the key's info and returns one more than the highest slot
        /// index holding the key, or -1 if it is absent. For [A, B, B, null] and key B this returns
        /// 3.
        /// </summary>
        public int GetNumberOfRoomsRequiredFor(string dataKey)
        {
            string associatedBuilding = null;
            if (GlobalContent.EnemyInfo.ContainsKey(dataKey))
            {
                associatedBuilding = GlobalContent.EnemyInfo[dataKey].AssociatedBuilding;
            }
            else
            {
                associatedBuilding = GlobalContent.AbilityInfo[dataKey].AssociatedBuilding;
            }

            var arrayRepresentingUnitsInThatBuilding = SelectedUnitsAndAbilities[associatedBuilding];

            for (int i = arrayRepresentingUnitsInThatBuilding.Length - 1; i > -1; i--)
            {
                if (arrayRepresentingUnitsInThatBuilding[i] == dataKey)
                {
                    return i + 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Clears income and cooldown state only; slot selections, the backup and UpgradeLevel are
        /// left as they are.
        /// </summary>
        public void Reset()
        {
            Money = 0;
            Energy = 0;
            mCooldowns.Clear();
            CooldownsEnabled = true;
            mAddedCooldowns.Clear();
            MoneyPerMinuteFromBuildings = 0;
            EnergyPerMinute = NewBaron.Screens.GameScreen.EnergyRecoveryPerMinute;
        }

        /// <summary>
        /// Scales per-minute rates to the frame: 120 per minute with a 0.5 s frame adds 120 × 0.5 /
        /// 60 = 1.
        /// </summary>
        public void AddMoneyAndEnergyForFrame(bool earningGold, bool earningEnergy)
        {
            if (earningGold)
            {
                this.Money += this.TotalMoneyPerMinute * TimeManager.SecondDifference / 60.0f;
            }

            if (earningEnergy)
            {
                this.Energy += this.EnergyPerMinute * TimeManager.SecondDifference / 60.0f;
            }
        }

        public double GetCooldown(string id)
        {
            if (mCooldowns.ContainsKey(id))
            {
                return mCooldowns[id];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Stores any value, including zero or negative. Only a positive value adds the id to
        /// mAddedCooldowns, and the Contains check keeps it from being listed twice.
        /// </summary>
        public void SetCooldown(string id, double value)
        {
            mCooldowns[id] = value;

            if(!mAddedCooldowns.Contains(id) && value > 0)
            {
                mAddedCooldowns.Add(id);
            }
        }

        /// <summary>
        /// Reduces without exclusions.
        /// </summary>
        public void ReduceCooldownByPercentage(
            float percentageToReduceBy, 
            bool reduceAbilities, 
            bool reduceCreeps)
        {
            this.ReduceCooldownByPercentage(percentageToReduceBy, reduceAbilities, reduceCreeps, null);
        }

        /// <summary>
        /// Walks the mAddedCooldowns of the profile's InGameData from the end, so removing at index
        /// i leaves lower indices still to be visited in place. The reduction is a share of the
        /// full cooldown, not the remaining time: full 20, share 0.25 and 8 remaining leaves 3. An
        /// excluded ability skips the continue and reaches the creep check.
        /// </summary>
        public void ReduceCooldownByPercentage(
            float percentageToReduceBy, 
            bool reduceAbilities,
            bool reduceCreeps,
            List<string> itemsExcludedFromCooldowns)
        {
            mCooldownsToRemove.Clear();
            for (int i = GlobalData.ProfileManager.PlayerSave.InGameData.mAddedCooldowns.Count - 1; i > -1; i--)
            {
                string id = GlobalData.ProfileManager.PlayerSave.InGameData.mAddedCooldowns[i];
                if (reduceAbilities && GlobalContent.AbilityInfo.ContainsKey(id) && mCooldowns.ContainsKey(id))
                {
                    if (itemsExcludedFromCooldowns == null || !itemsExcludedFromCooldowns.Contains(id))
                    {
                        float cooldownReduction = NewBaron.Screens.GameScreen.GetAbilityCooldown(id) * percentageToReduceBy;

                        mCooldowns[id] -= cooldownReduction;

                        if (mCooldowns[id] <= 0)
                        {
                            mCooldownsToRemove.Add(id);
                            mAddedCooldowns.RemoveAt(i);
                        }
                        continue;
                    }
                }
                if (reduceCreeps && GlobalContent.EnemyInfo.ContainsKey(id))
                {
                    // For some reason there are cases where the key
                    // can be added to the AddedCooldowns without having
                    // a corresponding entry in mCooldowns. This happened
                    // in the gladiator tutorial when the user spammed the
                    // units. Once RND2 encompassed mento and the legacy game
                    // a bug was introduced that added the key to mAddedCooldowns
                    // for units placed into queue twice. I'm pretty sure this was
                    // the explanation - the bug was fixed by ensuring that the key
                    // doesn't exist in mAddedCooldowns before it's added, but just to
                    // be safe I'll add this check in. November 7, 2017
                    if (mCooldowns.ContainsKey(id))
                    {
                        if (itemsExcludedFromCooldowns == null || !itemsExcludedFromCooldowns.Contains(id))
                        {
                            float cooldownReduction =
                                NewBaron.Screens.GameScreen.GetUnitCooldown(id) * percentageToReduceBy;

                            mCooldowns[id] -= cooldownReduction;

                            if (mCooldowns[id] <= 0)
                            {
                                mCooldownsToRemove.Add(id);
                                mAddedCooldowns.RemoveAt(i);
                            }
                        }
                    }
                }
            }
            // Expired ids were already dropped from mAddedCooldowns inside the loop; here they
            // leave mCooldowns too.
            foreach (string s in mCooldownsToRemove)
            {
                mCooldowns.Remove(s);
            }
        }

        /// <summary>
        /// Subtracts a flat number of seconds, e.g. 3 remaining minus 5 gives -2 and the id is
        /// removed. Expired ids leave mCooldowns only, and the else-if keeps an ability id from
        /// also being reduced as a creep.
        /// </summary>
        public void ReduceCooldownByAmount(
            float amount,
            bool reduceAbilities,
            bool reduceCreeps)
        {
            mCooldownsToRemove.Clear();
            for (int i = GlobalData.ProfileManager.PlayerSave.InGameData.mAddedCooldowns.Count - 1; i > -1; i--)
            {
                string id = GlobalData.ProfileManager.PlayerSave.InGameData.mAddedCooldowns[i];

                if (reduceAbilities && GlobalContent.AbilityInfo.ContainsKey(id))
                {
                    if (mCooldowns.ContainsKey(id))
                    {
                        mCooldowns[id] -= amount;

                        if (mCooldowns[id] <= 0)
                        {
                            mCooldownsToRemove.Add(id);
                        }
                    }
                }
                else if (reduceCreeps && GlobalContent.EnemyInfo.ContainsKey(id))
                {
                    if (mCooldowns.ContainsKey(id))
                    {
                        mCooldowns[id] -= amount;

                        if (mCooldowns[id] <= 0)
                        {
                            mCooldownsToRemove.Add(id);
                        }
                    }
                }
            }
            foreach (string s in mCooldownsToRemove)
            {
                mCooldowns.Remove(s);
            }
        }


        /// <summary>
        /// Gives each distinct non-empty key across all buildings its full cooldown once. The local
        /// list skips repeated keys from multi-room items, and EnemyInfo keys get the unit cooldown
        /// while all others get the ability cooldown.
        /// </summary>
        public void PutAllInCooldown()
        {
            List<string> unitAndAbilitiesAddedToCooldown = new List<string>();

            foreach (var kph in SelectedUnitsAndAbilities)
            {
                foreach (string s in kph.Value)
                {
                    if (!string.IsNullOrEmpty(s) && !unitAndAbilitiesAddedToCooldown.Contains(s))
                    {
                        unitAndAbilitiesAddedToCooldown.Add(s);
                        float cooldown = 0;
                        if(GlobalContent.EnemyInfo.ContainsKey(s))
                        {
                            cooldown = NewBaron.Screens.GameScreen.GetUnitCooldown(s);
                        }
                        else
                        {
                            cooldown = NewBaron.Screens.GameScreen.GetAbilityCooldown(s);
                        }

                        SetCooldown(s, cooldown);
                    }
                }
            }
        }

        /// <summary>
        /// Gives every room-supporting building a new empty four-slot array; other keys already in
        /// the dictionary are left unchanged.
        /// </summary>
        public void ResetUnitsAndAbilitiesInBuildings()
        {
            foreach (var kvp in GlobalContent.BuildingInfo)
            {
                if (kvp.Value.SupportsRooms)
                {
                    SelectedUnitsAndAbilities[kvp.Key] = new string[4];
                }
            }
        }

    }
}
