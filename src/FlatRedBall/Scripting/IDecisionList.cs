/*
 * A script decision that holds child decisions and a parent list, so lists can nest.
 */
namespace FlatRedBall.Scripting
{
    public interface IDecisionList : IScriptDecision
    {
        void AddDecision(IScriptDecision decision);

        IDecisionList Parent { get; set; }

        bool Contains(IScriptDecision decision);
    }
}
