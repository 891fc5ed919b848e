/*
 * Custom half of a projectile that arcs toward a target creep or, when TargetCreep is null, a
 * target building. Constant downward acceleration is set in CustomInitialize, and every frame
 * CustomActivity re-solves the vertical velocity so the arc lands at the target's height when it
 * reaches the target's X. It then tilts the sprite along that velocity. Once the projectile passes
 * the target's X in its Direction, OnReachDestination applies splash or direct damage, raises
 * ProjectileHitEvent to play a pooled sound at a random pitch, and destroys the projectile.
 */
using System;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using NewBaron.DataTypes;
using NewBaron.DataTypes.EnemyInfoTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Helpers;
using NewBaron.Screens;
using NewBaron.Data;

namespace NewBaron.Entities.GameScreen
{
    public partial class HomingProjectile : PositionedObject, FlatRedBall.Graphics.IDestroyable
    {
        /// <summary>
        /// Used both as YAcceleration and in the landing-velocity formula, so the predicted arc
        /// matches the applied motion.
        /// </summary>
        const float Gravity = -9.8f;
        public CreepBase SourceCreep { get; set; }
        /// <summary>
        /// When null, CustomActivity aims at TargetBuilding instead and reads its fire particles
        /// without a null check.
        /// </summary>
        public CreepBase TargetCreep { get; set; }

        public BuildingBase SourceBuilding { get; set; }
        public BuildingBase TargetBuilding { get; set; }


        private Microsoft.Xna.Framework.Vector2 _startingPoint;
        /// <summary>
        /// Assigning this moves the projectile there; the getter returns the stored point, not the
        /// current position.
        /// </summary>
        public Microsoft.Xna.Framework.Vector2 StartingPoint
        {
            get
            {
                return _startingPoint;
            }
            set
            {
                this.X = value.X;
                this.Y = value.Y;
                _startingPoint = value;
            }
        }

        // Cached instance of NewBaron.Data.SoundEffectPool
        static SoundEffectPool spitInstance;

        float _movingSpeed = 1.0f;
        /// <summary>
        /// Writes XVelocity directly, so the sign sets the travel direction. The arrival test reads
        /// Direction, not this sign.
        /// </summary>
        public float MovingSpeed
        {
            get
            {
                return _movingSpeed;
            }
            set
            {
                this.XVelocity = value;
                _movingSpeed = value;
            }
        }

        public float AttackDamage { get; set; }
        /// <summary>
        /// Above zero, OnReachDestination deals splash damage around the impact point instead of
        /// hitting one target.
        /// </summary>
        public float DamageRadius { get; set; }

        public IGameScreen GameScreen { get; set; }
        /// <summary>
        /// In splash damage, 1 selects PlayerCreeps as the damaged list; any other value selects
        /// EnemyCreeps.
        /// </summary>
        public int TeamIndex { get; set; }

        public Direction Direction { get; set; }

        private void CustomInitialize()
        {
            // Runs from AddToManagers, after AssignCustomVariables has reset position and flags.
            YAcceleration = Gravity;
        }

        private void CustomActivity()
        {
            float destY = 0;

            double time = 0.0;

            if(TargetCreep != null)
            {
                if(SplattersOnGround)
                {
                    // Aims just above the target's base so the projectile lands at ground level;
                    // otherwise it aims at the target's middle height.
                    destY = this.TargetCreep.Y + 0.001f;
                }
                else
                {
                    destY = this.TargetCreep.Y + this.TargetCreep.MiddleY;
                }
                // True once X has gone past the target's X in the travel direction.
                bool projectileShouldBeDestroyed = (this.X > this.TargetCreep.X && (this.Direction == NewBaron.Entities.GameScreen.Direction.Right)) ||
                    (this.X < this.TargetCreep.X && (this.Direction == NewBaron.Entities.GameScreen.Direction.Left));

                // t = deltaX / deltaVx
                time = System.Math.Abs(this.TargetCreep.X - X) / (XVelocity > 0? XVelocity : -XVelocity);
                // OnReachDestination destroys the projectile, but this method still goes on to set
                // YVelocity and rotation.
                if(projectileShouldBeDestroyed)
                {
                    OnReachDestination();
                }
            }
            else
            {
                bool projectileShouldBeDestroyed = (this.X > this.TargetBuilding.BuildingFireParticlesInstance.X && (this.Direction == NewBaron.Entities.GameScreen.Direction.Right)) ||
                    (this.X < this.TargetBuilding.BuildingFireParticlesInstance.X && (this.Direction == NewBaron.Entities.GameScreen.Direction.Left));


                destY = this.TargetBuilding.BuildingFireParticlesInstance.Y;
                // t = deltaX / deltaVx
                time = System.Math.Abs(this.TargetBuilding.BuildingFireParticlesInstance.X - X) / (XVelocity > 0 ? XVelocity : -XVelocity);

                if (projectileShouldBeDestroyed)
                {
                    OnReachDestination();
                }

            }
            // Solves y = Y + vy*t + 0.5*Gravity*t^2 for vy. For example, destY equal to Y and t =
            // 1 gives vy = 4.9, so the projectile rises and falls back to that height after one
            // second. Recomputing each frame corrects for target movement.
            YVelocity = (float)((destY - this.Y + 0.5*-Gravity*System.Math.Pow(time, 2))/time);

            RotationActivity();
        }

