/*
 * When the owner is hit by a creep it is strong against, every friendly creep within HealingRadius
 * is healed by AmountToHeal.
 */
using System;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class HealOthersOnDamageTaken : CreepAbility
    {
        /// <summary>
        /// Static buffer shared by all instances, cleared before each fill.
        /// </summary>
        static FlatRedBall.Math.PositionedObjectList<Entities.GameScreen.CreepBase> mListToFill = new FlatRedBall.Math.PositionedObjectList<Entities.GameScreen.CreepBase>();

        public float AmountToHeal;
        public float HealingRadius;

        public override void OnTakeDamage(Entities.GameScreen.CreepBase owner, Entities.GameScreen.CreepBase source, float amount)
        {
            if(ColorMethods.IsStrongAgainst(owner, source))
            {
                mListToFill.Clear();
                // Friendly is judged from the owner's side.
                owner.GetAllCreepsWithinRangeOfThis(this.HealingRadius, mListToFill, CreepTargetType.Friendly);
                for(int i = 0; i < mListToFill.Count; i++)
                {
                    mListToFill[i].ReceiveHealing(AmountToHeal);
                }
            }
        }
    }
}
