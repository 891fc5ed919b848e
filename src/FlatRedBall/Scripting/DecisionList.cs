using System.Collections.Generic;

namespace FlatRedBall.Scripting
{
    /// <summary>
    /// A group of decisions that holds when all of them hold (an And group, and the top of every
    /// script) or when any of them holds (an Or group). An empty group holds.
    /// </summary>
    class DecisionList : IDecisionList
    {
        readonly List<IScriptDecision> mDecisions = new List<IScriptDecision>();
        readonly bool mAnyIsEnough;

        public IDecisionList Parent { get; set; }

        public DecisionList(bool anyIsEnough)
        {
            mAnyIsEnough = anyIsEnough;
        }

        public void AddDecision(IScriptDecision decision)
        {
            mDecisions.Add(decision);
        }

        public bool ConditionsAreMet()
        {
            if (mDecisions.Count == 0)
            {
                return true;
            }
            foreach (var decision in mDecisions)
            {
                if (decision.ConditionsAreMet() == mAnyIsEnough)
                {
                    return mAnyIsEnough;
                }
            }
            return !mAnyIsEnough;
        }

        /// <summary>
        /// Looks through nested groups as well.
        /// </summary>
        public bool Contains(IScriptDecision decision)
        {
            foreach (var item in mDecisions)
            {
                if (item == decision || (item is IDecisionList list && list.Contains(decision)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
