/*
 * Pairs a tile name with an animation name, and can carry animation frames defined inline.
 * ToString gives the name and animation separated by a comma.
 */
namespace NewBaron.DataTypes
{
    using FlatRedBall.Content.AnimationChain;
    using System.Collections.Generic;

    public class TileAnimationInfo
    {
        public string Name;
        public string Animation;


        public override string ToString()
        {
            return Name + ", " + Animation;
        }

        public List<AnimationFrameSaveBase> EmbeddedAnimation = new List<AnimationFrameSaveBase>();
    }
}
