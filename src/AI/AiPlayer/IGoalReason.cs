/*
 * Lets an AI goal report, through IsStillValid, whether its reason still holds.
 */
namespace NewBaron.AI.AiPlayer
{
    public interface IGoalReason
    {
        bool IsStillValid { get; }
    }
}
