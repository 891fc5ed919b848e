/*
 * Runs the level without a cutscene: the enemy MilitarySchool is built at time zero, and when the
 * building keyed by the first BuildingOrder entry dies, the timer and spawns stop, every creep is
 * cleared and the boss spawns at once. The boss-death ending then follows the same steps as the
 * story script.
 */
using FlatRedBall;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;

using NewBaron.DataTypes;
using NewBaron.Entities;
using NewBaron.ScreenScripting;
using NewBaron.Entities.GeneralGui;
using NewBaron.Screens;
using NewBaron;

namespace NewBaron.Data.Levels
{
    class Level3_10Gold : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();
            var onceEver = If.AtTime(0);
            Do.CreateEnemyBuilding("MilitarySchool", "dummyBuilding", 500);
            Do.FinishEnemyBuildingConstruction("MilitarySchool");
            Do.ContinuallyKillPlayerUnitsPastX(450);

            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.StopScriptingTimer();
            Do.HideLevelTimer();
            Do.StopAllEnemySpawns();
            Do.KillAllCreepsSkipDeathAnimation();
            Do.Camera.MoveTo(130, .5f);

            // The first argument picks GiantNoraGold, while the second names the creep GiantNora,
            // the name that the boss reference, prop and death check below all look up. The boss
            // reference is tagged Gold rather than Story.
            Do.SpawnEnemyCreep("GiantNoraGold", "GiantNora", 140);
            Do.SetBossReference("GiantNora", "Gold");

            If.IsBossShowingDeathAnimation();
            Do.Audio.PlaySound(GameScreen.med_explode);
            HideAllHud();
            Do.Hud.HideAll();
            Do.Camera.MoveToBossPosition(.5f);
            Do.Camera.DisableCameraScroll();
            Do.KillAllAllyCreeps();
            AfterThat();

            Do.Camera.Shake(2, 15, .1f);
            int explode1 = Do.Props.ShowProp("Explode", 0, 2, "GiantNora");
            Do.StartBossDeathAnimationAfterTime(.5f);
            Do.Audio.PlaySound(GameScreen.large_explode);
            Do.Time.RawDelay("noDelay", .5f);
            var noDelay = If.Time.RawDelayExpired("noDelay");
            Do.Audio.PlaySound(GameScreen.noooo);
            AfterTime(2);
            Do.Props.RemoveProp(explode1);
            If.EnemyCreepIsDead("GiantNora");
            Do.EndLevelWin();
        }
    }
}
