/*
 * A script decision that reports whether its conditions are met.
 */
namespace FlatRedBall.Scripting
{
    public interface IScriptDecision
    {
        bool ConditionsAreMet();
    }
}
