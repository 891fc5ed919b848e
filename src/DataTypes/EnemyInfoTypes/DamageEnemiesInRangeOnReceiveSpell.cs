/*
 * When the owner receives a spell, every living creep of CreepTargetType within Radius takes
 * Amount damage credited to the owner, and a shot particle appears on each.
 */
using FlatRedBall.Math;
using NewBaron.Entities.GameScreen;
using FlatRedBall.Graphics.Animation;
using FlatRedBall;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class DamageEnemiesInRangeOnReceiveSpell : CreepAbility
    {
        public CreepTargetType CreepTargetType;
        public float Amount;

        public override void OnReceiveSpell(Entities.GameScreen.CreepBase abilityOwner)
        {
            // A fresh list on each call, so nothing carries over between spells.
            PositionedObjectList<CreepBase> listToFill = new PositionedObjectList<CreepBase>();

            abilityOwner.GetAllCreepsWithinRangeOfThis(this.Radius, listToFill, CreepTargetType);


            foreach (var creep in listToFill)
            {
                if(!creep.IsDead)
                {
                    creep.TakeDamage(Amount, abilityOwner);

                    SinglePlaySpriteEntity.LoadStaticContent(FlatRedBallServices.GlobalContentManager);
                    var animation = SinglePlaySpriteEntity.ShotAnimationChains;
                    // Z + .01 offsets the particle slightly from the creep it marks.
                    abilityOwner.ShowAttackParticle(animation, creep.X, creep.Y, creep.Z + .01f, "ShotTest");
                }
            }

        }
    }
}
