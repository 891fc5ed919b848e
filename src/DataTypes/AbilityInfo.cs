/*
 * Describes one ability as loaded data: its costs, cooldown, damage, duration, area, target type,
 * screen shake, display texts and icon offsets. The string constants are the ability names. The
 * static constructor puts all eight of them into OrderedList, in declaration order, before the
 * class is first used.
 */
using System.Collections.Generic;
using NewBaron.Entities.GameScreen;

namespace NewBaron.DataTypes {
    public class AbilityInfo {

        #region Ability Name Constants
        public const string DirectDamageSpell = "DirectDamageSpell";
        public const string DirectDamageSpell2 = "DirectDamageSpell2";
        public const string HoTSpell = "HoTSpell";
        public const string Plant = "Plant";
        public const string LandMine = "LandMine";
        public const string Catapult = "Catapult";
        public const string GrowthSerum = "GrowthSerum";
        public const string MindControlFlower = "MindControlFlower";
        #endregion
        /// <summary>
        /// Public and static, so every caller shares this one list of ability names in the order
        /// set by the static constructor.
        /// </summary>
        public static List<string> OrderedList;

        #region Fields
        public string Name;
        public string IconGraphic;
        public string AssociatedBuilding;
        public bool IsKickstarterExclusive;
        public int RoomsRequired;
        public int EnergyCost;
        public float Cooldown;
        public float BaseDamage;
        public float SecondaryDamage;
        public float Duration;
        public float Radius;
        public string DisplayName;
        public string Description;
        public string LongDescription;
        public float HorizontalIconOffset;
        public float VerticalIconOffset;
        public float HorizontalEncyclopediaOffset;
        public float VerticalEncyclopediaOffset;
        public TargetType TargetType;
        public ShakeVariables Shake;
        #endregion

        static AbilityInfo()
        {
            var orderList = new List<string>();
            
            orderList.Add(DirectDamageSpell);

            orderList.Add(DirectDamageSpell2);

            orderList.Add(HoTSpell);
            orderList.Add(Plant);
            orderList.Add(LandMine);
            orderList.Add(Catapult);
            orderList.Add(GrowthSerum);
            orderList.Add(MindControlFlower);
            

            // The list is filled locally and assigned only at the end, so OrderedList is never
            // seen partly built.
            OrderedList = orderList;
        }

    }
}
