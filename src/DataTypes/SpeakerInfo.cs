/*
 * Lists known speaker name strings as constants and describes how a speaker's portrait is shown:
 * texture, horizontal flip and offsets. The static constructor fills OrderedList with all twelve
 * constants in their declared order, so its index gives each speaker's position in that order.
 */
using System.Collections.Generic;

namespace NewBaron.DataTypes
{
    public class SpeakerInfo
    {
        public const string Baron = "Baron";
        public const string Marge = "Marge";
        public const string Sidekick = "Sidekick";
        public const string Villain = "Villain";
        public const string Nora = "Nora";
        public const string Smartlee = "Smartlee";
        public const string Norab = "Norab";
        public const string Robaron = "Robaron";
        public const string Postman = "Postman";
        public const string Vic = "Vic";
        public const string Stephen = "Stephen";
        public const string David = "David";
        
        public string Name;
        public string PortraitTexture;
        public bool FlipHorizontal;

        /// <summary>
        /// Positive values cause the image to appear higher
        /// </summary>
        public float VerticalOffset;
        public float HorizontalOffset;

        /// <summary>
        /// A public, mutable list; it is filled once, when the type is first used.
        /// </summary>
        public static List<string> OrderedList;

        static SpeakerInfo()
        {
            var list = new List<string>();
            list.Add(Baron);
            list.Add(Marge);
            list.Add(Sidekick);
            list.Add(Villain);
            list.Add(Nora);
            list.Add(Smartlee);
            list.Add(Norab);
            list.Add(Robaron);
            list.Add(Postman);
            list.Add(Vic);
            list.Add(Stephen);
            list.Add(David);
            OrderedList = list;
        }
    }
}
