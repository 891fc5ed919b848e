/*
 * Describes one named credits layer: its parallax multiplier, repeat distance and scrolling speed.
 */
namespace NewBaron.DataTypes
{
    public class CreditsLayerInfo
    {
        public string Name;
        public float ParallaxMultiplier;
        public float RepeatDistance;
        public float ScrollingSpeed;
    }


}
