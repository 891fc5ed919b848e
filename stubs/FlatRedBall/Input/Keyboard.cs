// Stand-in for the FlatRedBall engine: the keyboard, read once per frame.
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    public class Keyboard
    {
        HashSet<Keys> mKeysDown = new HashSet<Keys>();
        HashSet<Keys> mLastKeysDown = new HashSet<Keys>();
        Keys[] mGivenKeysDown;

        /// <summary>
        /// For tests: from the next frame on, these keys are down and no others, instead of what
        /// MonoGame's keyboard says, until other keys are given.
        /// </summary>
        public void SetKeysDown(params Keys[] keys)
        {
            mGivenKeysDown = keys;
        }

        internal void Update()
        {
            var last = mLastKeysDown;
            mLastKeysDown = mKeysDown;
            mKeysDown = last;
            mKeysDown.Clear();
            if (mGivenKeysDown != null)
            {
                mKeysDown.UnionWith(mGivenKeysDown);
            }
            else if (FlatRedBallServices.Game != null)
            {
                mKeysDown.UnionWith(Microsoft.Xna.Framework.Input.Keyboard.GetState().GetPressedKeys());
            }
        }

        /// <summary>True in the frame the key went down.</summary>
        public bool KeyPushed(Keys key)
        {
            return mKeysDown.Contains(key) && !mLastKeysDown.Contains(key);
        }

        /// <summary>The arrow keys move the object at the given speed (units per second); with none down it stops.</summary>
        public void ControlPositionedObject(PositionedObject positionedObject, float velocity)
        {
            float x = 0;
            float y = 0;
            if (mKeysDown.Contains(Keys.Left)) x -= velocity;
            if (mKeysDown.Contains(Keys.Right)) x += velocity;
            if (mKeysDown.Contains(Keys.Up)) y += velocity;
            if (mKeysDown.Contains(Keys.Down)) y -= velocity;
            positionedObject.XVelocity = x;
            positionedObject.YVelocity = y;
        }
    }
}
