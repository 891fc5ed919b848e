/*
 * Base for script conditions that compare elapsed seconds against Time. Subclasses decide which
 * clock is used.
 */
using FlatRedBall.Scripting;

namespace NewBaron.Actions
{
    public abstract class TimedActionCallingDecision : IScriptDecision
    {
        #region Properties

        public double Time { get; set; }

        #endregion

        public abstract bool ConditionsAreMet();
    }
}
