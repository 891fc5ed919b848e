using System.Collections.Generic;

namespace NewBaron.DataTypes
{
    /// <summary>
    /// One profile stat row: a key from the constants below, together with its value.
    /// </summary>
    public class ProfileStats
    {
        public const string GoldEarnings = "GoldEarnings";
        public const string ForLevel1 = "ForLevel1";
        public const string ExperienceNeededGrowth = "ExperienceNeededGrowth";

        public string StatType;
        public float Value;

        // this is used for getting back the next or previous level
        public static List<string> OrderedList;

        /// <summary>
        /// Although it is built like a level order, this list only lists the three stat keys.
        /// </summary>
        static ProfileStats()
        {
            // This list is used to find the next/last level, so they need to be in the right order
            List<string> LevelsInOrder = new List<string>();

            LevelsInOrder.Add(GoldEarnings);
            LevelsInOrder.Add(ForLevel1);
            LevelsInOrder.Add(ExperienceNeededGrowth);

            OrderedList = LevelsInOrder;
        }
    }
}
