namespace NewBaron.Helpers
{
    /// <summary>
    /// Distance comparisons along the battle line, kept squared so that no root is taken.
    /// </summary>
    public static class RangeHelper
    {
        /// <summary>
        /// The squared distance between two X positions; 3 and 7 give 16.
        /// </summary>
        public static double RangeSquared(double firstX, double secondX)
        {
            double difference = firstX - secondX;
            return difference * difference;
        }
    }
}
