/*
 * Hooks a cursor's custom update so that, after the mouse values are read, the static offsets are
 * added and the result is scaled by the resolution multipliers. Each AssignEvent call adds another
 * handler, so it should run once per cursor.
 */
using FlatRedBall.Math;
using NewBaron.Managers;

namespace NewBaron.CursorUtilities
{
    public class CursorPositionScaler
    {
        public static int CursorYOffset = 0;
        public static int CursorXOffset = 0;
        public void AssignEvent(FlatRedBall.Gui.Cursor cursor)
        {
            cursor.CustomUpdate += HandleCustomUpdate;
        }

        private bool HandleCustomUpdate(FlatRedBall.Gui.Cursor cursor)
        {
            var updateResult = cursor.UpdateValuesFromMouse();

            if (ResolutionManager.ResolutionHeightMultiplier != 1)
            {
                // The offset is added before scaling and the result is rounded. For example,
                // ScreenY 100, offset 10 and multiplier 1.5 give 165.
                cursor.ScreenY = MathFunctions.RoundToInt((cursor.ScreenY + CursorYOffset) * ResolutionManager.ResolutionHeightMultiplier);
            }
            else
            {
                cursor.ScreenY += CursorYOffset;
            }

            // Same rule as for Y. With a multiplier of exactly 1, only the offset is added and no
            // rounding happens.
            if (ResolutionManager.ResolutionWidthMultiplier != 1)
            {
                cursor.ScreenX = MathFunctions.RoundToInt((cursor.ScreenX + CursorXOffset) * ResolutionManager.ResolutionWidthMultiplier);
            }
            else
            {
                cursor.ScreenX += CursorXOffset;
            }

            return updateResult;


        }
    }
}
