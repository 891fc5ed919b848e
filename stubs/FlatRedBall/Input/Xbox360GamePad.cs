// Stand-in for the FlatRedBall engine: a game pad; on Android its Back button is the phone's back key.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    public class Xbox360GamePad
    {
        public enum Button
        {
            Back
        }

        readonly PlayerIndex mPlayerIndex;
        bool mBackDown;
        bool mWasBackDown;

        internal Xbox360GamePad(PlayerIndex playerIndex)
        {
            mPlayerIndex = playerIndex;
        }

        internal void Update()
        {
            mWasBackDown = mBackDown;
            mBackDown = FlatRedBallServices.Game != null &&
                GamePad.GetState(mPlayerIndex).Buttons.Back == ButtonState.Pressed;
        }

        /// <summary>True in the frame the button went down.</summary>
        public bool ButtonPushed(Button button)
        {
            return button == Button.Back && mBackDown && !mWasBackDown;
        }
    }
}
