/*
 * Pairs a time and cost; ToString gives, e.g., "2.5 : 10".
 */
namespace NewBaron.Debug
{
    public class TimedCost
    {
        public float Time;
        public float Cost;

        public override string ToString()
        {
            return Time + " : " + Cost;
        }

    }
}
