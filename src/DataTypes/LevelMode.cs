/*
 * Names the three level modes, Regular, Silver and Gold. The static constructor lists them once,
 * in that order, in OrderedList.
 */
using System.Collections.Generic;

namespace NewBaron.DataTypes
{
    public class LevelMode
    {
        public const string Regular = "Regular";
        public const string Silver = "Silver";
        public const string Gold = "Gold";
        public string Name;

        static LevelMode()
        {
            var orderedList = new List<string>();

            orderedList.Add(Regular);
            orderedList.Add(Silver);
            orderedList.Add(Gold);

            OrderedList = orderedList;
        }

        public static List<string> OrderedList;
    }
}
