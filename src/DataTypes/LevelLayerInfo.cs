/*
 * Holds one background layer's parallax multiplier, repeat distance, scroll speed, repetitions and
 * shift flag, with ToString returning its Name.
 */
namespace NewBaron.DataTypes
{
    using Microsoft.Xna.Framework;

    public class LevelLayerInfo
    {
        public string Name;
        public float ParallaxMultiplier;
        public float RepeatDistance;
        public float ScrollingSpeed;
        public int Repetitions;
        public bool ShiftByRepeatDistance;

        public override string ToString()
        {
            return Name;
        }

    }
}
