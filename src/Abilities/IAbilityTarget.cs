/*
 * Describes something an ability can affect: it takes damage from a creep source and lists the
 * abilities placed on it.
 */
using System.Collections.Generic;
using NewBaron.Entities.GameScreen;

namespace NewBaron.Abilities
{
    public interface IAbilityTarget
    {

        void TakeDamage(float amountOfDamage, CreepBase source);

        List<RuntimeAbility> AbilitiesPlacedOnThis {get;}
    }
}
