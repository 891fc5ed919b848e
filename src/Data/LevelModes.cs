/*
 * Integer ids for the three level modes, plus completion bonus percentages.
 */
namespace NewBaron.Data
{
    public static class LevelModes
    {
        public const int Bronze = 0;
        public const int Silver = 1;
        public const int Gold = 2;
        /// <summary>
        /// Regular, Challenge1 and Challenge2 are aliases equal to 0, 1 and 2.
        /// </summary>
        public const int Regular = Bronze, Challenge1 = Silver, Challenge2 = Gold;

        public const int SilverCompletionPercentBonus = 25;
        public const int GoldCompletionPercentBonus = 50;
    }
}
