/*
 * Gives attacks by right-facing creeps extra damage equal to the saved money times
 * ConversionPercentage. The damage is applied directly to the victim creep or building through
 * TakeDamage, and modification stays as it was.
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
    public class DamageScalesWithMoneyReserves : CreepAbility
    {
        public float ConversionPercentage;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
           
            if (attacker.Direction == Direction.Right)
            {
                // Computed as a double and cast to float only at the call. Example: money 150 at
                // 0.2 deals 30 extra damage.
                double damage = GlobalData.ProfileManager.PlayerSave.InGameData.Money;
                damage *= ConversionPercentage;

                victim.TakeDamage((float)damage, attacker);
            }
        }

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
            if (attacker.Direction == Direction.Right)
            {
                double damage = GlobalData.ProfileManager.PlayerSave.InGameData.Money;
                damage *= ConversionPercentage;

                victim.TakeDamage((float)damage, attacker);
            }
        }

    }
}
