/*
 * Spawns a creep when the owner kills a creep or dies. Each trigger has its own flag and color
 * filter, and both need the optional condition that a living creep of a named type is on the
 * owner's side. PerformSpawn picks the new creep's facing from the owner's team and NewCreepOwner,
 * asks the screen to spawn it, then places it at a base or at the owner's position moved backward
 * by DistanceBehind. The ownership check picks its list by the owner's direction, while spawning
 * uses the team index.
 */
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class SpawnsUnits : CreepAbility
    {
        public string RequiredCreepOwned;
        public string CreepToSpawn;
        public float Delay;
        public CreepTargetType NewCreepOwner;

        public SpawnLocation SpawnLocation = SpawnLocation.LocationWhereTriggered;

        public bool TriggerOnDeath;
        public bool TriggerOnKill;
        public CreepColor OnDeathTargetColor;
        public CreepColor OnKillTargetColor;
        public float DistanceBehind;

        public override void OnKill(CreepBase abilityOwner, CreepBase victim)
        {
            if(TriggerOnKill)
            {
                // For kills, NoColors accepts any victim color.
                if(victim.EnemyInfo.Color == OnKillTargetColor.ToString() || OnKillTargetColor == CreepColor.NoColors)
                {
                    if (IsOwnedUnitConditionMet(abilityOwner))
                    {
                        // The special value "TypeKilled" spawns a creep of the victim's own type.
                        if (CreepToSpawn == "TypeKilled")
                        {
                            PerformSpawn(abilityOwner, victim.EnemyInfo.Name);
                        }
                        else
                        {
                            PerformSpawn(abilityOwner, CreepToSpawn);
                        }
                    }
                }
            }
        }

        public override void OnOwnerDeath(CreepBase abilityOwner)
        {
            // For deaths the wildcard is AllColors rather than NoColors. Otherwise some attacker
            // this frame must match, so an owner that had no attackers this frame never spawns.
            bool hasMatchedAttackerColor = OnDeathTargetColor == CreepColor.AllColors;
            if(!hasMatchedAttackerColor)
            {
                for (int i = 0; i < abilityOwner.AttackersThisFrame.Count; i++)
                {
                    if (abilityOwner.AttackersThisFrame[i].EnemyInfo.Color == OnDeathTargetColor.ToString())
                    {
                        hasMatchedAttackerColor = true;
                        break;
                    }
                }
            }
            
            if (TriggerOnDeath)
            {
                if (hasMatchedAttackerColor)
                {
                    if (IsOwnedUnitConditionMet(abilityOwner))
                    {
                        PerformSpawn(abilityOwner, CreepToSpawn);
                    }
                }
            }
        }

        private bool IsOwnedUnitConditionMet(CreepBase abilityOwner)
        {
            // A null or empty requirement always passes.
            if (string.IsNullOrEmpty(RequiredCreepOwned))
            {
                return true;
            }
            else
            {
                var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as IGameScreen;

                PositionedObjectList<CreepBase> creepList;
                // Right-facing owners are checked against PlayerCreeps, all others against
                // EnemyCreeps.
                if (abilityOwner.Direction == Direction.Right)
                {
                    creepList = screen.PlayerCreeps;
                }
                else
                {
                    creepList = screen.EnemyCreeps;
                }

                for(int i = 0; i < creepList.Count; i++)
                {
                    // Dead creeps of the required type don't satisfy the condition.
                    if(creepList[i].EnemyInfo.Name == RequiredCreepOwned && !(creepList[i].IsDead))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        protected void PerformSpawn(CreepBase abilityOwner, string unitType)
        {
            var screen = abilityOwner.GameScreen;

            // default based on base ID:
            Direction directionOfNew = Direction.Right;

            // && binds tighter than ||, so a team-1 owner spawning Friendly or a team-0 owner
            // spawning Enemy gets Left, and every other case gets Right.
            if (abilityOwner.TeamIndex == 1 && NewCreepOwner == CreepTargetType.Friendly ||
                abilityOwner.TeamIndex == 0 && NewCreepOwner == CreepTargetType.Enemy)
            {
                directionOfNew = Direction.Left;
            }
            else
            {
                directionOfNew = Direction.Right;
            }

            // The new creep is created first, and the switch below then overwrites its X, and its
            // Y for the triggered location.
            var newCreep = screen.SpawnCreep(unitType, directionOfNew, ActionSource.Creep);

            switch (this.SpawnLocation)
            {
                // EnemyBase uses the base opposite the owner: a team-1 owner spawns at
                // PlayerBuildingStartX. Y is left as the spawn set it.
                case SpawnLocation.EnemyBase:
                    if(abilityOwner.TeamIndex == 1)
                    {
                        newCreep.X = screen.PlayerBuildingStartX;
                    }
                    else
                    {
                        newCreep.X = screen.EnemyBuildingStartX;
                    }
                    break;
                // FriendlyBase uses the owner's own base: team 0 spawns at PlayerBuildingStartX.
                case SpawnLocation.FriendlyBase:
                    if (abilityOwner.TeamIndex == 0)
                    {
                        newCreep.X = screen.PlayerBuildingStartX;
                    }
                    else
                    {
                        newCreep.X = screen.EnemyBuildingStartX;
                    }
                    break;
                case SpawnLocation.LocationWhereTriggered:
                    newCreep.X = abilityOwner.X;
                    newCreep.Y = abilityOwner.Y;

                    // The offset goes against the new creep's facing. Example: owner X 500 and
                    // DistanceBehind 30 put a right-facing spawn at 470.
                    if (directionOfNew == Direction.Right)
                    {
                        newCreep.X -= DistanceBehind;
                    }
                    else
                    {
                        newCreep.X += DistanceBehind;
                    }
                    break;
            }

            // Runs after positioning so Z follows the final Y.
            newCreep.SetZAccordingToY();
        }
    }
}
