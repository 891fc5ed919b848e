/*
 * Sets the attack modification, for creep and building victims alike, to AmountPerRoom times a
 * count. The count is the number of selected ability names, across all team-0 buildings, that
 * exist in the global ability table. The value replaces any earlier modification instead of adding
 * to it. It counts team 0's selections whatever the attacker's own team.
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
    public class DamageScalesWithUnlockedSpellRooms : CreepAbility
    {
        public float AmountPerRoom;

        public DamageScalesWithUnlockedSpellRooms() { }

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
            modification = GetModification(attacker);
        }

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            modification = GetModification(attacker);
        }

        private float GetModification(CreepBase attacker)
        {
            float toReturn = 0;

            foreach (var building in attacker.GameScreen.BuildingList)
            {
                if (building.TeamIndex == 0)
                {
                    // Looks up the saved selection list for this building by its base name; each
                    // entry is one selected slot.
                    var selectedAbilities = GlobalData.ProfileManager.PlayerSave.InGameData.SelectedUnitsAndAbilities[
                        building.BuildingInfo.StandardBaseOrName];
                    foreach (var abilityName in selectedAbilities)
                    {
                        // Null or empty slots, and names missing from GlobalContent.AbilityInfo,
                        // add nothing. Example: three valid names at AmountPerRoom 2 give 6.
                        if (!string.IsNullOrEmpty(abilityName))
                        {
                            if (GlobalContent.AbilityInfo.ContainsKey(abilityName))
                            {
                                toReturn += AmountPerRoom;
                            }
                        }
                    }
                }
            }

            return toReturn;
        }
    }
}
