/*
 * Holds spawn data under a Name: creep name lists and count lists for three tiers, plus spawn
 * times. Story, Silver and Gold serve as the entry names.
 */
using System.Collections.Generic;

namespace NewBaron.DataTypes
{
    public class Level3_10SpawnInfo
    {
        public const string Story = "Story";
        public const string Silver = "Silver";
        public const string Gold = "Gold";

        public string Name;

        /// <summary>
        /// Every list starts empty rather than null, so code can iterate them even when the data
        /// leaves one blank.
        /// </summary>
        public List<string> CreepsToSpawnTier1 = new List<string>();
        public List<int> NumberToSpawnTier1 = new List<int>();
        public List<string> CreepsToSpawnTier2 = new List<string>();
        public List<int> NumberToSpawnTier2 = new List<int>();
        public List<string> CreepsToSpawnTier3 = new List<string>();
        public List<int> NumberToSpawnTier3 = new List<int>();
        public List<int> SpawnTimes = new List<int>();

        /// <summary>
        /// Fills OrderedList with Story, Silver and Gold, in that order.
        /// </summary>
        static Level3_10SpawnInfo()
        {
            var orderedList = new List<string>();

            orderedList.Add(Story);
            orderedList.Add(Silver);
            orderedList.Add(Gold);

            OrderedList = orderedList;

        }

        public static List<string> OrderedList;
    }
}
