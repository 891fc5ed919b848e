/*
 * Script condition that stays true until some living creep of the chosen team has passed
 * XPosition, optionally matching CreepType and CreepName. Team 0 checks player creeps, which count
 * as past the point at X >= XPosition. Any other team checks enemy creeps, which count as past it
 * at X <= XPosition. The current screen must be a GameScreen.
 */
using FlatRedBall.Math;
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    public class HasNotReachedPositionDecision : IScriptDecision
    {
        #region Fields/Properties

        public float XPosition { get; set; }
		
		public string CreepType { get; set; }

        public string CreepName { get; set; }

        public int TeamIndex { get; set; }

        #endregion

        #region Methods

        public bool ConditionsAreMet()
        {
            GameScreen gameScreen =
                FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;


            PositionedObjectList<CreepBase> creeps;
            if (TeamIndex == 0)
            {
                creeps = gameScreen.PlayerCreeps;
            }
            else
            {
                creeps = gameScreen.EnemyCreeps;
            }
            for (int i = 0; i < creeps.Count; i++)
            {
                bool isXPastPoint = false;

                if (creeps == gameScreen.PlayerCreeps)
                {
                    isXPastPoint |= creeps[i].X >= XPosition;
                }
                else
                {
                    isXPastPoint |= creeps[i].X <= XPosition;
                }

                if(isXPastPoint && DoesCreepMeetOtherCriteria(creeps[i]))
                {
                    // A single qualifying creep is enough to make the condition false.
                    return false;
                }
            }
	        // An empty list, or a list with no qualifying creep, keeps the condition true.
	        return true;

        }

	    private bool DoesCreepMeetOtherCriteria(CreepBase creepBase)
	    {
		    if (creepBase.IsDead)
		    {
				return false;
		    }
            // A null or empty CreepType or CreepName acts as a wildcard for that field. Dead
            // creeps never qualify.
            if (string.IsNullOrEmpty(CreepType) == false && CreepType != creepBase.CreepType)
            {
                return false;
            }
            if (string.IsNullOrEmpty(CreepName) == false && CreepName != creepBase.Name)
            {
                return false;
            }
	        return true;
	    }

        #endregion


    }
}
