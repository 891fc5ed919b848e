/*
 * A plain data record of public fields describing one building type: health, range, damage, cost,
 * build time, rewards, icon and the placement of its fire and rubble effects. String constants
 * name every building type, and a static constructor puts all of them into OrderedList in a fixed
 * order. AreBuildingTypesEqual compares two type keys and treats any two base types as the same by
 * looking both up in GlobalContent.BuildingInfo. StandardBaseOrName collapses every base to the
 * Barracks key in the same way.
 */
using System;
using System.Collections.Generic;

using FlatRedBall.IO;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.DataTypes
{
    public class BuildingInfo
    {
        #region Fields

        /// <summary>
        /// Each key's string value is identical to its constant name, so a key can be compared as a
        /// string or used to look up a BuildingInfo.
        /// </summary>
        public const string Treasure = "Treasure";
        public const string Barracks = "Barracks";
        public const string ShipBase = "ShipBase";
        public const string CaveBase = "CaveBase";
        public const string TentBase = "TentBase";
        public const string TreeBase = "TreeBase";
        public const string ShellBase = "ShellBase";
        public const string LowHPBase = "LowHPBase";
        public const string SkullBase = "SkullBase";
        public const string MoaiBase = "MoaiBase";

        public const string Armory = "Armory";

        public const string MilitarySchool = "MilitarySchool";

        public const string WeakTower = "WeakTower";

        public const string MediumTower = "MediumTower";

        public const string StrongTower = "StrongTower";

        public const string SuperHPBase = "SuperHPBase";

        /// <summary>
        /// The building keys under the grouping the demo scripts name.
        /// </summary>
        public static class BuildingKeys
        {
            /// <summary>
            /// These aliases carry the same string values as the outer constants, so
            /// BuildingKeys.Barracks and BuildingInfo.Barracks compare equal.
            /// </summary>
            public const string Barracks = BuildingInfo.Barracks;
            public const string Armory = BuildingInfo.Armory;
            public const string ShipBase = BuildingInfo.ShipBase;
            public const string ShellBase = BuildingInfo.ShellBase;
        }




        /// <summary>
        /// A mutable static array of three keys, separate from OrderedList, which holds all
        /// sixteen.
        /// </summary>
        public static string[] BuildingOrder = { Barracks, Armory, MilitarySchool};

        public string Name;
        public string DisplayName;

        public string AnimationChainFile;

        public string RubbleAnimation;

        
        public float BaseMaxHP;
        public float ExpansionHP;
        public float BaseRange;
        public Int32 BaseAttackDamage;
        public float AttackCooldown;
        public float ProjectileMovingSpeed;

        public Int32 BaseCost;
        public Int32 ExpansionCost;

        public float BaseBuildTime;
        public float ExpansionBuildTime;

        public bool Purchasable;

        public int KillReward;

        public string IconGraphic;

        public float ExtraMoneyPerMinute;
        public float ExtraEnergyPerMinute;

        public int MaxInstances;

        /// <summary>
        /// Both lists start empty rather than null, so callers can iterate or add to them without a
        /// null check unless they are reassigned.
        /// </summary>
        public List<string> RoomContents = new List<string>();

        public List<string> DependsOn = new List<string>();

        public bool SupportsRooms;

        public float FireScaleX;
        public float FireScaleY;

        public bool HasForegroundSprite;

        public float FireXOffset;
        public float FireYOffset;

        public float RubbleOffset;

        public float TimeToShowRubble;

        /// <summary>
        /// IsBase is the flag that AreBuildingTypesEqual and StandardBaseOrName use to merge the
        /// different base variants into one type.
        /// </summary>
        public bool IsBase;

        public float OffsetWhenAttacked;
        #endregion

        #region Methods

        /// <summary>
        /// Equal strings, including two nulls, match without any lookup. Two non-empty keys match
        /// only when both looked-up infos have IsBase set; for example, ShipBase and CaveBase match
        /// when both are flagged as bases, while Armory and Barracks do not.
        /// </summary>
        public static bool AreBuildingTypesEqual(string firstType, string secondType)
        {
            if (firstType == secondType)
            {
                return true;
            }
            else if (!string.IsNullOrEmpty(firstType) &&
                !string.IsNullOrEmpty(secondType))
            {
                BuildingInfo firstInfo = GlobalContent.BuildingInfo[firstType];
                BuildingInfo secondInfo = GlobalContent.BuildingInfo[secondType];

                return firstInfo.IsBase && secondInfo.IsBase;
            }
            else
            {
                // Reached when exactly one key is null or empty, or when both are and they differ
                // (null versus ""), so such a pair never matches.
                return false;
            }
        }

        public override string ToString()
        {
            return Name;
        }
        #endregion

        /// <summary>
        /// Filled once by the static constructor with sixteen keys: the treasure, the ten base
        /// variants, then the armory, school, towers and SuperHPBase.
        /// </summary>
        public static List<string> OrderedList;

        static BuildingInfo()
        {
            List<string> orderedList = new List<string>();

            orderedList.Add(Treasure);
            orderedList.Add(Barracks);
            orderedList.Add(ShipBase);
            orderedList.Add(CaveBase);
            orderedList.Add(TentBase);
            orderedList.Add(TreeBase);
            orderedList.Add(ShellBase);
            orderedList.Add(LowHPBase);
            orderedList.Add(SkullBase);
            orderedList.Add(MoaiBase);

            orderedList.Add(Armory);

            orderedList.Add(MilitarySchool);

            orderedList.Add(WeakTower);

            orderedList.Add(MediumTower);

            orderedList.Add(StrongTower);

            orderedList.Add(SuperHPBase);

            // The list is published only after it is completely built, so OrderedList is never
            // seen partly filled.
            OrderedList = orderedList; 
        }

        /// <summary>
        /// For example, a ShipBase info with IsBase set returns "Barracks", while an Armory info
        /// returns its own Name.
        /// </summary>
        public string StandardBaseOrName
        {
            get
            {
                if (IsBase)
                {
                    return Barracks;
                }
                else
                {
                    return Name;
                }
            }
        }
    }
}
