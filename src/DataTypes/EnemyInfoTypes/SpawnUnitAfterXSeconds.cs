/*
 * After the owner survives SurvivalTime pause-adjusted seconds, it is removed silently, a smoke
 * puff plays where it stood, and CreepToSpawn is spawned there. The constructor turns off the
 * death and kill triggers, so the timer is the only thing that spawns.
 */
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;


namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class SpawnUnitAfterXSeconds : SpawnsUnits
    {
        public float SurvivalTime;

        public SpawnUnitAfterXSeconds()
        {
            SpawnLocation = SpawnLocation.LocationWhereTriggered;
            TriggerOnDeath = false;
            TriggerOnKill = false;
        }

        public override void OnTimedApplyToOwner(Entities.GameScreen.CreepBase abilityOwner)
        {
            if(ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(abilityOwner.TimeCreated) >= SurvivalTime)
            {
                // This death doesn't really count as a death in gameplay and shouldn't kick off special rules
                abilityOwner.HasBeenRevived = true;
                abilityOwner.PlaySoundEffectOnDeath = false;
                abilityOwner.DeathBehavior = Entities.GameScreen.DeathBehavior.Disappear;
                // A huge negative health ends the owner, and the flags above make it vanish
                // without a sound.
                abilityOwner.CurrentHealth = -1000000;

                var gameScreen = ScreenManager.CurrentScreen as GameScreen;

                // Smoke appears at the owner's spot, raised .1 in Z, for a period of 1 on absolute
                // time.
                gameScreen.AddEmitterLocationPeriod(
                    GameScreen.SmokePuffEmitter.FindByName("MediumArea"),
                    abilityOwner.X, abilityOwner.Y, abilityOwner.Z + .1f,
                    1,
                    TimerType.AbsoluteTime);

                PerformSpawn(abilityOwner, CreepToSpawn);


            }
        }
    }
}
