/*
 * Each hit launches the owner by LaunchDistance. With OnlyLaunchVSColorsStrongAgainst set, only
 * hits from creeps the owner is strong against do this.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class LaunchOnTakeDamage : CreepAbility
    {
        public float LaunchDistance;
        public bool OnlyLaunchVSColorsStrongAgainst;

        public override void OnTakeDamage(Entities.GameScreen.CreepBase owner, Entities.GameScreen.CreepBase source, float amount)
        {
            if(OnlyLaunchVSColorsStrongAgainst)
            {
                if(!ColorMethods.IsStrongAgainst(owner, source))
                {
                    return;
                }
            }

            owner.CorgiLaunch(LaunchDistance);
        }

    }
}
