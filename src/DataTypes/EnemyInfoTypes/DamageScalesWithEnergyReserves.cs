/*
 * Gives attacks by right-facing creeps extra damage equal to the saved energy times
 * ConversionPercentage. The damage is dealt straight to the victim creep or building through
 * TakeDamage, and the modification value is left untouched in both overloads.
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
    public class DamageScalesWithEnergyReserves : CreepAbility
    {
        public float ConversionPercentage;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            if (attacker.Direction == Direction.Right)
            {

                // Example: 200 energy at ConversionPercentage 0.1 deals 20 extra damage. Creeps
                // facing any other way skip this step entirely.
                var damage = GlobalData.ProfileManager.PlayerSave.InGameData.Energy * ConversionPercentage;

                victim.TakeDamage((float)damage, attacker);
            }
        }

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
            if (attacker.Direction == Direction.Right)
            {
                var damage = GlobalData.ProfileManager.PlayerSave.InGameData.Energy * ConversionPercentage;

                victim.TakeDamage((float)damage, attacker);
            }
        }
    }
}
