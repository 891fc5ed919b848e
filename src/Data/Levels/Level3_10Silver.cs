/*
 * Runs the silver version of level 3-10 as a boss fight. Spawns come from the CSV, an enemy
 * MilitarySchool is created and finished, and player units past x 450 are killed. When the enemy
 * building BuildingOrder[0] dies, spawns stop, the field is cleared and GiantNoraSilver is spawned
 * as the boss. Her death animation drives explosions, shakes and sounds, and the level is won once
 * that creep is dead.
 */
#define WindowsPhone
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.DataTypes;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level3_10Silver : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
        public override void Initialize()
        {
            base.Initialize();

			SetTimedSpawnsFromCsv();

			If.AtTime(0);

			Do.CreateEnemyBuilding("MilitarySchool", "dummyBuilding", 500);

			Do.FinishEnemyBuildingConstruction("MilitarySchool");

			Do.ContinuallyKillPlayerUnitsPastX(450);

			// win
			If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);

			Do.StopScriptingTimer();
			Do.HideLevelTimer();

			Do.StopAllEnemySpawns();

			Do.KillAllCreepsSkipDeathAnimation();

			Do.Camera.MoveTo(130, .5f);
			Do.SpawnEnemyCreep("GiantNoraSilver", "GiantNora", 140);
			Do.SetBossReference("GiantNora", "Silver");

			// show boss explode
			If.IsBossShowingDeathAnimation();

			Do.Audio.PlaySound(GameScreen.med_explode);
			HideAllHud();
			Do.Hud.HideAll();
			Do.Camera.MoveToBossPosition(.5f);
			Do.Camera.DisableCameraScroll();
			
			Do.KillAllAllyCreeps();

			AfterThat();
			Do.Camera.Shake(2, 15, 100/1000f);

			int noraExcl = Do.Props.ShowProp("Explode", 0, 2, "GiantNora");

			Do.StartBossDeathAnimationAfterTime(.5f);
			Do.Audio.PlaySound(GameScreen.large_explode);

			// The raw delay named noDelay is started and waited on at once, putting a .5 pause
			// before the noooo sound.
			Do.Time.RawDelay("noDelay", .5);
			If.Time.RawDelayExpired("noDelay");

			Do.Audio.PlaySound(GameScreen.noooo);
			AfterTime(2);
			Do.Props.RemoveProp(noraExcl);
			If.EnemyCreepIsDead("GiantNora");
			Do.EndLevelWin();
        }
    }
}
