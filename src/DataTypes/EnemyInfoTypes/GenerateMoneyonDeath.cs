/*
 * When its owner dies, changes the player's saved money by Amount, plus BonusAmount if any
 * attacker this frame had one of the two bonus colors. It then shows a rising money icon with the
 * signed value. An owner on team 1 subtracts the total instead of adding it.
 */
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class GenerateMoneyOnDeath : CreepAbility
    {
        public int Amount;
        public int BonusAmount;
        public CreepColor BonusColor = CreepColor.NoColors;
        public CreepColor BonusColor2 = CreepColor.NoColors;

        public override void OnEndTurn(CreepBase abilityOwner)
        {
        }

        bool WillEarnBonus(CreepBase abilityOwner)
        {
            bool toReturn = false;

            foreach (var attacker in abilityOwner.AttackersThisFrame)
            {
                // A bonus color left at NoColors matches only an attacker whose color string
                // equals that enum name.
                if (attacker.EnemyInfo.Color == BonusColor.ToString() || attacker.EnemyInfo.Color == BonusColor2.ToString())
                {
                    toReturn = true;
                    break;
                }
            }

            return toReturn;
        }

        public override void OnOwnerDeath(CreepBase abilityOwner)
        {
            int amount;
            if (WillEarnBonus(abilityOwner))
            {
                amount = Amount + BonusAmount;
            }
            else
            {
                amount = Amount;
            }

            if(abilityOwner.TeamIndex == 1)
            {
                // Example: Amount 5 plus BonusAmount 3 on a team-1 owner gives -8.
                amount *= -1;
            }


            GlobalData.ProfileManager.PlayerSave.InGameData.Money += amount;


            // Receives the same signed amount that was just applied to money, so the icon text
            // matches the change.
            ShowIcon(abilityOwner, amount);
        }

        private void ShowIcon(CreepBase abilityOwner, int amount)
        {
            var icon = abilityOwner.GameScreen.ShowRisingIcon(abilityOwner, IconWithNumber.VariableState.Money);

            // Zero counts as a loss here and shows "0" in red.
            if (amount > 0)
            {
                icon.Text = "+" + amount.ToString();
                icon.CurrentTextColorCategoryState = IconWithNumber.TextColorCategory.White;
            }
            else
            {
                icon.Text = amount.ToString();
                icon.CurrentTextColorCategoryState = IconWithNumber.TextColorCategory.Red;

            }
        }

    }
}
