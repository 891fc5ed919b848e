/*
 * Tests the If/Do scripting engine through a small subclass whose decisions read named flags and
 * whose actions append their names to a list. Each test first builds scripts with IfFlag, Do,
 * group and AfterThat calls, then calls Set, which raises a flag and runs one engine step. It then
 * compares the recorded names.
 */
using System;
using System.Collections.Generic;
using FlatRedBall.Scripting;
using Xunit;

namespace NewBaron.Tests
{
    /// <summary>
    /// The rules of the If/Do script model that the level scripts rest on.
    /// </summary>
    public class ScriptEngineTests
    {
        /// <summary>
        /// A minimal engine in the way the game's engines are written: If calls add decisions,
        /// Do calls add actions, and each action records its name when it runs.
        /// </summary>
        class TestEngine : ScriptEngine
        {
            public readonly List<string> Ran = new List<string>();
            /// <summary>
            /// A flag that was never set counts as false, because the decisions use TryGetValue and
            /// a missing key gives false.
            /// </summary>
            public readonly Dictionary<string, bool> Flags = new Dictionary<string, bool>();

            public TestEngine()
                : base(Modes.Simple)
            {
            }

            public IScriptDecision IfFlag(string flag)
            {
                // The flag is read each time the decision is evaluated, so a flag set later makes
                // the decision hold without the script being rebuilt.
                return CreateGeneralDecision(() => Flags.TryGetValue(flag, out bool value) && value);
            }

            public void Do(string name)
            {
                CreateGeneralAction(() => Ran.Add(name), name);
            }

            /// <summary>
            /// An action that reports complete only once the flag is set.
            /// </summary>
            public void DoUntil(string name, string flag)
            {
                // The action records its name as soon as it runs. With IsCompleteFunction set, the
                // engine treats it as unfinished until the flag is true, and the AfterThat test
                // depends on that.
                CreateGeneralAction(() => Ran.Add(name), name).IsCompleteFunction =
                    () => Flags.TryGetValue(flag, out bool value) && value;
            }

            public void Set(string flag)
            {
                Flags[flag] = true;
                // Running Activity right after the flag changes makes each Set exactly one engine
                // step, so the assertions that follow see everything that step ran.
                Activity();
            }
        }

        [Fact]
        public void EachScriptFiresOnceWhenItsDecisionHolds()
        {
            var engine = new TestEngine();
            engine.IfFlag("a");
            engine.Do("first");
            engine.Do("first again");
            engine.IfFlag("b");
            engine.Do("second");

            // Script b fires while script a is still waiting, so a script whose decision holds
            // does not wait for scripts written before it.
            engine.Set("b");
            Assert.Equal(new[] { "second" }, engine.Ran);

            engine.Set("a");
            Assert.Equal(new[] { "second", "first", "first again" }, engine.Ran);
            Assert.False(engine.IsAnyScriptLeft);

            // Both scripts have fired and none are left, so a further step runs nothing and the
            // count stays at 3.
            engine.Activity();
            Assert.Equal(3, engine.Ran.Count);
        }

        [Fact]
        public void AfterThatWaitsUntilTheActionsBeforeItAreComplete()
        {
            var engine = new TestEngine();
            engine.IfFlag("start");
            engine.DoUntil("show dialog", "dismissed");
            engine.End();
            engine.AfterThat();
            engine.Do("next");

            // The dialog action has run, but its completion is still false, so the script after
            // AfterThat has not started yet and IsAnyScriptLeft stays true.
            engine.Set("start");
            Assert.Equal(new[] { "show dialog" }, engine.Ran);
            Assert.True(engine.IsAnyScriptLeft);

            engine.Set("dismissed");
            Assert.Equal(new[] { "show dialog", "next" }, engine.Ran);

            // A script with no actions (a wait) holds back what comes after it until it fires.
            engine.IfFlag("waited");
            engine.AfterThat();
            engine.Do("after the wait");
            // With the waited flag unset, this step runs nothing and only the two earlier names
            // are in the list.
            engine.Activity();
            Assert.Equal(2, engine.Ran.Count);
            engine.Set("waited");
            Assert.Equal("after the wait", engine.Ran[2]);
        }

        [Fact]
        public void GroupsCombineDecisionsAndNest()
        {
            // (a and (b or c)), then a separate script on d.
            var engine = new TestEngine();
            engine.AndGroup();
            engine.IfFlag("a");
            engine.OrGroup();
            engine.IfFlag("b");
            engine.IfFlag("c");
            engine.EndGroup();
            engine.EndGroup();
            engine.Do("grouped");
            engine.IfFlag("d");
            engine.Do("after");

            // With only c set, the Or group holds but the And group still needs a, so nothing
            // runs.
            engine.Set("c");
            Assert.Empty(engine.Ran);
            engine.Set("a");
            Assert.Equal(new[] { "grouped" }, engine.Ran);
            engine.Set("d");
            Assert.Equal(new[] { "grouped", "after" }, engine.Ran);

            var orOnly = new TestEngine();
            orOnly.OrGroup();
            orOnly.IfFlag("x");
            orOnly.IfFlag("y");
            orOnly.EndGroup();
            orOnly.Do("either");
            orOnly.Set("y");
            Assert.Equal(new[] { "either" }, orOnly.Ran);
        }

        [Fact]
        public void RemovedScriptNoLongerRuns()
        {
            var engine = new TestEngine();
            // The lambda captures this variable and reads it only when the action runs, and by
            // then it holds the second script's decision.
            IScriptDecision never = null;
            engine.IfFlag("go");
            engine.CreateGeneralAction(() => engine.RemoveScriptByDecision(never));
            never = engine.IfFlag("never");
            engine.Do("removed");
            engine.IfFlag("go");
            engine.Do("kept");

            // One step fires both go scripts. The first removes the never script before it can
            // run, and the last records kept.
            engine.Set("go");
            Assert.Equal(new[] { "kept" }, engine.Ran);

            // Setting never afterwards runs nothing, and the removed script no longer counts as
            // left.
            engine.Set("never");
            Assert.Equal(new[] { "kept" }, engine.Ran);
            Assert.False(engine.IsAnyScriptLeft);
        }
    }
}
