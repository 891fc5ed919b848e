// Stand-in for the FlatRedBall engine: Debugger, the engine's debug output.
using System;

namespace FlatRedBall.Debugging
{
    public static class Debugger
    {
        /// <summary>Text shown on the screen for one frame: nothing is drawn, so nothing happens.</summary>
        public static void Write(object objectToWrite)
        {
        }

        public static void CommandLineWrite(object objectToWrite)
        {
            Console.WriteLine(objectToWrite);
        }
    }
}
