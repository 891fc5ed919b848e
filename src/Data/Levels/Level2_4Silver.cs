/*
 * Loads the timed spawns from CSV and, when the level time reaches 10, kills every creep on the
 * field without playing their death animations.
 */
#region using Statements

using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;


using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.DataTypes;

using NewBaron.ScreenScripting;

#endregion

namespace NewBaron.Data.Levels
{
    class Level2_4Silver : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            // The AtTime condition below fires once at this mark.
            const float timeAfterWhichSilverAchievedIfAllCreepsDead = 10f;
            
            If.AtTime( timeAfterWhichSilverAchievedIfAllCreepsDead);
            {
                Do.KillAllCreepsSkipDeathAnimation();
            }
        }
    }
}
