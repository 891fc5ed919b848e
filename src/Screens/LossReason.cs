/*
 * Names why a level was lost, as passed to EndLevelLose and ShowEndLevelUi.
 */
namespace NewBaron.Screens
{
    public enum LossReason
    {
        Defeat, TimeUp
    }
}
