using System;

namespace FlatRedBall.Scripting
{
    /// <summary>
    /// A decision given as a delegate, asked each time the engine checks it.
    /// </summary>
    public class GeneralDecision : IScriptDecision
    {
        readonly Func<bool> mCondition;

        public string Name { get; set; }

        public GeneralDecision(Func<bool> condition)
        {
            mCondition = condition;
        }

        public bool ConditionsAreMet()
        {
            return mCondition();
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }
}
