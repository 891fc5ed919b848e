/*
 * On death, runs a one-off AOEHealthBurst with negated amounts from the owner, so Amount 5 becomes
 * -5 health to creeps within Radius of the allegiance set here. When Amount is positive, each
 * living creep the burst touched gets a hit particle. The particle is larger when that creep is
 * weak against the owner.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ExplodesOnDeath : CreepAbility
    {
        public float Amount;
        public float ExtraAmount;

        public override void OnOwnerDeath(Entities.GameScreen.CreepBase abilityOwner)
        {
            AOEHealthBurst oab = new AOEHealthBurst();
            oab.Amount = -Amount;
            oab.ExtraDamageToEnemyColors = -ExtraAmount;

            oab.Radius = Radius;
            oab.AllegianceThisModifies = this.AllegianceThisModifies;
            float modification = 0;
            // The owner is passed as both attacker and victim, and the modification result is not
            // used afterwards.
            oab.OnAttack(abilityOwner, abilityOwner, oab.Amount, ref modification);

            if (Amount > 0)
            {
                for (int i = 0; i < oab.LastCreepsModified.Count; i++)
                {
                    var creep = oab.LastCreepsModified[i];
                    if (creep.IsDead == false)
                    {
                        var sprite = abilityOwner.ShowAttackParticle(abilityOwner.EnemyInfo.MissileAttackHitEffect, creep.X, creep.Y + 1, creep.Z + .01f);
                        if (ColorMethods.IsWeakAgainst(creep, abilityOwner))
                        {
                            sprite.TextureScale = .55f;
                        }
                        else
                        {
                            sprite.TextureScale = .3f;
                        }
                    }
                }
            }
        }

    }
}
