using System.Collections.Generic;
using NewBaron.AI;

namespace NewBaron.Actions
{
    /// <summary>
    /// Runs one action at a time for its owner. Every ExecuteAction lets the decision tree pick
    /// an action first, then steps the current action; an action that reports it has finished is
    /// cleaned up and leaves CurrentAction empty until something sets another one.
    /// </summary>
    public class ActionManager
    {
        #region Fields

        private readonly DecisionTree mDecisionTree = new DecisionTree();

        // Actions are kept by name so that a decision can reuse the instance it made before.
        private readonly Dictionary<string, IAction> mActions = new Dictionary<string, IAction>();

        #endregion

        #region Properties

        public DecisionTree DecisionTree
        {
            get { return mDecisionTree; }
        }

        /// <summary>
        /// The action being run, or null when none is.
        /// </summary>
        public IAction CurrentAction { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The action last set under this name, or null.
        /// </summary>
        public IAction GetAction(string name)
        {
            IAction action;
            mActions.TryGetValue(name, out action);
            return action;
        }

        /// <summary>
        /// Keeps the action under the name and makes it the current one. Setting the action that
        /// is already current leaves it running undisturbed; any other action replaces the current
        /// one, which is cleaned up before the new one is initialized.
        /// </summary>
        public void SetAction(string name, IAction action)
        {
            mActions[name] = action;

            if (action != CurrentAction)
            {
                if (CurrentAction != null)
                {
                    CurrentAction.Cleanup();
                }

                CurrentAction = action;
                action.Initialize();
            }
        }

        /// <summary>
        /// Called once per frame by the owner.
        /// </summary>
        public void ExecuteAction()
        {
            mDecisionTree.MakeDecision();

            if (CurrentAction != null)
            {
                if (CurrentAction.Execute())
                {
                    CurrentAction.Cleanup();
                    CurrentAction = null;
                }
            }
        }

        #endregion
    }
}