        public void OnReachDestination()
        {
            // Sums magic damage from the creep damage calculation and from every ability on the
            // source creep.
            float magicDamage = 0;
            if (this.SourceCreep != null)
            {
                float amount;
                if (this.TargetCreep != null)
                {
                    // Overwrites any AttackDamage set earlier with the source creep's damage
                    // against this target.
                    this.SourceCreep.GetDamageToOtherCreep(this.TargetCreep, out amount, out magicDamage);
                    this.AttackDamage = amount;

                }
                // OnAttack runs only when a building is targeted; otherwise each ability adds
                // zero.
                foreach (CreepAbility ability in SourceCreep.CreepAbilitiesPlacedOnThis)
                {
                    float abilityMagicDamage = 0;
                    if (this.TargetBuilding != null)
                    {
                        ability.OnAttack(SourceCreep, TargetBuilding, this.AttackDamage, ref abilityMagicDamage);
                    }
                    magicDamage += abilityMagicDamage;
                }
                this.SourceCreep.ShowAttackParticle(this.SourceCreep.EnemyInfo.MissileAttackHitEffect, this.X, this.Y, 1.0f);
            }
            else if (this.SourceBuilding != null)
            {
                // A building-sourced shot reads TargetCreep here, placing the particle at the
                // creep's height and slightly in front of it in Z.
                this.SourceBuilding.ShowAttackParticle(this.X, this.TargetCreep.Y, this.TargetCreep.Z - 0.001f);
            }
            PositionedObjectList<CreepBase> DamagingTeam;
            if (DamageRadius > 0)
            {
                DamagingTeam = this.GameScreen.EnemyCreeps;
                if (TeamIndex == 1)
                {
                    DamagingTeam = this.GameScreen.PlayerCreeps;
                }
                // Total damage is the sum, e.g. AttackDamage 10 plus magicDamage 3 deals 13.
                DamageHelper.DoSplashDamage(this.X, this.Y, DamageRadius, TeamIndex, AttackDamage + magicDamage, this.SourceCreep, DamagingTeam, this.GameScreen.BuildingList);
            }
            else if (this.TargetBuilding != null)
            {
                this.TargetBuilding.TakeDamage(AttackDamage + magicDamage, this.SourceCreep);
            }
            else
            {
                // Reached only with no splash radius and no target building, so TargetCreep must
                // be set.
                this.TargetCreep.TakeDamage(AttackDamage + magicDamage, this.SourceCreep);
            }
            if(ProjectileHitEvent != null)
            {
                // Raised before Destroy so handlers still see the source and target references.
                ProjectileHitEvent(this, null);
            }
            Destroy();
        }
        private void RotationActivity()
        {
            // While spinning, rotation comes from the RotationZVelocity set in
            // OnAfterCurrentStateSet.
            if(CurrentState == VariableState.ContinuouslyRotating)
            {
                return;
            }
            if (this.Direction == Direction.Right)
            {
                // Abs keeps the angle between -pi/2 and pi/2, and the sign is flipped for the
                // left-facing sprite. For example, equal X and Y speeds rising to the right give
                // pi/4.
                this.RotationZ = (float)System.Math.Atan2(this.YVelocity, System.Math.Abs(this.XVelocity));
            }
            else
            {
                this.RotationZ = -(float)System.Math.Atan2(this.YVelocity, System.Math.Abs(this.XVelocity));

            }
        }

        private void CustomDestroy()
        {

        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// Runs after the animation chains are assigned, so Direction must already be set to pick
        /// the matching chain.
        /// </summary>
        void OnAfterSpriteObjectAnimationChainsSet(object sender, EventArgs e)
        {
            if (this.Direction == Direction.Right)
            {
                SpriteObject.CurrentChainName = "ProjectileRight";
            }
            else
            {
                SpriteObject.CurrentChainName = "ProjectileLeft";
            }
        }

        void OnAfterCurrentStateSet(object sender, EventArgs e)
        {
            if(CurrentState == VariableState.ContinuouslyRotating)
            {
                // Random start angle in [0, 2π) and spin rate in [1, 5) radians per second.
                this.RotationZ = (float)FlatRedBallServices.Random.NextDouble() * 2 * (float)System.Math.PI;
                this.RotationZVelocity = (float)FlatRedBallServices.Random.NextDouble() * 4 + 1;
            }
        }

        void OnProjectileHitEvent(object sender, EventArgs e)
        {
            if(this.SourceCreep != null)
            {
                EnemyInfo targetEnemyInfo = this.SourceCreep.EnemyInfo;
                double value = FlatRedBallServices.Random.NextDouble();
                // Pitch falls in [0.3, 1.0); a random value of 0.5 gives 0.65.
                double pitch = 0.3f + value * 0.7f;
                // Only the Spit sound type plays anything; other types are silent.
                switch(targetEnemyInfo.AttackSoundEffect)
                {
                    case AttackSoundEffectType.Spit:
                        // Static pool built once from wet_attack, which LoadStaticContent loads,
                        // and shared by every projectile.
                        if(spitInstance == null)
                        {
                            spitInstance = new SoundEffectPool(wet_attack, 4);
                        }

                        if(AudioManager.AreSoundEffectsEnabled)
                        {
                            spitInstance.Play((float)pitch);
                        }
                        break;
                }
            }
            else if(this.SourceBuilding != null)
            {
                BuildingInfo targetBuildingInfo = this.SourceBuilding.BuildingInfo;
                double value = FlatRedBallServices.Random.NextDouble();
                double pitch = 0.3f + value * 0.7f;

                // Building-sourced hits always play the same pooled sound, whatever the building's
                // info.
                if(spitInstance == null)
                {
                    spitInstance = new SoundEffectPool(wet_attack, 4);
                }

                if (AudioManager.AreSoundEffectsEnabled)
                {
                    spitInstance.Play((float)pitch);
                }
            }
        }
    }
}
