using System;
using System.Collections.Generic;

namespace FlatRedBall.Scripting
{
    /// <summary>
    /// Runs scripts written as If/Do calls in Initialize. The order of calls is the order of
    /// execution: a decision added after actions opens a new script, and the actions added after
    /// it belong to that script. Activity, called each frame, fires scripts in the order written:
    /// only the first script left is checked, and once its decisions hold its actions run and the
    /// next script is checked, in the same frame.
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
            while (mScripts.Count > 0)
            {
                Script script = mScripts[0];
                if (!script.Decisions.ConditionsAreMet())
                {
                    break;
                }
                // Removed before its actions run, so an action may remove or add scripts.
                mScripts.Remove(script);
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
        /// Opens a script that fires once every action of the script before it reports complete
        /// (or once that script is removed, since its actions will never run).
        /// </summary>
        public void AfterThat()
        {
            Script previous = mLastScriptWritten;
            StartScript();
            if (previous != null)
            {
                CreateGeneralDecision(() => previous.WasRemoved || previous.Actions.TrueForAll(action => action.IsComplete()),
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
        /// Closes the script being written: actions after it start a new script, which still
        /// fires only after this one.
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
