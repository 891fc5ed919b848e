/*
 * Once the owner has survived SurvivalTime pause-adjusted seconds, it is removed silently and the
 * player's saved money changes by AmountOfMoneyToAward. The amount is added for a team 0 owner and
 * subtracted for any other team. On a GameScreen, the matching rising icon is shown first, before
 * the balance changes.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class AwardMoneyAfterXSeconds : CreepAbility
    {
        public int AmountOfMoneyToAward;
        public float SurvivalTime;

        public override void OnTimedApplyToOwner(Entities.GameScreen.CreepBase abilityOwner)
        {
            FlatRedBall.Screens.Screen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen;
            bool shouldRemove = currentScreen.PauseAdjustedSecondsSince(abilityOwner.TimeCreated) >= SurvivalTime;
            if (shouldRemove)
            {
                abilityOwner.HasBeenRevived = true;
                abilityOwner.PlaySoundEffectOnDeath = false;
                abilityOwner.DeathBehavior = Entities.GameScreen.DeathBehavior.Disappear;
                // Health far below zero ends the owner, and the flags above make it vanish without
                // sound or the usual death rules.
                abilityOwner.CurrentHealth = -1000000;

                if (abilityOwner.TeamIndex == 0)
                {
                    if (currentScreen is Screens.GameScreen)
                    {
                        (currentScreen as Screens.GameScreen).ShowRisingIcon(
                            abilityOwner,
                            Entities.GameScreen.Hud.IconWithNumber.VariableState.MoneySubscript);

                    }
                    // Team 0 owners add the amount; with AmountOfMoneyToAward 25 the balance rises
                    // by 25.
                    GlobalData.ProfileManager.PlayerSave.InGameData.Money += AmountOfMoneyToAward;

                }
                else
                {
                    if (currentScreen is Screens.GameScreen)
                    {
                        (currentScreen as Screens.GameScreen).ShowRisingIcon(
                            abilityOwner,
                            Entities.GameScreen.Hud.IconWithNumber.VariableState.MoneySubscriptSubtract);

                    }
                    GlobalData.ProfileManager.PlayerSave.InGameData.Money -= AmountOfMoneyToAward;

                }
            }
        }

        /// <summary>
        /// Chooses the icon from the sign of AmountOfMoneyToAward rather than the team. A positive
        /// amount shows the plain money icon, and zero or less shows the subtract icon. It goes
        /// through the owner's GameScreen property, with no type check on the current screen.
        /// </summary>
        private void ShowIcon(Entities.GameScreen.CreepBase abilityOwner)
        {
            if (this.AmountOfMoneyToAward > 0)
            {
                abilityOwner.GameScreen.ShowRisingIcon(abilityOwner,
                   Entities.GameScreen.Hud.IconWithNumber.VariableState.MoneySubscript);
            }
            else
            {
                abilityOwner.GameScreen.ShowRisingIcon(abilityOwner,
                 Entities.GameScreen.Hud.IconWithNumber.VariableState.MoneySubscriptSubtract);
            }
        }

    }
}
