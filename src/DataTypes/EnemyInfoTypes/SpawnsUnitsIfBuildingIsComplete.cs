namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Spawns only when the owner's side has this building upgraded to four rooms, or when the owner
    /// faces left.
    /// </summary>
    public class SpawnsUnitsIfBuildingIsComplete : SpawnsUnits
    {
        public string BuildingType;

        private bool GetHasUpgradedBuilding(Entities.GameScreen.CreepBase owner)
        {
            Entities.GameScreen.BuildingBase barracks = owner.GameScreen.GetPlayerOwnedBuildingInstance(BuildingType);
            bool hasUpgradedBuilding = barracks != null && barracks.NumberOfRooms == 4;
            return hasUpgradedBuilding;
        }

        public override void OnKill(Entities.GameScreen.CreepBase abilityOwner, Entities.GameScreen.CreepBase victim)
        {
            // A left-facing owner passes regardless of the building, so only the other side is
            // held back by the upgrade.
            if(GetHasUpgradedBuilding(abilityOwner) || abilityOwner.Direction == Entities.GameScreen.Direction.Left)
            {
                base.OnKill(abilityOwner, victim);
            }
        }

        public override void OnOwnerDeath(Entities.GameScreen.CreepBase abilityOwner)
        {
            // Same gate as OnKill.
            if (GetHasUpgradedBuilding(abilityOwner) || abilityOwner.Direction == Entities.GameScreen.Direction.Left)
            {
                base.OnOwnerDeath(abilityOwner);
            }
        }
    }
}
