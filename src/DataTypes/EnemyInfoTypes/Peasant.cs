/*
 * Per-creep abilities driven by the hooks in CreepAbility. GenerateMoneyOnAttack and EnergyDrain
 * change the player's saved money or energy when their owner attacks, and show a rising HUD icon.
 * Crate pins its owner's X once, at the first turn end. BigMode grows its owner when applied.
 * Weaken lowers maximum health on apply, restores it on removal and reduces attack damage in
 * between. DamageTriggeredAOEHealthBurst heals friends or damages enemies around its owner when a
 * creep hits it. The resource abilities change money or energy by side: a right-facing attacker,
 * or a team-0 attacker, adds; any other attacker subtracts.
 */
using FlatRedBall.Screens;

using System;
using System.Linq;

using NewBaron.Entities.GameScreen;
using static NewBaron.Entities.GameScreen.CreepBase;
using Hud = NewBaron.Entities.GameScreen.Hud;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class GenerateMoneyOnAttack : CreepAbility
    {
        public int Amount;

        public CreepColor TargetColor;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
			// The victim's color string is compared with the enum name; AllColors accepts every
			// victim.
			if(victim.EnemyInfo.Color == TargetColor.ToString() || TargetColor == CreepColor.AllColors)
			{
				// A right-facing attacker earns Amount for the player, and a creep facing the
				// other way takes the same Amount away.
				if(attacker.Direction == Direction.Right)
				{
                
					GlobalData.ProfileManager.PlayerSave.InGameData.Money += Amount;

					attacker.GameScreen.ShowRisingIcon(attacker, Hud.IconWithNumber.VariableState.MoneySubscript); 
				}
				else
				{
					GlobalData.ProfileManager.PlayerSave.InGameData.Money -= Amount;
					attacker.GameScreen.ShowRisingIcon(attacker, Hud.IconWithNumber.VariableState.MoneySubscriptSubtract);
				}
			}
        }

        public override string ToString()
        {
            return string.Format("Award {0} when attacking {1}", Amount, TargetColor);
        }
    }

    public class Crate : CreepAbility
    {
        public float XPosition;

        /// <summary>
        /// Makes the position set happen only once; later turn ends leave the owner's X alone.
        /// </summary>
        bool PositionSet = false;

        public override void OnEndTurn(CreepBase abilityOwner)
        {
            if(!PositionSet)
            {
                abilityOwner.X = XPosition;
                PositionSet = true;
            }
        }
    }


    public class BigMode : CreepAbility
    {
        public override void OnApply(CreepBase abilityOwner)
        {
            abilityOwner.InterpolateToState(Growth.Big, 0.01);
        }
    }


    public class EnergyDrain : CreepAbility
    {
        /// <summary>
        /// With the default of 1, each qualifying attack moves energy by one unit.
        /// </summary>
        public float AmountPerAttack = 1;
        public float AmountPerKill;

        public bool WorksOnUnits = true;
        public bool WorksOnBuildings;

        public CreepColor TargetColor;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseAmount, ref float modification)
        {
            if (!WorksOnUnits) return;

            // Color doesn't match so don't do the ability
            if(TargetColor != CreepColor.AllColors && victim.EnemyInfo.Color != TargetColor.ToString())
            {
                return;
            }

            // For example, with AmountPerAttack 2, a team-0 attack raises energy by 2 and any
            // other team's attack lowers it by 2.
            if (attacker.TeamIndex == 0)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Energy += AmountPerAttack;
                ShowIcon(attacker);
            }
            else
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Energy -= AmountPerAttack;
                ShowIcon(attacker);
            }
        }

        /// <summary>
        /// A team-0 attacker shows the add icon when the amount is positive and the subtract icon
        /// otherwise. Other teams show the subtract icon only for a positive amount and no icon
        /// otherwise.
        /// </summary>
        private void ShowIcon(CreepBase attacker)
        {
            if (attacker.TeamIndex == 0)
            {
                if (AmountPerAttack > 0)
                {
                    attacker.GameScreen.ShowRisingIcon(attacker, Hud.IconWithNumber.VariableState.EnergySubscript);
                }
                else
                {
                    attacker.GameScreen.ShowRisingIcon(attacker, Hud.IconWithNumber.VariableState.EnergySubscriptSubtract);

                }
            }
            else
            {
                if(AmountPerAttack > 0)
                {
                    attacker.GameScreen.ShowRisingIcon(attacker, Hud.IconWithNumber.VariableState.EnergySubscriptSubtract);
                }
            }
        }

        /// <summary>
        /// Unlike the creep overload, this one has no color filter; only WorksOnBuildings gates it.
        /// </summary>
        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseAmount, ref float modification)
        {
            if(!WorksOnBuildings)
            {
                return;
            }

            if (attacker.TeamIndex == 0)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Energy += AmountPerAttack;
                ShowIcon(attacker);
            }
            else
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Energy -= AmountPerAttack;
                ShowIcon(attacker);
            }
        }
    }

    public class Weaken : CreepAbility
    {
        /// <summary>
        /// These record what OnApply took away so that OnRemoval can give exactly that back.
        /// </summary>
        float mHpRemoved;
        float mMaxHpRemoved;

        public float MaxHealthPercentageReduce;
        public float DamageReduce;

        public override void OnApply(CreepBase owner)
        {
            // Example: max 100, reduce 0.3 gives expectedHP 70, the new maximum.
            float expectedHP = (1 - MaxHealthPercentageReduce) * Owner.MaximumHealth;

            float newHp = expectedHP;

            // mHpRemoved is recorded only when current health is above the new maximum, so
            // OnRemoval restores current health by at most what was cut off.
            if (newHp < Owner.CurrentHealth)
            {
                mHpRemoved = Owner.CurrentHealth - newHp;

            }

            // For max 100, current 80 and a reduction of 0.3: the new max is 70, mHpRemoved is 10
            // and mMaxHpRemoved is 30. Removal then returns max to 100 and current health to 80,
            // less any damage taken meanwhile.
            mMaxHpRemoved = Owner.MaximumHealth - newHp;
            Owner.MaximumHealth = newHp;

            // Clamps current health to the new maximum; a creep already below it keeps its current
            // health.
            Owner.CurrentHealth = Math.Min(Owner.CurrentHealth, Owner.MaximumHealth);
        }

        public override void OnRemoval()
        {
            // Adds back the maximum taken in OnApply; current health gets back only mHpRemoved.
            Owner.MaximumHealth = Owner.MaximumHealth + mMaxHpRemoved;
            Owner.CurrentHealth = Owner.CurrentHealth + mHpRemoved;
        }

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
            // Overwrites any earlier value of modification rather than adding to it.
            modification = -DamageReduce;
        }

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            modification = -DamageReduce;
        }

    }

    public class DamageTriggeredAOEHealthBurst : CreepAbility
    {
        /// <summary>
        /// Static buffer shared by every burst instance and cleared at the start of each qualifying
        /// hit.
        /// </summary>
        static FlatRedBall.Math.PositionedObjectList<CreepBase> mList = new FlatRedBall.Math.PositionedObjectList<CreepBase>();

        public float Amount;
        public CreepColor TargetColor;

        public override void OnTakeDamage(CreepBase owner, CreepBase source, float amount)
        {
            // Damage with no source creep triggers nothing.
            if(source != null)
            {
                if(TargetColor == CreepColor.AllColors || TargetColor.ToString() == source.EnemyInfo.Color)
                {
                    mList.Clear();
                    // heal nearby
                    if(Amount > 0)
                    {
                        owner.GetAllCreepsWithinRangeOfThis(Radius, mList, CreepTargetType.Friendly);
                        for(int i = 0; i < mList.Count; i++)
                        {
                            CreepBase creep = mList[i];
                            // The owner is excluded even when it falls inside the friendly search.
                            if(creep != owner)
                            {
                                creep.ReceiveHealing(Amount);
                            }
                        }
                    }
                    // damage nearby
                    else
                    {
                        owner.GetAllCreepsWithinRangeOfThis(Radius, mList, CreepTargetType.Enemy);
                        for (int i = 0; i < mList.Count; i++)
                        {
                            CreepBase creep = mList[i];
                            if (creep != owner)
                            {
                                creep.TakeDamage(-Amount);
                            }
                        }
                    }
                }
            }


            // The base implementation is empty; the call keeps the hook chain intact.
            base.OnTakeDamage(owner, source, amount);
        }
    }
}
