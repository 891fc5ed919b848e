using System;

namespace FlatRedBall.Scripting
{
    /// <summary>
    /// An action given as a delegate. Without an IsCompleteFunction it is complete as soon as it
    /// has run; with one, it is complete once it has run and the function returns true.
    /// </summary>
    public class GeneralAction : IScriptAction
    {
        readonly Action mAction;
        bool mHasExecuted;

        public string Name { get; set; }

        public Func<bool> IsCompleteFunction { get; set; }

        public GeneralAction(Action action)
        {
            mAction = action;
        }

        public bool Execute()
        {
            mAction?.Invoke();
            mHasExecuted = true;
            return true;
        }

        public bool IsComplete()
        {
            return mHasExecuted && (IsCompleteFunction == null || IsCompleteFunction());
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }
}
