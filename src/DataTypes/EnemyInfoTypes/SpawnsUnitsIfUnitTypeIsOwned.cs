/*
 * Adds a gate in front of both spawn triggers of SpawnsUnits: they run only while the screen
 * reports at least one player-owned instance of OwnedRequirement. This check looks at player
 * ownership whatever the owner's side, and it comes on top of the base class's RequiredCreepOwned
 * check.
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
    public class SpawnsUnitsIfUnitTypeIsOwned : SpawnsUnits
    {
        public string OwnedRequirement;

        public override void OnKill(CreepBase abilityOwner, CreepBase victim)
        {
            if(abilityOwner.GameScreen.NumberOfPlayerOwnedCreepInstances(OwnedRequirement) != 0)
            {
                base.OnKill(abilityOwner, victim);
            }
        }

        public override void OnOwnerDeath(CreepBase abilityOwner)
        {
            if (abilityOwner.GameScreen.NumberOfPlayerOwnedCreepInstances(OwnedRequirement) != 0)
            {
                base.OnOwnerDeath(abilityOwner);
            }
        }
    }
}
