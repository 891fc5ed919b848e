/*
 * Script action that kills the first creep in the game screen's creep list whose Name equals
 * EnemyName, without awarding money or a kill, and completes at once.
 */
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    public class KillCreep : IScriptAction
    {
        #region Properties

        public string EnemyName { get; set; }

        #endregion

        #region Methods

        public bool IsComplete()
        {
            return true;
        }

        public bool Execute()
        {
            GameScreen gameScreen = 
                FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;

            var list = gameScreen.CreepList;

            for(int i = 0; i < list.Count; i++)
            {
                if (list[i].Name == EnemyName)
                {
                    list[i].Die(awardMoneyAndKill: false);
                    // Only the first match dies. With no match nothing happens, and the action
                    // still reports success.
                    break;
                }
            }

            return true;
        }

        #endregion
    }



}
