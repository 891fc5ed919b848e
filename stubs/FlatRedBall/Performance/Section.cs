// Stand-in for the FlatRedBall engine: Section, a named span of work the engine would time (not timed here).
namespace FlatRedBall.Performance.Measurement
{
    public class Section
    {
        public static Section GetAndStartContextAndTime(string name)
        {
            return new Section();
        }

        public static void EndContextAndTime()
        {
        }

        public void EndTimeAndContext()
        {
        }
    }
}
