/*
 * Holds a creep's decisions in priority order. Each MakeDecision call runs the action of the first
 * decision whose conditions hold, then stops.
 */
using System.Collections.Generic;

namespace NewBaron.AI
{
    public class DecisionTree
    {
        private readonly List<IDecision> _decisions = new List<IDecision>();

        public void AddDecision(IDecision decision)
        {
            // Inserting at the front means the most recently added decision is checked first, so
            // the lowest-priority decisions should be added first.
            _decisions.Insert(0, decision);
        }

        public void RemoveDecision(IDecision decision)
        {
            _decisions.Remove(decision);
        }

        public void ClearDecisions()
        {
            _decisions.Clear();
        }

        public void MakeDecision()
        {
            foreach (var decision in _decisions)
            {
                if (decision.ConditionsAreMet())
                {
                    decision.DoAction();
                    break;
                }
            }
        }
    }
}
