/*
 * Once the owner has survived SurvivalTime pause-adjusted seconds, it is removed silently and the
 * player's saved energy changes by AmountOfEnergyToAward. The amount is added when the owner is on
 * team 0 and subtracted for any other team. On a GameScreen, a rising icon over the owner shows
 * the gain or loss.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class AwardEnergyAfterXSeconds : CreepAbility
    {
        public int AmountOfEnergyToAward;
        public float SurvivalTime;

        public override void OnTimedApplyToOwner(Entities.GameScreen.CreepBase abilityOwner)
        {
            FlatRedBall.Screens.Screen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen;
            bool shouldRemove = currentScreen.PauseAdjustedSecondsSince(abilityOwner.TimeCreated) >= SurvivalTime;
            if(shouldRemove)
            {
                abilityOwner.HasBeenRevived = true;
                abilityOwner.PlaySoundEffectOnDeath = false;
                abilityOwner.DeathBehavior = Entities.GameScreen.DeathBehavior.Disappear;
                // A huge negative health kills the owner; HasBeenRevived, no death sound and
                // Disappear keep it from dying like a normal creep.
                abilityOwner.CurrentHealth = -1000000;

                if(abilityOwner.TeamIndex == 0)
                {
                    GlobalData.ProfileManager.PlayerSave.InGameData.Energy += AmountOfEnergyToAward;
                    if (currentScreen is Screens.GameScreen)
                    {
                        (currentScreen as Screens.GameScreen).ShowRisingIcon(
                        abilityOwner,
                        Entities.GameScreen.Hud.IconWithNumber.VariableState.EnergySubscript);
                    }
                }
                else
                {
                    // Other teams take the same amount away: with AmountOfEnergyToAward 10, a team
                    // 1 owner lowers the player's energy by 10.
                    GlobalData.ProfileManager.PlayerSave.InGameData.Energy -= AmountOfEnergyToAward;
                    if (currentScreen is Screens.GameScreen)
                    {
                        (currentScreen as Screens.GameScreen).ShowRisingIcon(
                        abilityOwner,
                        Entities.GameScreen.Hud.IconWithNumber.VariableState.EnergySubscriptSubtract);
                    }
                }


            }
        }
    }
}
