using System;
using System.Collections.Generic;

namespace FlatRedBall.Scripting
{
    /// <summary>
    /// Runs scripts written as If/Do calls in Initialize. A decision added after actions opens a
    /// new script, and the actions added after it belong to that script. Activity, called each
    /// frame, checks every script left in the order written and fires, once, each whose decisions
    /// hold, so a later script does not wait for an earlier one (the levels order their steps with
    /// AfterThat, states and the decisions themselves). Scripts that actions add during a frame are
    /// checked from the next frame on.
    /// </summary>
    public class ScriptEngine : IIfScriptEngine, IDoScriptEngine
    {
        public enum Modes
        {
            /// <summary>
            /// Scripts fire strictly in the order written; the only mode the game uses.
            /// </summary>
            Simple
        }

        class Script
        {
            public readonly DecisionList Decisions = new DecisionList(anyIsEnough: false);
            public readonly List<IScriptAction> Actions = new List<IScriptAction>();
            public IDecisionList CurrentDecisionList;
            public bool WasRemoved;
            public bool HasFired;

            public Script()
            {
                CurrentDecisionList = Decisions;
            }
        }

        readonly List<Script> mScripts = new List<Script>();

        // The script that the next If/Do calls write into; null once End is called or it fired.
        Script mScriptBeingWritten;
        // The script that AfterThat waits for.
        Script mLastScriptWritten;

        protected Dictionary<string, object> mScriptVariables = new Dictionary<string, object>();

        /// <summary>
        /// True until every script written has fired or been removed.
        /// </summary>
        public bool IsAnyScriptLeft
        {
            get { return mScripts.Count > 0; }
        }

        public ScriptEngine()
            : this(Modes.Simple)
        {
        }

        public ScriptEngine(Modes mode)
        {
        }

        /// <summary>
        /// Engines write their scripts here; the screen calls it once after creating the engine.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public void Activity()
        {
            foreach (Script script in mScripts.ToArray())
            {
                // An action of a script fired before it in this frame may have removed it.
                if (!mScripts.Contains(script) || !script.Decisions.ConditionsAreMet())
                {
                    continue;
                }
                // Removed before its actions run, so an action may remove or add scripts.
                mScripts.Remove(script);
                script.HasFired = true;
                if (script == mScriptBeingWritten)
                {
                    mScriptBeingWritten = null;
                }
                foreach (IScriptAction action in script.Actions)
                {
                    action.Execute();
                }
            }
        }

        #region Writing scripts

        public IScriptDecision AddDecision(IScriptDecision decision)
        {
            GetScriptForDecision().CurrentDecisionList.AddDecision(decision);
            return decision;
        }

        public void AddAction(IScriptAction action)
        {
            GetScriptForAction().Actions.Add(action);
        }

        public GeneralDecision CreateGeneralDecision(Func<bool> condition, string name = null)
        {
            var decision = new GeneralDecision(condition);
            decision.Name = name;
            AddDecision(decision);
            return decision;
        }

        public GeneralAction CreateGeneralAction(Action action, string name = null)
        {
            var generalAction = new GeneralAction(action);
            generalAction.Name = name;
            AddAction(generalAction);
            return generalAction;
        }

        /// <summary>
        /// Opens a script that fires once the script before it has fired and every one of its
        /// actions reports complete (or once that script is removed, since its actions will never
        /// run).
        /// </summary>
        public void AfterThat()
        {
            Script previous = mLastScriptWritten;
            StartScript();
            if (previous != null)
            {
                CreateGeneralDecision(() => previous.WasRemoved || (previous.HasFired && previous.Actions.TrueForAll(action => action.IsComplete())),
                    "After that");
            }
        }

        public void AndGroup()
        {
            OpenGroup(anyIsEnough: false);
        }

        public void OrGroup()
        {
            OpenGroup(anyIsEnough: true);
        }

        /// <summary>
        /// Closes the innermost open group; a group left open closes with its script.
        /// </summary>
        public void EndGroup()
        {
            if (mScriptBeingWritten != null && mScriptBeingWritten.CurrentDecisionList.Parent != null)
            {
                mScriptBeingWritten.CurrentDecisionList = mScriptBeingWritten.CurrentDecisionList.Parent;
            }
        }

        /// <summary>
        /// Starts a block: what follows goes into a new script.
        /// </summary>
        public void Begin()
        {
            mScriptBeingWritten = null;
        }

        /// <summary>
        /// Closes the script being written: actions after it start a new script.
        /// </summary>
        public void End()
        {
            mScriptBeingWritten = null;
        }

        public void RemoveScriptByDecision(IScriptDecision decision)
        {
            foreach (Script script in mScripts)
            {
                if (script.Decisions.Contains(decision))
                {
                    script.WasRemoved = true;
                }
            }
            mScripts.RemoveAll(script => script.WasRemoved);
            if (mScriptBeingWritten != null && mScriptBeingWritten.WasRemoved)
            {
                mScriptBeingWritten = null;
            }
        }

        public void SetScriptVariable(string name, object value)
        {
            CreateGeneralAction(() => mScriptVariables[name] = value, "Set " + name);
        }

        public void IsScriptVariableEqualTo(string name, object value)
        {
            CreateGeneralDecision(() => mScriptVariables.TryGetValue(name, out object current) && Equals(current, value),
                name + " is " + value);
        }

        void OpenGroup(bool anyIsEnough)
        {
            Script script = GetScriptForDecision();
            var group = new DecisionList(anyIsEnough);
            group.Parent = script.CurrentDecisionList;
            script.CurrentDecisionList.AddDecision(group);
            script.CurrentDecisionList = group;
        }

        Script GetScriptForDecision()
        {
            if (mScriptBeingWritten == null || mScriptBeingWritten.Actions.Count > 0)
            {
                StartScript();
            }
            return mScriptBeingWritten;
        }

        Script GetScriptForAction()
        {
            if (mScriptBeingWritten == null)
            {
                StartScript();
            }
            return mScriptBeingWritten;
        }

        void StartScript()
        {
            var script = new Script();
            mScripts.Add(script);
            mScriptBeingWritten = script;
            mLastScriptWritten = script;
        }

        #endregion
    }
}
