/*
 * Script condition that becomes true as soon as one living creep of the chosen team has passed
 * XPosition, optionally filtered by CreepType and CreepName. For team 0 the player creeps are
 * checked, and passing means X >= XPosition. For any other team the enemy creeps are checked, and
 * passing means X <= XPosition. The current screen must be a GameScreen.
 */
using FlatRedBall.Math;
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    public class HasReachedPositionDecision : IScriptDecision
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
                    // The first qualifying creep ends the search.
                    return true;
                }
            }
	        // With no creeps, or none passing the point and matching the filters, the condition is
	        // false.
	        return false;

        }

	    private bool DoesCreepMeetOtherCriteria(CreepBase creepBase)
	    {
		    if (creepBase.IsDead)
		    {
				return false;
		    }
            // Leaving CreepType or CreepName null or empty skips that filter. Dead creeps are
            // always excluded.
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
