/*
 * Aura abilities that, on each timed application to their owner, place a child ability on
 * qualifying nearby creeps through CreepAbility's AddAbilityToNearbyCreeps helpers. Each aura then
 * copies its own settings into every newly created child. Recipients are chosen by unit type name
 * or by color, and the constructors preset ModifiesSelf and AllegianceThisModifies where an aura
 * must skip its owner or target one side. The helpers skip creeps that already hold the child type
 * from another creep. In most auras the child's OnApply has already run before the values are
 * copied. WeakenNearbyColorsAura is the exception: it defers OnApply until after copying.
 */
using FlatRedBall.Audio;
using System.Collections.Generic;
using NewBaron.Entities.GameScreen;
using FlatRedBall.Graphics;
using FlatRedBall.Screens;

using FlatRedBall.Math;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Gives every nearby creep whose unit name equals UnitType a GenerateMoneyOnAttack carrying
    /// this Amount.
    /// </summary>
    public class NearbyUnitsGenerateMoneyOnAttack : CreepAbility, IAuraAbility
    {
        public int Amount;


        public string UnitType;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            var addedAbilities = AddAbilityToNearbyCreeps<GenerateMoneyOnAttack>(abilityOwner, UnitType); 

            foreach (var ability in addedAbilities)
            {
                ability.Amount = Amount;
            }
        }
    }

    public class NearbyUnitsGenerateEnergyOnAttack : CreepAbility, IAuraAbility
    {
        /// <summary>
        /// Targets only friendly creeps and never the aura's owner.
        /// </summary>
        public NearbyUnitsGenerateEnergyOnAttack()
        {
            this.ModifiesSelf = false;
            this.AllegianceThisModifies = CreepTargetType.Friendly;
        }

        public int AmountPerAttack;
        public int AmountPerKill;

        public CreepColor Color;

        public string SpecificUnitType;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            List<EnergyDrain> addedAbilities = null;

            // A non-empty SpecificUnitType takes precedence; otherwise recipients are filtered by
            // Color, where AllColors accepts every nearby creep.
            if(!string.IsNullOrEmpty(SpecificUnitType))
            {
                addedAbilities = AddAbilityToNearbyCreeps<EnergyDrain>(abilityOwner, SpecificUnitType);
            }
            else
            {
                addedAbilities = AddAbilityToNearbyCreeps<EnergyDrain>(abilityOwner, Color);


            }

            foreach (var ability in addedAbilities)
            {
                ability.AmountPerAttack = AmountPerAttack;
                ability.AmountPerKill = AmountPerKill;
            }
        }
    }

    public class WeakenNearbyColorsAura : CreepAbility, IAuraAbility
    {
        /// <summary>
        /// Targets enemy creeps, so each placed Weaken becomes a debuff.
        /// </summary>
        public WeakenNearbyColorsAura()
        {
            this.AllegianceThisModifies = CreepTargetType.Enemy;
        }

        public float MaxHealthPercentageReduce;
        public float DamageReduce;

        public CreepColor TargetColor;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            // OnApply is deferred because Weaken.OnApply reads MaxHealthPercentageReduce. Run with
            // the default 0, it would compute (1 - 0) * max = max and remove nothing.
            List<Weaken> addedAbilities = AddAbilityToNearbyCreeps<Weaken>(abilityOwner, TargetColor, false);

            foreach (var ability in addedAbilities)
            {
                ability.MaxHealthPercentageReduce = this.MaxHealthPercentageReduce;
                ability.DamageReduce = this.DamageReduce;
                ability.OnApply(ability.Owner);
            }
        }

        
    }

    /// <summary>
    /// The aura's TargetColor chooses which creeps receive a DamageMod; SecondsLasting defaults to
    /// infinity unless configured.
    /// </summary>
    public class DamageModForNearbyColors : CreepAbility, IAuraAbility
    {
        public CreepColor TargetColor;

        public float Amount;

        public bool AppliesToBuildings;
        public float SecondsLasting = float.PositiveInfinity;
        public bool AppliesToCreeps = true;

        public DamageModForNearbyColors()
        {
        }

        public override void OnTimedApplyToOwner(CreepBase owner)
        {
            List<DamageMod> newSpeedMods = null;

            newSpeedMods = AddAbilityToNearbyCreeps<DamageMod>(owner, TargetColor);



            foreach (var sm in newSpeedMods)
            {
                // The child's own color filter is set to AllColors, so the aura's color affects
                // only who receives the child.
                sm.TargetColor = CreepColor.AllColors;
                sm.Amount = Amount;
                sm.AppliesToBuildings =  AppliesToBuildings;
                sm.AppliesToCreeps = AppliesToCreeps;
                sm.SecondsLasting = SecondsLasting;
            }
        }
    }

    /// <summary>
    /// Filters recipients by unit name instead of color and skips the owner. It sets both AppliesTo
    /// flags to true regardless of the inherited fields, and copies only Amount and
    /// ColorThisModifies.
    /// </summary>
    public class DamageModForNearbyUnitType : DamageModForNearbyColors, IAuraAbility
    {
        public string UnitType;

        public DamageModForNearbyUnitType()
        {
            this.ModifiesSelf = false;
        }

        public override void OnTimedApplyToOwner(CreepBase owner)
        {
            var newSpeedMods = AddAbilityToNearbyCreeps<DamageMod>(owner, UnitType);
            foreach (var sm in newSpeedMods)
            {
                sm.AppliesToCreeps = true;
                sm.AppliesToBuildings = true;
                sm.Amount = this.Amount;
                sm.ColorThisModifies = this.ColorThisModifies;
            }
        }

    }


    /// <summary>
    /// Gives nearby creeps of TargetColor a ReviveOnDeath carrying this Duration.
    /// </summary>
    public class ReviveNearbyColor : CreepAbility, IAuraAbility
    {
        public double Duration;

        public CreepColor TargetColor;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            List<ReviveOnDeath> addedAbilities = AddAbilityToNearbyCreeps<ReviveOnDeath>(abilityOwner, TargetColor); 

            foreach (var ability in addedAbilities)
            {
                ability.Duration = this.Duration;
            }
        }
    }

    public class HealingAura : CreepAbility, IAuraAbility
    {
        /// <summary>
        /// Skips the owner, so the aura heals its neighbours but not itself.
        /// </summary>
        public HealingAura()
        {
            this.ModifiesSelf = false;
        }

        public float Amount;
        public float Duration;

        public CreepColor TargetColor;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            var addedAbilities = AddAbilityToNearbyCreeps<HealthDot>(abilityOwner, TargetColor);

            foreach (var ability in addedAbilities)
            {
                ability.Amount = this.Amount;
                // The aura's Duration becomes the HealthDot's SecondsLasting.
                ability.SecondsLasting = this.Duration;
            }
        }
    }

    /// <summary>
    /// Recipients are matched by unit name; MovementSpeedAuraColor below does the same by color.
    /// </summary>
    public class MovementSpeedAura : CreepAbility, IAuraAbility
    {
        public string UnitType;

        public float ExtraSpeed;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            List<MovementSpeed> addedAbilities = AddAbilityToNearbyCreeps<MovementSpeed>(abilityOwner, UnitType);

            foreach (var ability in addedAbilities)
            {
                ability.ExtraMovementSpeed = this.ExtraSpeed;
            }

        }
    }

    public class MovementSpeedAuraColor : CreepAbility, IAuraAbility
    {
        public float ExtraSpeed;


        public CreepColor TargetColor;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            var addedAbilities = AddAbilityToNearbyCreeps<MovementSpeed>(abilityOwner, TargetColor);

            foreach (var ability in addedAbilities)
            {
                ability.ExtraMovementSpeed = this.ExtraSpeed;
            }

        }
    }

    /// <summary>
    /// Gives nearby creeps of UnitType a HealthDrain. OnlyAgainstUnitsStrongAgainst is forced false
    /// so the drain is not limited to matchups the creep is strong against.
    /// </summary>
    public class HealthDrainForNearbyUnitType : CreepAbility, IAuraAbility
    {
        public string UnitType;

        public float PercentageConverted;
        public float AmountPerKill;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            var addedAbilities = AddAbilityToNearbyCreeps<HealthDrain>(abilityOwner, UnitType);


            foreach (var ability in addedAbilities)
            {
                ability.PercentageConverted = this.PercentageConverted;
                ability.AmountPerKill = AmountPerKill;
                ability.OnlyAgainstUnitsStrongAgainst = false;

            }

        }
    }

    /// <summary>
    /// Friendly creeps of UnitType other than the owner receive a ColorProtection whose TargetColor
    /// is AllColors.
    /// </summary>
    public class UnitTypeProtectionAura : CreepAbility, IAuraAbility
    {
        public UnitTypeProtectionAura()
        {
            this.ModifiesSelf = false;
            this.AllegianceThisModifies = CreepTargetType.Friendly;
        }

        public string UnitType;

        public float Amount;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {

            List<ColorProtection> addedAbilities = AddAbilityToNearbyCreeps<ColorProtection>(abilityOwner, UnitType);

            foreach (var ability in addedAbilities)
            {
                ability.Amount = this.Amount;
                ability.TargetColor = CreepColor.AllColors;
            }

        }
    }

    public class ColorProtectionAura : CreepAbility, IAuraAbility
    {
        public CreepColor TargetColor;

        public float Amount;

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {

            // Every nearby creep is a recipient whatever its color; the aura's TargetColor is
            // copied into each child rather than used to choose recipients.
            List<ColorProtection> addedAbilities = AddAbilityToNearbyCreeps<ColorProtection>(abilityOwner, CreepColor.AllColors);

            foreach (var ability in addedAbilities)
            {
                ability.Amount = this.Amount;
                ability.TargetColor = this.TargetColor;
            }

        }
    }

    /// <summary>
    /// Gives nearby creeps of TargetColor a Poison carrying this Amount and Duration.
    /// </summary>
    public class PoisonAura : CreepAbility, IAuraAbility
    {

        public float Amount;
        public double Duration;

        public CreepColor TargetColor;

        public override void OnTimedApplyToOwner(CreepBase owner)
        {
            var addedAbilities = AddAbilityToNearbyCreeps<Poison>(owner, TargetColor);

            foreach (var ability in addedAbilities)
            {
                ability.Amount = this.Amount;
                ability.Duration = this.Duration;
            }
        }
    }
}
