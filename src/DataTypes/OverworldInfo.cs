using System.Collections.Generic;

namespace NewBaron.DataTypes
{
    /// <summary>
    /// One overworld map. The World constants are map names, and OrderedList gives the order of the
    /// worlds.
    /// </summary>
    public class OverworldInfo
    {
        public const string World1 = "World1";
        public const string World2 = "World2";
        public const string World3 = "World3";
        public const string World4 = "World4";
        public const string World5 = "World5";
        public const string World6 = "World6";
        public const string World7 = "World7";
        public const string World8 = "World8";

        public string Name;

        public string SceneName;

        public string NodeNetworkName;

        /// <summary>
        /// Part of the map that is in view, in the integer coordinates of the XNA Rectangle type.
        /// </summary>
        public Microsoft.Xna.Framework.Rectangle VisibleArea;

        // this is used for getting back the next or previous level
        public static List<string> OrderedList;

        /// <summary>
        /// Builds the world order once, the first time the type is used. An index step of 1 moves
        /// World1 to World2, and World8 is last.
        /// </summary>
        static OverworldInfo()
        {
            // This list is used to find the next/last level, so they need to be in the right order
            List<string> LevelsInOrder = new List<string>();

            LevelsInOrder.Add(World1);
            LevelsInOrder.Add(World2);
            LevelsInOrder.Add(World3);
            LevelsInOrder.Add(World4);
            LevelsInOrder.Add(World5);
            LevelsInOrder.Add(World6);
            LevelsInOrder.Add(World7);
            LevelsInOrder.Add(World8);

            OrderedList = LevelsInOrder;
        }
    }
}
