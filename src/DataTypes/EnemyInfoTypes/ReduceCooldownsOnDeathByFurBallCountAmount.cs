/*
 * A death ability that shortens cooldowns by an amount that grows with the number of other fur
 * ball creeps on the player's side. It then passes that total to the base ReduceCooldownOnDeath
 * behavior.
 */
using FlatRedBall.Math;
using NewBaron.Screens;
using NewBaron.Entities.GameScreen;
using FlatRedBall.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ReduceCooldownsOnDeathByFurBallCountAmount : ReduceCooldownOnDeath
    {
        public float AmountToReducePerFurball;

        public override void OnOwnerDeath(CreepBase abilityOwner)
        {
            // Reset on each call because the field keeps the last total; without the reset, totals
            // from earlier deaths would add up.
            CooldownReductionSeconds = 0;
            // Only owners facing Direction.Right count fur balls. For example, three other fur
            // balls with AmountToReducePerFurball 0.5 give 1.5 seconds; any other facing leaves 0,
            // and the base call is skipped.
            if(abilityOwner.Direction == Direction.Right)
            {
                var creeps = ((GameScreen)ScreenManager.CurrentScreen).PlayerCreeps;
                // Bonus cooldown
                for (int i = 0; i < creeps.Count; i++)
                {
                    if (creeps[i] != abilityOwner && IsCreepFurBall(creeps[i]))
                    {
                        CooldownReductionSeconds += AmountToReducePerFurball;
                    }
                }
            }

            if (CooldownReductionSeconds != 0)
            {
                base.OnOwnerDeath(abilityOwner);
            }
        }

        private bool IsCreepFurBall(CreepBase creepBase)
        {
            // Compares references against the five fur ball entries, so a creep counts only if its
            // EnemyInfo is that exact shared object.
            return creepBase.EnemyInfo == GlobalContent.EnemyInfo["FurBallBlack"] ||
                creepBase.EnemyInfo == GlobalContent.EnemyInfo["FurBallBlue"] ||
                    creepBase.EnemyInfo == GlobalContent.EnemyInfo["FurBallGreen"] ||
                    creepBase.EnemyInfo == GlobalContent.EnemyInfo["FurBallRed"] ||
                    creepBase.EnemyInfo == GlobalContent.EnemyInfo["FurBallWhite"];
        }
    }
}
