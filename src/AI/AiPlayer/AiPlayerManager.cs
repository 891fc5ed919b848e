using NewBaron.AI;
using NewBaron.AI.AiPlayer;
using NewBaron.AI.CreepBaseDecisions;
using NewBaron.Data;
using NewBaron.DataTypes;
using System.Collections.Generic;

namespace NewBaron.AI.AiPlayer
{
    /// <summary>
    /// Keeps AI goals sorted into ability goals and build goals.
    /// </summary>
    public class AiPlayerManager
    {
        #region fields

        // A list of goals regarding abilities
        private List<Goal> mAbilityGoals = new List<Goal>();
        // A list of goals regarding buildings
        private List<Goal> mBuildGoal = new List<Goal>();

        #endregion

        #region properties

        public InGameData InGameData { get; private set; }

        // Returns the next ability goal if it exists, otherwise returns null
        public string NextAbilityGoal
        {
            get
            {
                // After sorting, index 0 holds the goal with the lowest Priority value.
                return (mAbilityGoals.Count > 0) ? mAbilityGoals[0].GoalId : null;
            }
        }

        // Returns the next build goal if it exists, otherwise returns null
        public string NextBuildGoal
        {
            get
            {
                return (mBuildGoal.Count > 0) ? mBuildGoal[0].GoalId : null;
            }
        }

        #endregion


        #region methods

        public void AiPlayerActivity()
        {
            InGameData.AddMoneyAndEnergyForFrame (false, false);
        }

        public void AddGoal(Goal goal)
        {
            // A goal counts as an ability goal if its id is an AbilityInfo key; every other id
            // goes to the build list.
            if (GlobalContent.AbilityInfo.ContainsKey(goal.GoalId))
            {
                mAbilityGoals.Add(goal);
                // The list is re-sorted on every add, so the next goal is always the lowest
                // Priority.
                mAbilityGoals.Sort();
            }
            else
            {
                mBuildGoal.Add(goal);
                mBuildGoal.Sort();
            }
        }

        #endregion
    }
}
