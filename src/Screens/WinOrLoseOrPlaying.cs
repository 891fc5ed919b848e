/*
 * A level's outcome, in the form ShowEndLevelUi receives it.
 */
namespace NewBaron.Screens
{
    public enum WinOrLoseOrPlaying
    {
        Win, Lose, Playing
    }
}
