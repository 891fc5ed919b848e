/*
 * Base class for creep abilities. It provides virtual hooks for apply, attack, damage taken, timed
 * application, turn end, death, kill, removal and spells, each empty by default for subclasses to
 * override. Aura subclasses call the AddAbilityToNearbyCreeps variants. These gather creeps within
 * Radius of the owner into the shared static ListToFill, filter out creeps already holding a T
 * from another creep, and filter again by color, unit name, strength or a predicate. Each
 * remaining creep gets a T built by CreepAbilityFactory<T>. The factory's NewAbilities list is
 * returned so the caller can configure the new abilities; that list is cleared on the next call
 * for the same T.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NewBaron.Entities.GameScreen;
using NewBaron.Abilities;

using System.Xml.Serialization;
using FlatRedBall.Audio;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Screens;

using NewBaron.Entities.Title;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public abstract class CreepAbility
    {
        #region Fields/Properties

        /// <summary>
        /// One buffer shared by every ability instance and cleared at the start of each search.
        /// XmlIgnore keeps it out of serialized ability data.
        /// </summary>
        [XmlIgnore]
        protected static PositionedObjectList<CreepBase> ListToFill = new PositionedObjectList<CreepBase>();

        [XmlIgnore]
        private CreepBase mOwner;

        /// <summary>
        /// Search radius around the owner when gathering nearby creeps. It is also copied into each
        /// placed ability's MaxRadiusFromSource.
        /// </summary>
        public float Radius;

        [XmlIgnore]
        public CreepBase AbilitySource;

        /// <summary>
        /// Horizontal distance limit, measured past the owner's circle radius, that GetIsFinished
        /// checks against the ability's source.
        /// </summary>
        public float MaxRadiusFromSource;

        /// <summary>
        /// Passed to GetAllCreepsWithinRangeOfThis to pick which side's creeps a search returns.
        /// </summary>
        public CreepTargetType AllegianceThisModifies;

        public CreepColor ColorThisModifies;

        public BuildingType BuildingTypeThisModifies;

        /// <summary>
        /// Set by the constructor from pause-adjusted screen time; stays at zero when no screen is
        /// active.
        /// </summary>
        public double TimeCreated;
        public string ID
        {
            get; set;
        }

        /// <summary>
        /// Returns the shared static buffer, so it reflects the most recent search made by any
        /// ability, not necessarily by this instance.
        /// </summary>
        public PositionedObjectList<CreepBase> LastCreepsModified
        { 
            get 
            { 
                return CreepAbility.ListToFill; 
            } 
        }

        [XmlIgnore]
        public CreepBase Owner
        {
            get { return mOwner; }
            set { mOwner = value; }
        }

        public virtual float GetSpeedModification(CreepBase owner)
        {
            // return 0.0f as default...
            return 0.0f;
        }

        public BuffDebuff BuffOrDebuff { get; set; }

        /// <summary>
        /// When false, the owner is removed from search results so an aura does not place its child
        /// ability on the creep carrying it.
        /// </summary>
        public bool ModifiesSelf = true;
        #endregion

        #region Constructor
        public CreepAbility()
        {
            if (ScreenManager.CurrentScreen != null)
            {
                this.TimeCreated = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// Abilities without an AbilitySource never finish here. Otherwise only the X axis counts:
        /// owner X 100, source X 40, owner radius 10 and a limit of 50 give 60 - 10 = 50, which is
        /// not over the limit; at owner X 101 the result is 51 and the ability finishes.
        /// </summary>
        public virtual bool GetIsFinished(double timeAlive)
        {
            return this.AbilitySource != null && 
                (this.AbilitySource.IsDead ||
                Math.Abs(this.Owner.X - AbilitySource.X) - this.Owner.Circle.Radius > MaxRadiusFromSource);
        }

        public virtual void OnApply(CreepBase owner)
        {
        }
        /// <summary>
        /// The modification is passed by ref so each ability can change the damage the attacker
        /// deals.
        /// </summary>
        public virtual void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
        }
        public virtual void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
        
        }
        public virtual void OnTakeDamage(CreepBase owner, CreepBase source, float amount)
        {
        }
        public virtual void OnTimedApplyToTarget(CreepBase whoToApplyTo)
        {
        }
        public virtual void OnTimedApplyToTarget(BuildingBase whoToApplyTo)
        {
        }
        public virtual void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
        }
        public virtual void OnEndTurn(CreepBase abilityOwner)
        {
        }
        public virtual void OnOwnerDeath(CreepBase abilityOwner)
        {
        }
        public virtual void OnKill(CreepBase abilityOwner, CreepBase victim)
        {
        }

        public virtual void OnRemoval()
        {
        }
        public virtual void OnReceiveSpell(CreepBase abilityOwner)
        {
        }
        public virtual void OnSpellCast(CreepBase abilityOwner, float worldX, float worldY)
        {
        }

        /// <summary>
        /// With AllColors every gathered creep qualifies; otherwise the creep's EnemyInfo.Color
        /// string must equal the enum name. Passing callOnApply false lets the caller copy settings
        /// into the new abilities before running OnApply on them.
        /// </summary>
        protected List<T> AddAbilityToNearbyCreeps<T>(CreepBase owner, CreepColor colorRestriction, bool callOnApply =true) where T : CreepAbility, new()
        {
            FillWithAllNearbyCreeps(owner);

            // Clearing first makes the returned list hold only the abilities created by this call.
            CreepAbilityFactory<T>.NewAbilities.Clear();

            //loop through the new listr
            for (int i = 0; i < ListToFill.Count; i++)
            {
                CreepBase creep = ListToFill[i];
                // create our new ability and populate it with the useful stuff
                // if not already applied to this creep
                if (!creep.HasAbilityFromOtherCreep(typeof(T)))
                {
                    if (colorRestriction == CreepColor.AllColors || creep.EnemyInfo.Color == colorRestriction.ToString())
                    {
                        AddAbilityOfTypeToCreepBase<T>(creep, owner, callOnApply);
                    }
                }
            }

            return CreepAbilityFactory<T>.NewAbilities;
        }

        /// <summary>
        /// Convenience overload that always runs OnApply on each new ability.
        /// </summary>
        protected List<T> AddAbilityToNearbyCreeps<T>(CreepBase owner, string enemyType) where T : CreepAbility, new()
        {
            return AddAbilityToNearbyCreeps<T>(owner, enemyType, true);
        }
        /// <summary>
        /// A creep qualifies only when its EnemyInfo.Name exactly equals enemyType.
        /// </summary>
        protected List<T> AddAbilityToNearbyCreeps<T>(CreepBase owner, string enemyType, bool callOnApply) where T : CreepAbility, new()
        {
            FillWithAllNearbyCreeps(owner);

            CreepAbilityFactory<T>.NewAbilities.Clear(); 

            //loop through the new listr
            for (int i = 0; i < ListToFill.Count; i++)
            {
                CreepBase creep = ListToFill[i];
                // create our new ability and populate it with the useful stuff
                // if not already applied to this creep
                if (!creep.HasAbilityFromOtherCreep(typeof(T)) && creep.EnemyInfo.Name == enemyType)
                {
                    AddAbilityOfTypeToCreepBase<T>(creep, owner, callOnApply); 
                }
            }
            
            return CreepAbilityFactory<T>.NewAbilities;
        }

        /// <summary>
        /// A creep qualifies when ColorMethods.IsStrongAgainst(owner, creep) holds; OnApply always
        /// runs.
        /// </summary>
        protected List<T> AddAbilityToNearbyCreepsStrongAgainst<T>(CreepBase owner) where T : CreepAbility, new()
        {
            FillWithAllNearbyCreeps(owner);

            CreepAbilityFactory<T>.NewAbilities.Clear();

            //loop through the new listr
            for (int i = 0; i < ListToFill.Count; i++)
            {
                CreepBase creep = ListToFill[i];
                // create our new ability and populate it with the useful stuff
                // if not already applied to this creep

                if (!creep.HasAbilityFromOtherCreep(typeof(T)) &&
                    ColorMethods.IsStrongAgainst(owner, creep))
                {
                    AddAbilityOfTypeToCreepBase<T>(creep, owner);
                }

            }

            return CreepAbilityFactory<T>.NewAbilities;
        }

        private void AddAbilityOfTypeToCreepBase<T>(CreepBase creepBaseToAddTo, CreepBase abilitySource) where T : CreepAbility, new()
        {
            AddAbilityOfTypeToCreepBase<T>(creepBaseToAddTo, abilitySource, true);
        }

        /// <summary>
        /// Fields are set before UpdateBuffDebuffCount and OnApply so both see the final owner,
        /// source and buff state. A source on the same TeamIndex makes the ability a Buff;
        /// otherwise it is a Debuff.
        /// </summary>
        private void AddAbilityOfTypeToCreepBase<T>(CreepBase creepBaseToAddTo, CreepBase abilitySource, bool callOnApply) where T : CreepAbility, new()
        {
            var ability = CreepAbilityFactory<T>.CreateInstance();
            ability.Owner = creepBaseToAddTo;
            ability.MaxRadiusFromSource = this.Radius;
            ability.AbilitySource = abilitySource;
            CreepAbilityFactory<T>.NewAbilities.Add(ability);
            creepBaseToAddTo.CreepAbilitiesPlacedOnThis.Add(ability);

            if (abilitySource.TeamIndex == creepBaseToAddTo.TeamIndex)
            {
                ability.BuffOrDebuff = BuffDebuff.Buff;
            }
            else
            {
                ability.BuffOrDebuff = BuffDebuff.Debuff;
            }



            // Called after BuffOrDebuff is assigned, so the creep's count includes the new
            // ability's classification.
            creepBaseToAddTo.UpdateBuffDebuffCount();

            if (callOnApply)
            {
                ability.OnApply(creepBaseToAddTo);
            }
        }

        /// <summary>
        /// Refills the shared ListToFill with creeps of AllegianceThisModifies within Radius,
        /// dropping the owner when ModifiesSelf is false.
        /// </summary>
        private void FillWithAllNearbyCreeps(CreepBase owner)
        {
            ListToFill.Clear();
            owner.GetAllCreepsWithinRangeOfThis(Radius, ListToFill, AllegianceThisModifies);

            if(!ModifiesSelf && ListToFill.Contains(owner))
            {
                ListToFill.Remove(owner);
            }
        }

        /// <summary>
        /// Unlike the other helpers, this one only sets Owner. It leaves AbilitySource null, so
        /// GetIsFinished never ends these abilities by distance; it also leaves BuffOrDebuff and
        /// MaxRadiusFromSource unset and does not call OnApply.
        /// </summary>
        protected List<T> AddAbilityOfTypeToNearbyCreeps<T>(CreepBase owner, Predicate<CreepBase> predicate) where T : CreepAbility, new()
        {
            ListToFill.Clear();

            owner.GetAllCreepsWithinRangeOfThis(Radius, ListToFill, AllegianceThisModifies);

            if (!ModifiesSelf && ListToFill.Contains(owner))
            {
                ListToFill.Remove(owner);
            }

            CreepAbilityFactory<T>.NewAbilities.Clear();

            //loop through the new listr
            for (int i = 0; i < ListToFill.Count; i++)
            {
                CreepBase creep = ListToFill[i];
                // create our new ability and populate it with the useful stuff
                // if not already applied to this creep
                if (!creep.HasAbilityFromOtherCreep(typeof(T)) && predicate(creep))
                {
                    var ability = CreepAbilityFactory<T>.CreateInstance();
                    ability.Owner = creep;
                    CreepAbilityFactory<T>.NewAbilities.Add(ability);
                    creep.CreepAbilitiesPlacedOnThis.Add(ability);
                }

            }
            return CreepAbilityFactory<T>.NewAbilities;
        }
        #endregion
    }
}
