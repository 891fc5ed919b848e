// Stand-in for the FlatRedBall engine: Section, a named span of work the engine would time (not timed here).
namespace FlatRedBall.Performance.Measurement
{
    public class Section
    {
        public string Name { get; private set; }

        public static Section GetAndStartContextAndTime(string name)
        {
            return new Section { Name = name };
        }

        public static void EndContextAndTime()
        {
        }

        public void EndTimeAndContext()
        {
        }
    }
}
