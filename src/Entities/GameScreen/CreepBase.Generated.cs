#if ANDROID || IOS || DESKTOP_GL
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Color = Microsoft.Xna.Framework.Color;
using Cursor = FlatRedBall.Gui.Cursor;
using Effect = Microsoft.Xna.Framework.Graphics.Effect;
using FlatRedBall.Localization;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using Matrix = Microsoft.Xna.Framework.Matrix;
using SoundEffect = Microsoft.Xna.Framework.Audio.SoundEffect;
using System;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

namespace NewBaron.Entities.GameScreen
{
    public partial class CreepBase : FlatRedBall.PositionedObject, NewBaron.Abilities.IAbilityTarget, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IClickable
    {
        #region Enums

        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            EndOfDeathState = 2
        }

        public enum RevivalState
        {
            Uninitialized = 0,
            Unknown = 1,
            Regular = 2,
            Ghost = 3
        }

        public enum Growth
        {
            Uninitialized = 0,
            Unknown = 1,
            RegularSize = 2,
            Big = 3
        }

        #endregion

        #region Fields
        public static float DefaultRadius = -1;

        private static object mLockObject = new object();
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();


        #region Fields For Variables

        FlatRedBall.Math.Geometry.Circle mCircle;

        FlatRedBall.Sprite mMainSprite;

        #endregion

        #region Fields For Contained Objects


        FlatRedBall.Math.Geometry.Circle AttackCircle;

        private NewBaron.Entities.GameScreen.AuraSprite AuraSpriteInstance;

        NewBaron.Entities.GameScreen.CreepHealthAndBuffs mCreepHealthAndBuffsInstance;

        #endregion

        #region Event Fields
        private static NewBaron.Data.SoundEffectPool spitInstance;
        private static NewBaron.Data.SoundEffectPool flameInstance;
        private static NewBaron.Data.SoundEffectPool barkInstance;

        private static NewBaron.Data.SoundEffectPool hammerHitInstance;
        private static NewBaron.Data.SoundEffectPool snapAttackInstance;
        private static NewBaron.Data.SoundEffectPool punchAttackInstance;
        private static NewBaron.Data.SoundEffectPool electricAttackInstance;

        private static NewBaron.Data.SoundEffectPool playerDeathInstance;
        private static NewBaron.Data.SoundEffectPool enemyDeathInstance;

        public static float CrowdPushForce = .7f;
        public static float YTopToBottomRange = 2;
        public static float OffsetFromBuildingOnCreation = -6;

        private static VariableState mLoadingState = VariableState.Uninitialized;

        private System.Collections.Generic.List<NewBaron.Abilities.RuntimeAbility> mCurrentAbilities = new System.Collections.Generic.List<NewBaron.Abilities.RuntimeAbility>();
        private System.Collections.Generic.List<NewBaron.DataTypes.EnemyInfoTypes.CreepAbility> mCreepAbilitiesPlacedOnThis = new System.Collections.Generic.List<NewBaron.DataTypes.EnemyInfoTypes.CreepAbility>();
        protected int mCurrentState;
        private NewBaron.DataTypes.EnemyInfo mEnemyInfo;

        protected int mCurrentRevivalStateState;

        protected int mCurrentGrowthState;

        private float mSizeMultiplier = 1f;
        private float mSunkRatio;

        public int SlowAttackSoundPoolCount = 3;

        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
        protected bool mIsPaused;

        #endregion
        #region Fields
        private static FlatRedBall.Graphics.Animation.AnimationChainList mSlugAnimations;
        private static string mLastContentManagerForSlugAnimations;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mPorcupine1Animations;
        private static string mLastContentManagerForPorcupine1Animations;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mCrocBloc1Animations;
        private static string mLastContentManagerForCrocBloc1Animations;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mBombSnakeAnims;
        private static string mLastContentManagerForBombSnakeAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mMoaiGuyAnims;
        private static string mLastContentManagerForMoaiGuyAnims;
        #endregion
        #region Fields
        private static FlatRedBall.Graphics.Animation.AnimationChainList mBearAnims;
        private static string mLastContentManagerForBearAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mClawstrichAnims;
        private static string mLastContentManagerForClawstrichAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mFurBallAnims;
        private static string mLastContentManagerForFurBallAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mRoBucketAnims;
        private static string mLastContentManagerForRoBucketAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mEggAnims;
        private static string mLastContentManagerForEggAnims;
        #endregion
        #region Fields
        private static FlatRedBall.Graphics.Animation.AnimationChainList mCrateAnims;
        private static string mLastContentManagerForCrateAnims;
        #endregion
        protected static FlatRedBall.Graphics.Animation.AnimationChainList ShovelAnims; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList BiteAttackEffect; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList SpitAttackEffect; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList FireballAttackEffect; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList NeedleAttackEffect; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList PunchAttackEffect; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList ShockAttackEffect; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList SlashAttackEffect; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList AuraAnimation; 
        protected static Microsoft.Xna.Framework.Audio.SoundEffect hammer_hit_1; 
        protected static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList MailboxAnims; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList BigBearAnims; 
        #region Fields
        private static FlatRedBall.Graphics.Animation.AnimationChainList mBaronAnims;
        private static string mLastContentManagerForBaronAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mNorabAnims;
        private static string mLastContentManagerForNorabAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mNoraAnims;
        private static string mLastContentManagerForNoraAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mSmartleeAnims;
        private static string mLastContentManagerForSmartleeAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mRoboBaronAnims;
        private static string mLastContentManagerForRoboBaronAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mElecornAnims;
        private static string mLastContentManagerForElecornAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mCrateMonsterAnims;
        private static string mLastContentManagerForCrateMonsterAnims;
        #endregion
        protected static Microsoft.Xna.Framework.Audio.SoundEffect enemy_die; 
        protected static Microsoft.Xna.Framework.Audio.SoundEffect player_die; 
        protected static Microsoft.Xna.Framework.Audio.SoundEffect electric_attack; 
        protected static Microsoft.Xna.Framework.Audio.SoundEffect flame_attack; 
        protected static Microsoft.Xna.Framework.Audio.SoundEffect punch_attack; 
        protected static Microsoft.Xna.Framework.Audio.SoundEffect snap_attack; 
        protected static Microsoft.Xna.Framework.Audio.SoundEffect wet_attack; 
        #region Fields
        private static FlatRedBall.Graphics.Animation.AnimationChainList mRobofoxAnims;
        private static string mLastContentManagerForRobofoxAnims;
        #endregion
        protected static FlatRedBall.Graphics.Animation.AnimationChainList LaserAttackEffect; 
        #region Fields
        private static FlatRedBall.Graphics.Animation.AnimationChainList mCorgiAnims;
        private static string mLastContentManagerForCorgiAnims;
        private static FlatRedBall.Graphics.Animation.AnimationChainList mSpanielAnims;
        private static string mLastContentManagerForSpanielAnims;
        #endregion
        protected static Microsoft.Xna.Framework.Audio.SoundEffect bark; 
        protected static FlatRedBall.Graphics.Animation.AnimationChainList PostmanAnims; 
        protected float AttackCooldown { get; set; }
        protected double mLastAttackTime = double.NegativeInfinity;

        public bool HasBeenRevived
        {
            get
            {
                return mHasBeenRevived;
            }
            set
            {
                mHasBeenRevived = value;
            }
        }
        private bool mHasBeenRevived;

        public System.Collections.Generic.List<NewBaron.Abilities.RuntimeAbility> AbilitiesPlacedOnThis
        {
            get
            {
                return mCurrentAbilities;
            }
        }

        public System.Collections.Generic.List<NewBaron.DataTypes.EnemyInfoTypes.CreepAbility> CreepAbilitiesPlacedOnThis
        {
            get
            {
                return mCreepAbilitiesPlacedOnThis;
            }
        }

        bool mIsBeingLaunched;

        private float mYBeforeLaunch;

        private double mTimeDeathAnimationEnded;

        private readonly NewBaron.Actions.ActionManager _actionManager = new NewBaron.Actions.ActionManager();
        public double TimeAfterDeathToDisappear = 2;

        private float mCurrentHealth;

        float mMaximumHealth;

        public bool IsBeingLaunched
        {
            get { return mIsBeingLaunched; }
            set { mIsBeingLaunched = value; }
        }

        void AbilityInitialize()
        {
            foreach (NewBaron.DataTypes.EnemyInfoTypes.CreepAbility ability in EnemyInfo.Abilities)
            {
                AddAbilityToThis(ability);
            }
            foreach (NewBaron.DataTypes.EnemyInfoTypes.CreepAbility creepAbility in mCreepAbilitiesPlacedOnThis)
            {
                if (creepAbility is NewBaron.DataTypes.EnemyInfoTypes.IAuraAbility && AuraSpriteInstance == null)
                {
                    AuraSpriteInstance = new AuraSprite(ContentManagerName);
                    AuraSpriteInstance.AttachTo(this, false);
                    AuraSpriteInstance.RelativeZ = -.01f;
                    if (Direction == Direction.Right)
                    {
                        AuraSpriteInstance.CurrentState = AuraSprite.VariableState.Green;
                    }
                    else
                    {
                        AuraSpriteInstance.CurrentState = AuraSprite.VariableState.Red;
                    }
                }
            }
        }

        public void AddRuntimeAbility(NewBaron.Abilities.RuntimeAbility runtimeAbility)
        {
            mCurrentAbilities.Add(runtimeAbility);
            runtimeAbility.InitialApplication(this);
        }

        public void Launch(float distanceToLaunch)
        {
            #region Verify that this is part of the player's team
            if (TeamIndex != 0)
            {
                throw new NotImplementedException("Only creeps on the player's team can be launched");
            }
            #endregion

            mYBeforeLaunch = Y;
            if (mYBeforeLaunch > YTopToBottomRange / 2)
            {
                mYBeforeLaunch = 0;
            }


            XVelocity = NewBaron.Entities.GameScreen.Catapult.LaunchVelocity;
            float time = distanceToLaunch / XVelocity;
            YAcceleration = -10;
            IsBeingLaunched = true;

            YVelocity = -YAcceleration * time / 2;
        }

        public void CorgiLaunch(float distanceToLaunch)
        {
            if (TeamIndex == 0)
            {
                Launch(distanceToLaunch);
            }
        }

        void AbilityActivity()
        {
            RemoveFinishedAbilities();

            LaunchActivity();
        }

        private void LaunchActivity()
        {
            if (IsBeingLaunched)
            {
                if (YVelocity < 0 && Y < mYBeforeLaunch)
                {
                    IsBeingLaunched = false;
                    this.Y = mYBeforeLaunch;
                    YVelocity = 0;
                    YAcceleration = 0;
                }

                FlatRedBall.Math.PositionedObjectList<BuildingBase> enemyBase;
					FlatRedBall.Math.PositionedObjectList<CreepBase> enemyCreeps;

                if (Direction == NewBaron.Entities.GameScreen.Direction.Right)
                {
                    enemyBase = GameScreen.EnemyBuildings;
                    enemyCreeps = GameScreen.EnemyCreeps;
                }
                else
                {
                    enemyBase = GameScreen.PlayerBuildings;
                    enemyCreeps = GameScreen.PlayerCreeps;
                }

                for (int i = 0; i < enemyBase.Count && EnemyInfo.IsNpc == false; i++)
                {
                    float SpriteLeftX = enemyBase[i].Rectangle.Position.X - enemyBase[i].Rectangle.Width / 2;
                    float SpriteRightX = enemyBase[i].Rectangle.Position.X + enemyBase[i].Rectangle.Width / 2;
                    if (Position.X > SpriteLeftX && Direction == NewBaron.Entities.GameScreen.Direction.Right)
                    {
                        XVelocity = 0;
                        X = SpriteLeftX;
                    }
                    else if (Position.X < SpriteRightX && Direction == NewBaron.Entities.GameScreen.Direction.Left)
                    {
                        XVelocity = 0;
                        X = SpriteRightX;
                    }
                }

                //Stop if you have collided with MailBox
                for (int i = 0; i < enemyCreeps.Count; i++)
                {
                    if (enemyCreeps[i].EnemyInfo.Name == "MailBox")
                    {
                        if (Position.X > enemyCreeps[i].Position.X && Direction == NewBaron.Entities.GameScreen.Direction.Right ||
                            Position.X < enemyCreeps[i].Position.X && Direction == NewBaron.Entities.GameScreen.Direction.Left)
                        {
                            XVelocity = 0;
                            X = enemyCreeps[i].X;
                        }
                    }
                }

            }
        }

        private void RemoveFinishedAbilities()
        {
            bool needsToRecalculatebuffCount = false;
            for (int i = mCreepAbilitiesPlacedOnThis.Count - 1; i > -1; i--)
            {
                var ability = mCreepAbilitiesPlacedOnThis[i];

                ability.OnTimedApplyToTarget(this);
                ability.OnTimedApplyToOwner(this);

                var differenceInTime = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(ability.TimeCreated);
                if (ability.GetIsFinished(differenceInTime))
                {
                    mCreepAbilitiesPlacedOnThis[i].OnRemoval();
                    mCreepAbilitiesPlacedOnThis.RemoveAt(i);
                    needsToRecalculatebuffCount |= ability.BuffOrDebuff != NewBaron.DataTypes.EnemyInfoTypes.BuffDebuff.Neither;
                }
            }

            for (int i = mCurrentAbilities.Count - 1; i > -1; i--)
            {
                var ability = mCurrentAbilities[i];

                if (ability.IsFinished)
                {
                    mCurrentAbilities.RemoveAt(i);
                }
            }

            if (needsToRecalculatebuffCount)
            {
                UpdateBuffDebuffCount();
            }
        }

        private void DestroyAllAbilities()
        {
            for (int i = mCurrentAbilities.Count - 1; i > -1; i--)
            {
                var ability = mCurrentAbilities[i];

                ability.Destroy();
                mCurrentAbilities.RemoveAt(i);
            }
        }

        public void GetAllCreepsWithinRangeOfThis(float radius, FlatRedBall.Math.PositionedObjectList<CreepBase> listToFill, NewBaron.DataTypes.EnemyInfoTypes.CreepTargetType targetType)
        {
            listToFill.Clear();
            if (this.GameScreen != null)
            {
                NewBaron.Screens.IGameScreenExtensionMethods.FillWithCreepsInRangeOfCreep(GameScreen, this, radius, listToFill, targetType);
            }
        }

        public void AddAbilityToThis(NewBaron.DataTypes.EnemyInfoTypes.CreepAbility creepAbility)
        {
            mCreepAbilitiesPlacedOnThis.Add(creepAbility);
            creepAbility.OnApply(this);
        }

        public void PassDamageTakenToAbilities(float amount, CreepBase source)
        {
            foreach (var abilityRef in CreepAbilitiesPlacedOnThis)
            {
                abilityRef.OnTakeDamage(this, source, amount);
            }
        }

        public void OnReceiveSpell()
        {
            // Backwards by index, as an ability may add another to the list (DamageModOnReceiveSpell).
            for (int i = CreepAbilitiesPlacedOnThis.Count - 1; i > -1; i--)
            {
                CreepAbilitiesPlacedOnThis[i].OnReceiveSpell(this);
            }
        }

        public bool HasAbilityFromOtherCreep(Type abilityType)
        {
            foreach (var ability in CreepAbilitiesPlacedOnThis)
            {
                if (ability.GetType() == abilityType && ability.BuffOrDebuff != NewBaron.DataTypes.EnemyInfoTypes.BuffDebuff.Neither)
                {
                    return true;
                }
            }
            return false;
        }

        public void UpdateBuffDebuffCount()
        {
            int numBuffs = 0;
            int numDebuffs = 0;
            foreach (var ability in CreepAbilitiesPlacedOnThis)
            {
                if (ability.BuffOrDebuff == NewBaron.DataTypes.EnemyInfoTypes.BuffDebuff.Buff)
                {
                    numBuffs++;
                }
                else if (ability.BuffOrDebuff == NewBaron.DataTypes.EnemyInfoTypes.BuffDebuff.Debuff)
                {
                    numDebuffs++;
                }
            }

            if (CreepHealthAndBuffsInstance.NumberOfBuffs != numBuffs)
            {
                CreepHealthAndBuffsInstance.NumberOfBuffs = numBuffs;
            }
            if (CreepHealthAndBuffsInstance.NumberOfDebuffs != numDebuffs)
            {
                CreepHealthAndBuffsInstance.NumberOfDebuffs = numDebuffs;
            }
        }

        internal bool HasAbilityById(string ID)
        {
            foreach (var ability in CreepAbilitiesPlacedOnThis)
            {
                if (ability.ID == ID)
                {
                    return true;
                }
            }
            return false;
        }

        internal NewBaron.DataTypes.EnemyInfoTypes.CreepAbility GetAbilityById(string ID)
        {
            foreach (var ability in CreepAbilitiesPlacedOnThis)
            {
                if (ability.ID == ID)
                {
                    return ability;
                }
            }
            return null;
        }

        private AnimationState mAnimationStateButUseTheProperty;
        public AnimationState AnimationState
        {
            get { return mAnimationStateButUseTheProperty; }
            set
            {
                mAnimationStateButUseTheProperty = value;

                mIsAttacking = mAnimationStateButUseTheProperty == AnimationState.Attack;

                UpdateAnimationChain();
            }
        }

        public float DamageTimeIntoAnimation { get; private set; }

        public float TotalAttackAnimationTime
        {
            get
            {
                if (MainSprite.AnimationChains == null || MainSprite.AnimationChains.Count == 0)
                {
                    return 0;
                }
                else
                {
                    var animationChain = MainSprite.AnimationChains["AttackRight"];
                    return animationChain.TotalLength;
                }
            }
        }

        public DeathBehavior DeathBehavior { get; set; }

        public bool AnimationChainContainsAnimation(string animationName) 
        {
            var chains = GetAnimationChainFor(EnemyInfo);

            bool containsAnimationName = false;

            foreach (FlatRedBall.Graphics.Animation.AnimationChain chain in chains)
            {
                if (chain.Name.Contains(animationName))
                {
                    containsAnimationName = true;
                    break;
                }
            }

            return containsAnimationName;
 
        }

        #region AnimationChain Retrieval


        public static FlatRedBall.Graphics.Animation.AnimationChainList GetAnimationChainFor(NewBaron.DataTypes.EnemyInfo enemyInfo)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            string rawAnimationChainName = enemyInfo.AnimationChainFile;

            return GetColorModifiedAnimationChain(enemyInfo, ref rawAnimationChainName, false);
        }


        private static FlatRedBall.Graphics.Animation.AnimationChainList GetColorModifiedAnimationChain(NewBaron.DataTypes.EnemyInfo enemyInfo, ref string animationChainName, bool isGettingAttackParticle)
        {
            FlatRedBall.Graphics.Animation.AnimationChainList animationChainList = null;
            if (enemyInfo.Color == "Blue" || enemyInfo.IgnoreColorOffsets ||
                (enemyInfo.IgnoreParticleColorOffsets && isGettingAttackParticle))
            {
                animationChainList = (FlatRedBall.Graphics.Animation.AnimationChainList)GetFile(FlatRedBall.IO.FileManager.RemovePath(FlatRedBall.IO.FileManager.RemoveExtension(animationChainName)));
            }
            else
            {
                string rawName = animationChainName;
                animationChainName = animationChainName + enemyInfo.Color;

                if (FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(animationChainName, ContentManagerName))
                {
                    animationChainList = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(animationChainName, ContentManagerName);
                }
                else
                {
                    animationChainList = new FlatRedBall.Graphics.Animation.AnimationChainList();
                    string baseName = FlatRedBall.IO.FileManager.RemovePath(FlatRedBall.IO.FileManager.RemoveExtension(rawName));
                    var file = (FlatRedBall.Graphics.Animation.AnimationChainList)GetFile(baseName);

                    float animationOffset = GetAnimationOffsetFor(enemyInfo);
                    float animationOffsetForLightning = GetHorizontalOffsetForLightning(enemyInfo);

                    foreach (var chain in file)
                    {
                        var copiedChain = chain.Clone();

                        animationChainList.Add(copiedChain);

                        bool modifyVertical = chain.Name != "MeleeProjectileLeft" && chain.Name != "MeleeProjectileRight";
                        bool modifyHorizontal = !modifyVertical;


                        if (modifyVertical)
                        {
                            foreach (var animationFrame in copiedChain)
                            {
                                animationFrame.TopCoordinate = animationFrame.TopCoordinate + animationOffset;
                                animationFrame.BottomCoordinate = animationFrame.BottomCoordinate + animationOffset;
                            }
                        }
                        else if (modifyHorizontal)
                        {
                            foreach (var animationFrame in copiedChain)
                            {
                                animationFrame.LeftCoordinate = animationFrame.LeftCoordinate + animationOffsetForLightning;
                                animationFrame.RightCoordinate = animationFrame.RightCoordinate + animationOffsetForLightning;
                            }
                        }
                    }

                    FlatRedBall.FlatRedBallServices.AddDisposable(animationChainName, animationChainList, ContentManagerName);
                }

            }
            return animationChainList;
        }

        private static float GetAnimationOffsetFor(NewBaron.DataTypes.EnemyInfo info)
        {
            int rowSize = 365;
            switch (info.Color)
            {
                case "White":
                    return (rowSize / 2048f);
                case "Green":
                    return (2 * rowSize / 2048f);
                case "Red":
                    return (3 * rowSize / 2048f);
                case "Black":
                    return (4 * rowSize / 2048f);
            }
            return 0;

        }

        private static float GetHorizontalOffsetForLightning(NewBaron.DataTypes.EnemyInfo info)
        {
            int columnSize = 0;
            switch (info.Color)
            {
                case "White":
                    columnSize = 1;
                    break;
                case "Green":
                    columnSize = 2;
                    break;
                case "Red":
                    columnSize = 3;
                    break;
                case "Black":
                    columnSize = 4;
                    break;
            }
            return (330 * columnSize / 2048f);
        }

        #endregion

        void AssignAnimationChain()
        {
            MainSprite.AnimationChains = GetAnimationChainFor(EnemyInfo);
            AnimationState = AnimationState.Walk;
            GetDamageTimeIntoAnimation();

            MainSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Modulate;
            MainSprite.Animate = true;

            UpdateAnimationChain();
        }

        void GetDamageTimeIntoAnimation()
        {
            int frame = EnemyInfo.DamageFrame;

            DamageTimeIntoAnimation = 0;
            var chain = MainSprite.AnimationChains["AttackRight"];
            if (chain != null)
            {
                if (frame >= chain.Count)
                {
                    throw new Exception("The damage frame for " + EnemyInfo.Name + " is set to " + frame + " but there are only " +
                        chain.Count + " frames.");
                }
                for (int i = 0; i < frame; i++)
                {
                    DamageTimeIntoAnimation += chain[i].FrameLength;
                }
            }
        }

        void VerifyAnimationHasValidNames()
        {
            var chainRight = MainSprite.AnimationChains["AttackRight"];
            var chainLeft = MainSprite.AnimationChains["AttackLeft"];

            if (chainRight != null)
            {
                int frame = EnemyInfo.DamageFrame;

                if (EnemyInfo.AttackType == NewBaron.DataTypes.AttackType.Melee)
                {
                    if (frame >= chainRight.Count)
                    {
                        throw new Exception("The attack right animation for the creep type " + this.CreepType + " doesn't have enough frames for the DamageFrame property for this creep.");
                    }
                    if (frame >= chainLeft.Count)
                    {
                        throw new Exception("The attack left animation for the creep type " + this.CreepType + " doesn't have enough frames for the DamageFrame property for this creep.");
                    }
                }
            }
        }

        void AnimationChainActivity()
        {
            if (this.AnimationState == AnimationState.Attack &&
                MainSprite.JustCycled)
            {
                MainSprite.Animate = false;
            }

            if (this.AnimationState == AnimationState.Die)
            {
                if (MainSprite.JustCycled)
                {
                    MainSprite.CurrentFrameIndex = MainSprite.CurrentChain.Count - 1;
                    MainSprite.Animate = false;

                    mTimeDeathAnimationEnded = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;

                    if (!SkipDeathAnimation)
                    {
                        InterpolateToState(VariableState.EndOfDeathState, TimeAfterDeathToDisappear);
                        this.Call(Destroy).After(TimeAfterDeathToDisappear);
                    }
                }
            }

            if (MainSprite.JustCycled || MainSprite.JustChangedFrame)
            {
                AdjustOffsetsAccordingToMultiplier();
            }

        }

        private void UpdateAnimationChain()
        {
            MainSprite.Animate = true;

            if (MainSprite.AnimationChains != null &&
                MainSprite.AnimationChains.Count != 0)
            {
                if (this.Direction == NewBaron.Entities.GameScreen.Direction.Left)
                {
                    switch (this.AnimationState)
                    {
                        case AnimationState.Walk:
                            MainSprite.Animate = true;
                            MainSprite.CurrentChainName = "WalkLeft";
                            break;
                        case AnimationState.Attack:
                            MainSprite.Animate = true;
                            if (EnemyInfo.AttackType == NewBaron.DataTypes.AttackType.Melee)
                            {
                                MainSprite.CurrentChainName = "AttackLeft";
                            }
                            else
                            {
                                MainSprite.CurrentChainName = "RangedAttackLeft";
                            }
                            MainSprite.TimeIntoAnimation = 0;

                            break;
                        case AnimationState.Die:
                            MainSprite.Animate = true;
                            HandleDieAnimationState("DieLeft");
                            break;
                        case AnimationState.Idle:
                            MainSprite.Animate = true;
                            MainSprite.CurrentChainName = "WalkLeft";
                            MainSprite.Animate = false;
                            break;
                        case AnimationState.Run:
                            MainSprite.Animate = true;
                            MainSprite.CurrentChainName = "RunLeft";
                            break;
                    }
                }
                else
                {
                    switch (this.AnimationState)
                    {
                        case AnimationState.Walk:
                            MainSprite.CurrentChainName = "WalkRight";
                            break;
                        case AnimationState.Attack:
                            if (EnemyInfo.AttackType == NewBaron.DataTypes.AttackType.Melee)
                            {
                                MainSprite.CurrentChainName = "AttackRight";
                            }
                            else
                            {
                                MainSprite.CurrentChainName = "RangedAttackRight";
                            }
                            MainSprite.TimeIntoAnimation = 0;
                            break;
                        case AnimationState.Die:
                            HandleDieAnimationState("DieRight");
                            break;
                        case AnimationState.Idle:
                            MainSprite.Animate = true;
                            MainSprite.CurrentChainName = "WalkRight";
                            MainSprite.Animate = false;
                            break;
                        case AnimationState.Run:
                            MainSprite.Animate = true;
                            MainSprite.CurrentChainName = "RunRight";
                            break;
                    }
                }

                AdjustOffsetsAccordingToMultiplier();
            }
        }

        void HandleDieAnimationState(string deathAnimation)
        {
            if (DeathBehavior == DeathBehavior.Die)
            {
                MainSprite.CurrentChainName = deathAnimation;
                MainSprite.TimeIntoAnimation = 0;
            }
            else
            {
                this.Destroy();
            }
        }

        public double TimeCreated
        {
            get;
            set;
        }

        public static string ContentFolderRelativeToExe
        {
            get
            {
                return "Content/Entities/GameScreen/CreepBase/";
            }
        }

        public float CurrentHealth
        {
            get
            {
                float sizeIncrease = 1 + (SizeMultiplier - 1) * (SerumEntity.HealthMultiplier - 1);
                return ((EnemyInfo.IgnoreGrowthSerumHealthScaling == false) ? mCurrentHealth * sizeIncrease : mCurrentHealth);
            }
            set
            {
                if (EnemyInfo.IgnoreGrowthSerumHealthScaling == false)
                {
                    float sizeIncrease = 1 + (SizeMultiplier - 1) * (SerumEntity.HealthMultiplier - 1);
                    value /= sizeIncrease;
                }
                mCurrentHealth = System.Math.Min(mMaximumHealth, value);
                CreepHealthAndBuffsInstance.CurrentHealth = CurrentHealth;
                SetCustomBossHealthBar();
            }
        }

        Direction mDirectionButUseTheProperty;
        public Direction Direction
        {
            get { return mDirectionButUseTheProperty; }
            set
            {
                mDirectionButUseTheProperty = value;

                UpdateAnimationChain();
            }
        }

        public float AttackRange
        {
            get
            {
                // if attack range is 0 we
                // need to change it to the radius
                if (mAttackRange == 0)
                {
                    return Radius;
                }
                else
                {
                    return mAttackRange;
                }
            }
            set
            {
                mAttackRange = value;
            }
        }

        float mAttackRange;
        public float MiddleY
        {
            get
            {
                return MainSprite.Position.Y;
            }
        }

        public NewBaron.Screens.IGameScreen GameScreen
        {
            get;
            set;
        }
        public FlatRedBall.Math.PositionedObjectList<CreepBase> AttackersThisFrame
        {
            get;
            set;
        }

        public int TeamIndex { get; set; }

        public bool PlaySoundEffectOnDeath { get; set; }

        public NewBaron.Actions.ActionManager ActionManager
        {
            get { return _actionManager; }
        }

        protected float ProjectileMovingSpeed
        {
            get;
            set;
        }

        protected NewBaron.DataTypes.AttackType AttackType
        {
            get;
            set;
        }

        public string CreepType
        {
            get
            {
                return EnemyInfo.Name;
            }
        }

        protected float DamageRadius
        {
            get;
            set;
        }


        bool mIsAttacking;

        public bool IsAttacking
        {
            get { return mIsAttacking; }
        }

        public double MoneyEarnedThisFrame 
        { 
            get; 
            set; 
        }
        public double EnergyEarnedThisFrame 
        { 
            get; 
            set; 
        }
        public float HealthEarnedThisFrame 
        { 
            get; 
            set; 
        }

        public bool IsDead { get; protected set; }
        public CreepBase TargetCreepThisFrame { get; set; }
        public float WalkSpeed
        {
            get
            {
                float toReturn = mWalkSpeed;
                float sizeIncrease = 1 + (SizeMultiplier - 1) * (SerumEntity.SpeedMultiplier - 1);

                toReturn *= sizeIncrease;

                foreach (var effect in CreepAbilitiesPlacedOnThis)
                {
                    toReturn += effect.GetSpeedModification(this);
                }

                return toReturn;
            }
            set { mWalkSpeed = value; }
        }

        float mWalkSpeed;

        public float MaximumHealth
        {
            get
            {
                float sizeIncrease = 1 + (SizeMultiplier - 1) * (SerumEntity.HealthMultiplier - 1);
                return mMaximumHealth * sizeIncrease;
            }
            set
            {
                mMaximumHealth = value;
                CreepHealthAndBuffsInstance.MaxHealth = mMaximumHealth;
            }
        }

        public float AttackDamage { get; set; }

        public event EventHandler GiantNoraPostEnemyInfoSet;

        public void AdjustStatsFromBuildingLevel(int level)
        {
            WalkSpeed = EnemyInfo.BaseWalkSpeed * (1 + level * BuildingBase.SpeedIncreasePerLevel);
            AttackDamage = EnemyInfo.BaseAttackDamage * (1 + level * BuildingBase.DamageIncreasePerLevel);
            MaximumHealth = EnemyInfo.BaseMaxHP * (1 + level * BuildingBase.HpIncreasePerLevel);
            CurrentHealth = MaximumHealth;
        }

        public void GetDamageToOtherCreep(CreepBase otherCreep, out float baseAttackDamage, out float accumulatedModification)
        {
            baseAttackDamage = AttackDamage;
            float sizeIncrease = 1 + (SizeMultiplier - 1) * (SerumEntity.DamageMultiplier - 1);
            baseAttackDamage *= sizeIncrease;

            accumulatedModification = 0;
            float outDamageModification = 0;
            foreach (var ability in mCreepAbilitiesPlacedOnThis)
            {
                outDamageModification = 0;
                ability.OnAttack(this, otherCreep, baseAttackDamage, ref outDamageModification);
                accumulatedModification += outDamageModification;
            }
        }

        void CustomInitialize()
        {
            this.PlaySoundEffectOnDeath = true;

            TrySetDefaultRadius();

            AttackersThisFrame = new FlatRedBall.Math.PositionedObjectList<CreepBase>();
            this.TimeCreated = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
        }

        private void TrySetDefaultRadius()
        {
            if (DefaultRadius < 0)
            {
                DefaultRadius = Circle.Radius;
            }
        }

        void CustomActivity()
        {
            System.Collections.Generic.List<FlatRedBall.PositionedObject> children = new System.Collections.Generic.List<FlatRedBall.PositionedObject>();

            foreach (var child in Children)
            {
                if (child is FlatRedBall.Sprite)
                {
                    if (FlatRedBall.SpriteManager.AutomaticallyUpdatedSprites.Contains(child as FlatRedBall.Sprite))
                    {
                        children.Add(child);
                    }
                }
            }

            foreach (var child in CreepHealthAndBuffsInstance.Children)
            {
                if (child is FlatRedBall.Sprite)
                {
                    if (FlatRedBall.SpriteManager.AutomaticallyUpdatedSprites.Contains(child as FlatRedBall.Sprite))
                    {
                        children.Add(child);
                    }
                }
            }

            AnimationChainActivity();

            if (IsDead == false)
            {
                if (IsBeingLaunched == false)
                {
                    if (GameScreen != null)
                    {
                        ActionManager.ExecuteAction();

                    }
                }
                AbilityActivity();
            }
        }

        void CustomDestroy()
        {
            DestroyAllAbilities();
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }

        public bool CanAttack()
        {
            double secondsSinceLastAttack =
                FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mLastAttackTime);

            return secondsSinceLastAttack > AttackCooldown;
        }

        public void DieIfHealthIs0()
        {
            if (mCurrentHealth <= 0)
            {
                this.Die(true);
            }
        }

        public void SetStats(NewBaron.DataTypes.EnemyInfo enemyInfo)
        {

            this.EnemyInfo = GlobalContent.EnemyInfo[enemyInfo.Name];

            ActionManager.DecisionTree.ClearDecisions();

            if (GlobalData.LevelDataManager.PerformEnemyAi)
            {
                for (int i = 0; i < enemyInfo.Behavior.Count; i++)
                {
                    ActionManager.DecisionTree.AddDecision(NewBaron.Factories.BehaviorFactory.Createnew(enemyInfo.Behavior[i], this));
                }
            }

            InitializeEvent(null, null);
        }

        public void PerformInitialYAdjustment()
        {
            float tempY;

            if (EnemyInfo.ForceToTopOfYRange)
            {
                tempY = YTopToBottomRange / 2;
                tempY += .5f / 16f;
            }
            else if (EnemyInfo.ForceToMiddleOfYRange)
            {
                tempY = 0;
                tempY += .5f / 16f;
            }
            else
            {
                tempY = (float)(YTopToBottomRange / 2 - FlatRedBall.FlatRedBallServices.Random.NextDouble() * YTopToBottomRange);
                tempY = FlatRedBall.Math.MathFunctions.RoundFloat(tempY, .5f / 4);
                tempY += .5f / 16f;
            }

            this.Y = tempY;

            SetZAccordingToY();
        }

        public void SetZAccordingToY()
        {
            float toMove = .001f;
            this.Z = 0.1f + toMove * YTopToBottomRange / 2;
            this.Z += -Y * toMove;
        }

        public virtual void TakeDamage(float damage, CreepBase source)
        {
            CurrentHealth -= damage;
            PassDamageTakenToAbilities(damage, source);
        }

        public void ReceiveHealing(float healing)
        {
            CurrentHealth += healing;

        }

        public void BeginAttack()
        {
            AnimationState = AnimationState.Attack;
        }

        public void PerformAttackOn(CreepBase otherCreep)
        {
            //if the enemy's TeamIndex is equal to this TeamIndex, then don't attack

            if (otherCreep.TeamIndex != TeamIndex)
            {
                mLastAttackTime = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                otherCreep.AttackersThisFrame.Add(this);

                if (EnemyInfo.BaseAttackDamage != 0)
                {
                    switch (AttackType)
                    {
                        case DataTypes.AttackType.Melee:
                            PerformMeleeAttackOn(otherCreep);
                            break;

                        case DataTypes.AttackType.Missile:
                            PerformMissileAttackOn(otherCreep);
                            break;

                        default:
                            throw new Exception("Not implemented attack type.");
                    }
                }
            }
        }

        private void PerformMissileAttackOn(CreepBase otherCreep)
        {
            if (ShootProjectileEvent != null)
            {
                ShootProjectileEvent(this, new AttackEventArgs { Target = otherCreep });
            }

            HomingProjectile homingProjectile =
                CreateProjectile(otherCreep);
            homingProjectile.AttackDamage = AttackDamage;
            homingProjectile.TargetCreep = otherCreep;
            homingProjectile.TargetBuilding = null;
        }

        public PoisonCloud CreatePosionCloud()
        {
            PoisonCloud toReturn = new PoisonCloud(ContentManagerName);
            toReturn.Position = Position;
            GameScreen.PoisonCloudList.Add(toReturn);

            return toReturn;
        }

        private HomingProjectile CreateProjectile(FlatRedBall.PositionedObject target)
        {
            HomingProjectile homingProjectile = new HomingProjectile(ContentManagerName);
            
            float speedDirectional = target.X - base.X > 0 ? ProjectileMovingSpeed : -ProjectileMovingSpeed;
            float speedMultiplier = .6f + .8f * (float)FlatRedBall.FlatRedBallServices.Random.NextDouble();
            speedDirectional *= speedMultiplier;
            homingProjectile.DamageRadius = DamageRadius;
            homingProjectile.GameScreen = GameScreen;
            homingProjectile.SourceCreep = this;
            homingProjectile.TeamIndex = TeamIndex;
            homingProjectile.Name = EnemyInfo.Name + " Projectile";
            Microsoft.Xna.Framework.Vector3 offset = new Microsoft.Xna.Framework.Vector3(EnemyInfo.ProjectileOffset, this.Z + .001f);
            offset *= 2 * this.MainSprite.PixelSize;
            if (Direction == NewBaron.Entities.GameScreen.Direction.Left)
            {
                offset.X = offset.X * -1;
            }

            homingProjectile.Position = this.Position + offset;

            homingProjectile.StartingPoint = new Microsoft.Xna.Framework.Vector2(
                homingProjectile.X,
                homingProjectile.Y);
            homingProjectile.MovingSpeed = speedDirectional;
            homingProjectile.Direction = this.Direction;
            homingProjectile.SpriteObjectAnimationChains = this.MainSprite.AnimationChains;

            homingProjectile.SpriteObjectPixelSize *= SizeMultiplier;
            GameScreen.ProjectileList.Add(homingProjectile);
            
            return homingProjectile;
        }

        private void PerformMeleeAttackOn(CreepBase otherCreep)
        {
			float baseAttackDamage, accumulatedModification;
			GetDamageToOtherCreep(otherCreep, out baseAttackDamage, out accumulatedModification);

            if (DamageRadius > 0)
            {
                NewBaron.Helpers.DamageHelper.DoSplashDamage(otherCreep.Position.X, otherCreep.Position.Y,
                    DamageRadius, TeamIndex, baseAttackDamage, this, GameScreen.CreepList, GameScreen.BuildingList);
            }
            else
            {
                otherCreep.TakeDamage(baseAttackDamage + accumulatedModification, this);
            }

            CallMelleAttackEvent(otherCreep);

            // Moved particle last because some creeps destroy themselves on attack, removing the particle
            ShowAttackParticle(otherCreep.MainSprite);
        }

        protected void CallMelleAttackEvent(CreepBase otherCreep)
        {
            if (MeleeAttackEvent != null)
            {
                MeleeAttackEvent(this, new AttackEventArgs { Target = otherCreep });
            }
        }

        protected void ShowAttackParticle(FlatRedBall.Sprite target)
        {
            ShowRegularAttackParticle(target);
            ShowAdditionalAttackParticle();
        }

        private void ShowAdditionalAttackParticle()
        {
            if (EnemyInfo.HasAdditionalAttackParticleAnimation)
            {
                var particle = GameScreen.CreateParticleSprite(this);

                FlatRedBall.Graphics.Animation.AnimationChainList animationChains = MainSprite.AnimationChains;

                particle.AnimationChains = animationChains;

                if (Direction == NewBaron.Entities.GameScreen.Direction.Right)
                {
                    particle.CurrentChainName = "MeleeProjectileRight";
                }
                else
                {
                    particle.CurrentChainName = "MeleeProjectileLeft";
                }

                particle.CurrentFrameIndex = 0;
                particle.Animate = true;

                particle.PixelSize *= SizeMultiplier;

                particle.X += particle.CurrentChain[particle.CurrentFrameIndex].RelativeX * SizeMultiplier;
                particle.Y += particle.CurrentChain[particle.CurrentFrameIndex].RelativeY * SizeMultiplier;
            }
        }

        private void ShowRegularAttackParticle(FlatRedBall.Sprite target)
        {
            float x;
            if (Direction == NewBaron.Entities.GameScreen.Direction.Right)
            {
                x = target.X;
            }
            else
            {
                x = target.X;
            }
            float y = this.Y + MainSprite.ScaleY / 2;

            ShowAttackParticle(EnemyInfo.AttackAnimation, x, y, 0.99f);
        }


        public FlatRedBall.Sprite ShowAttackParticle(string animationChainName, float x, float y, float z)
        {
            var chainList = GetAttackParticle(EnemyInfo, animationChainName + ".achx");


            return ShowAttackParticle(chainList, x, y, z);
        }

        public FlatRedBall.Sprite ShowAttackParticle(FlatRedBall.Graphics.Animation.AnimationChainList animationChainList, float x, float y, float z)
        {
            return ShowAttackParticle(animationChainList, x, y, z, null);
        }

        public FlatRedBall.Sprite ShowAttackParticle(FlatRedBall.Graphics.Animation.AnimationChainList animationChainList, float x, float y, float z, string animationToSet)
        {

            var toReturn = GameScreen.CreateParticleSprite(this);

            toReturn.X = x;
            toReturn.Y = y;



            toReturn.AnimationChains = animationChainList;

            if (string.IsNullOrEmpty(animationToSet))
            {
                if (Direction == NewBaron.Entities.GameScreen.Direction.Right)
                {
                    toReturn.CurrentChainName = "RightNormal";
                }
                else
                {
                    toReturn.CurrentChainName = "LeftNormal";
                }
            }
            else
            {
                toReturn.CurrentChainName = animationToSet;
            }

            toReturn.CurrentFrameIndex = 0;
            toReturn.Animate = true;
            return toReturn;
        }

        private static FlatRedBall.Graphics.Animation.AnimationChainList GetAttackParticle(NewBaron.DataTypes.EnemyInfo enemyInfo, string animationChainName)
        {
            return GetColorModifiedAnimationChain(enemyInfo, ref animationChainName, true);
        }

        public void PerformAttackOn(BuildingBase otherBuilding)
        {
            mLastAttackTime = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;

            if (EnemyInfo.BaseAttackDamage != 0)
            {
                float attackdDamage = AttackDamage;
                float attackDamageFromAbilities = 0;
                float outDamageModification = 0;
                foreach (var ability in CreepAbilitiesPlacedOnThis)
                {
                    outDamageModification = 0;
                    ability.OnAttack(this, otherBuilding, attackdDamage, ref outDamageModification);
                    attackDamageFromAbilities += outDamageModification;
                }

                switch (AttackType)
                {
                    case DataTypes.AttackType.Melee:
                        if (DamageRadius > 0)
                        {
                            double x;
                            if (this.Position.X > otherBuilding.Position.X)
                            {
                                x = otherBuilding.Position.X + otherBuilding.ScaleX;
                            }
                            else
                            {
                                x = otherBuilding.Position.X - otherBuilding.ScaleX;
                            }

                            NewBaron.Helpers.DamageHelper.DoSplashDamage(x, this.Position.Y,
                                DamageRadius, TeamIndex, AttackDamage, this, GameScreen.CreepList, GameScreen.BuildingList);

                        }
                        else
                        {
                            ShowAttackParticle(otherBuilding.MainSprite);
                            otherBuilding.TakeDamage(attackdDamage + attackDamageFromAbilities, this);
                        }

                        // If attacking base, event arg should contain null to designate attacking a base
                        if (MeleeAttackEvent != null)
                        {
                            MeleeAttackEvent(this, new AttackEventArgs { Target = null });
                        }
                        break;

                    case DataTypes.AttackType.Missile:
                        if (ShootProjectileEvent != null)
                        {
                            ShootProjectileEvent(this, new AttackEventArgs { Target = null });
                        }

                        HomingProjectile homingProjectile =
                            CreateProjectile(otherBuilding);
                        homingProjectile.AttackDamage = AttackDamage + attackDamageFromAbilities;
                        homingProjectile.TargetCreep = null;
                        homingProjectile.TargetBuilding = otherBuilding;
                        break;

                    default:
                        throw new Exception("Not implemented attack type.");

                }
            }
        }



        public CreepBase ClosestAttackableEnemyCreep()
        {
            double bestRelativeX = double.MaxValue;
            CreepBase bestCreep = null;

            for (int i = GameScreen.CreepList.Count - 1; i > -1; i--)
            {
                CreepBase creep = GameScreen.CreepList[i];
                if (creep != this && creep.TeamIndex != TeamIndex && creep.IsDead == false && creep.IsBeingLaunched == false && !creep.EnemyInfo.IgnoredByUnits)
                {
                    double curRelativeX = NewBaron.Helpers.RangeHelper.RangeSquared(this.X, creep.X);

                    if (curRelativeX < bestRelativeX && this.IsOtherCreepBehindThis(creep) == false)
                    {
                        bestRelativeX = curRelativeX;
                        bestCreep = creep;
                    }
                }
            }

            return bestCreep;
        }

        public bool IsOtherCreepBehindThis(CreepBase otherCreep)
        {
            return (Direction == NewBaron.Entities.GameScreen.Direction.Left && otherCreep.X > X) ||
                (Direction == NewBaron.Entities.GameScreen.Direction.Right && otherCreep.X < X);
        }

        public BuildingBase ClosestEnemyBuilding()
        {
            double best = double.MaxValue;
            BuildingBase bestBuilding = null;

            for (int i = GameScreen.BuildingList.Count - 1; i > -1; i--)
            {
                BuildingBase building = GameScreen.BuildingList[i];

                if (building.TeamIndex != TeamIndex)
                {
                    float distanceFromEnemyCreep = (Position - building.Position).LengthSquared();

                    if (distanceFromEnemyCreep < best)
                    {
                        best = distanceFromEnemyCreep;

                        if (X < building.X || TeamIndex == 1)
                        {
                            bestBuilding = building;
                        }
                    }
                }
            }

            return bestBuilding;
        }

        public bool InRangeRadius(double sourceX, double radius)
        {
            double distance = (sourceX - Position.X) * (sourceX - Position.X);
            return distance < radius * radius;

        }

        public bool IsInRange(float sourceX, float range)
        {
            float distance = System.Math.Abs(Position.X - sourceX);

            float realRange = range + Circle.Radius;

            return distance < realRange;
        }

        public virtual void Die(bool awardMoneyAndKill)
        {
            if (!awardMoneyAndKill)
            {
                SkipDeathAnimation = true;
            }

            if (TeamIndex == 1)
            {
                if (awardMoneyAndKill && SkipDeathAnimation == false)
                {
                    GlobalData.ProfileManager.PlayerSave.InGameData.Money += EnemyInfo.KillReward;
                }
            }
            for (int i = 0; i < CreepAbilitiesPlacedOnThis.Count && SkipDeathAnimation == false; i++)
            {
                CreepAbilitiesPlacedOnThis[i].OnOwnerDeath(this);
            }

            if (!HasBeenRevived || (HasBeenRevived && !(CurrentHealth > 0)))
            {
                if (CreepDieEvent != null && !SkipDeathAnimation)
                {
                    CreepDieEvent(this, null);
                }


                CreepHealthAndBuffsInstance.Visible = false;

                if (AttackersThisFrame.Count != 0 && SkipDeathAnimation == false)
                {
                    foreach (var ability in AttackersThisFrame[0].CreepAbilitiesPlacedOnThis)
                    {
                        ability.OnKill(AttackersThisFrame[0], this);
                    }
                }

                XVelocity = 0;
                IsDead = true;

                if (AfterDie != null)
                {
                    if (SkipDeathAnimation == false)
                    {
                        AfterDie(this, awardMoneyAndKill);
                    }
                }

                if (AuraSpriteInstance != null)
                {
                    AuraSpriteInstance.Destroy();
                }

                CreepHealthAndBuffsInstance.Visible = false;

                if (!SkipDeathAnimation)
                {
                    AnimationState = NewBaron.Entities.GameScreen.AnimationState.Die;
                }
                else
                {
                    this.Destroy();
                }
            }


        }

        public void RewardSelf()
        {
            if (TeamIndex == 0)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Money += MoneyEarnedThisFrame;
                GlobalData.ProfileManager.PlayerSave.InGameData.Energy += EnergyEarnedThisFrame;
            }

            CurrentHealth += HealthEarnedThisFrame;
        }

        public bool CanBeAttacked()
        {
            if (mCurrentHealth <= 0)
            {
                return false;
            }
            return true;
        }

        protected virtual void SetCustomBossHealthBar()
        {

        }

        internal void Revive()
        {
            HasBeenRevived = true;

            this.CurrentRevivalStateState = RevivalState.Ghost;

            this.CurrentHealth = this.MaximumHealth;

            IsDead = false;
        }

        public override string ToString()
        {
            return string.Format("{0}  HP:{1}   X:{2}", EnemyInfo.Name, CurrentHealth, X);
        }

        public System.Action<CreepBase, bool> AfterDie;

        #region Event Methods

        void OnAfterEnemyInfoSet(object sender, EventArgs e)
        {
            if (EnemyInfo != null)
            {
                MaximumHealth = EnemyInfo.BaseMaxHP;
                CurrentHealth = EnemyInfo.BaseMaxHP;
                AttackDamage = EnemyInfo.BaseAttackDamage;
                AttackType = EnemyInfo.AttackType;
                ProjectileMovingSpeed = EnemyInfo.ProjectileMovingSpeed;
                AttackRange = EnemyInfo.BaseRange;
                AttackCooldown = EnemyInfo.AttackCooldown;
                DamageRadius = EnemyInfo.DamageRadius;
                WalkSpeed = EnemyInfo.BaseWalkSpeed;
                AttackCircle.Radius = EnemyInfo.BaseRange;
                float healthBaroffset = EnemyInfo.HealthBarOffset;
                if (healthBaroffset != 0)
                {
                    CreepHealthAndBuffsInstance.RelativeY = healthBaroffset * SizeMultiplier;
                }

                AbilityInitialize();

                if (EnemyInfo.AbilityTargetable == false)
                {
                    CreepHealthAndBuffsInstance.Visible = false;
                }

                AssignAnimationChain();


                if (EnemyInfo.IsBoss && GiantNoraPostEnemyInfoSet != null)
                {
                    GiantNoraPostEnemyInfoSet(null, null);
                }
            }

        }

        void OnShootProjectileEvent(object sender, EventArgs e)
        {
            AttackSoundEffectType type = EnemyInfo.AttackSoundEffect;


            double randomVolume = FlatRedBall.FlatRedBallServices.Random.NextDouble();
            randomVolume = .3 + randomVolume * .7;

            switch (type)
            {
                case AttackSoundEffectType.Fire:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (flameInstance == null)
                    {
                        flameInstance = new NewBaron.Data.SoundEffectPool(flame_attack, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        flameInstance.Play((float)randomVolume);
                    }
                    break;
                case AttackSoundEffectType.Spit:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (spitInstance == null)
                    {
                        spitInstance = new NewBaron.Data.SoundEffectPool(wet_attack, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        spitInstance.Play((float)randomVolume);
                    }
                    break;
            }
        }

        void OnMeleeAttackEvent(object sender, EventArgs e)
        {
            AttackSoundEffectType type = EnemyInfo.AttackSoundEffect;
            double randomVolume = FlatRedBall.FlatRedBallServices.Random.NextDouble();
            randomVolume = .3 + randomVolume * .7;
            switch (type)
            {
                case AttackSoundEffectType.Punch:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (punchAttackInstance == null)
                    {
                        punchAttackInstance = new NewBaron.Data.SoundEffectPool(punch_attack, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        punchAttackInstance.Play((float)randomVolume);
                    }
                    break;
                case AttackSoundEffectType.Electric:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (electricAttackInstance == null)
                    {
                        electricAttackInstance = new NewBaron.Data.SoundEffectPool(electric_attack, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        electricAttackInstance.Play((float)randomVolume);
                    }
                    break;
                case AttackSoundEffectType.Hammer:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (hammerHitInstance == null)
                    {
                        hammerHitInstance = new NewBaron.Data.SoundEffectPool(hammer_hit_1, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        hammerHitInstance.Play((float)randomVolume);
                    }
                    break;
                case AttackSoundEffectType.Snap:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (snapAttackInstance == null)
                    {
                        snapAttackInstance = new NewBaron.Data.SoundEffectPool(snap_attack, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        snapAttackInstance.Play((float)randomVolume);
                    }
                    break;
                case AttackSoundEffectType.Fire:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (flameInstance == null)
                    {
                        flameInstance = new NewBaron.Data.SoundEffectPool(flame_attack, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        flameInstance.Play((float)randomVolume);
                    }
                    break;
                case AttackSoundEffectType.Bark:
                    // make it a static, so that it sticks around so the pool can be reused
                    if (barkInstance == null)
                    {
                        barkInstance = new NewBaron.Data.SoundEffectPool(bark, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        barkInstance.Play((float)randomVolume);
                    }
                    break;
            }
        }

        void OnCreepDieEvent(object sender, EventArgs e)
        {
            if (PlaySoundEffectOnDeath)
            {
                if (Direction == Direction.Left)
                {
                    if (enemyDeathInstance == null)
                    {
                        enemyDeathInstance = new NewBaron.Data.SoundEffectPool(enemy_die, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        enemyDeathInstance.Play();
                    }
                }
                else if (Direction == Direction.Right)
                {
                    if (playerDeathInstance == null)
                    {
                        playerDeathInstance = new NewBaron.Data.SoundEffectPool(player_die, SlowAttackSoundPoolCount);
                    }
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        playerDeathInstance.Play();
                    }
                }
            }
        }

        void OnInitializeEvent(object sender, EventArgs e)
        {
        }

        void OnAfterSizeMultiplierSet(object sender, EventArgs e)
        {
            MainSprite.PixelSize = 16 / 256f * SizeMultiplier;
            AdjustOffsetsAccordingToMultiplier();

            if (DefaultRadius > 0 && SizeMultiplier > 0)
            {
                Circle.Radius = DefaultRadius * SizeMultiplier;
            }
            if (EnemyInfo != null)
            {
                if (EnemyInfo.HealthBarOffset != 0)
                {
                    CreepHealthAndBuffsInstance.RelativeY = EnemyInfo.HealthBarOffset * SizeMultiplier;
                }
                else
                {
                    CreepHealthAndBuffsInstance.RelativeY = 4f * SizeMultiplier;
                }

                CreepHealthAndBuffsInstance.MaxHealth = MaximumHealth;
                CreepHealthAndBuffsInstance.CurrentHealth = CurrentHealth;
            }

        }

        public void AdjustOffsetAfterSettingAnimationFromScript()
        {
            AdjustOffsetsAccordingToMultiplier();
        }

        protected void AdjustOffsetsAccordingToMultiplier()
        {
            var currentChain = MainSprite.CurrentChain;
            if (currentChain != null)
            {
                if (MainSprite.CurrentFrameIndex >= currentChain.Count)
                {
                    MainSprite.CurrentFrameIndex = 0;
                }
                MainSprite.RelativeX = (SizeMultiplier * currentChain[MainSprite.CurrentFrameIndex].RelativeX);
                MainSprite.RelativeY = (SizeMultiplier * currentChain[MainSprite.CurrentFrameIndex].RelativeY);
            }
        }

        void OnAfterSunkRatioSet(object sender, EventArgs e)
        {
            var sprite = MainSprite;
            FlatRedBall.Graphics.Animation.AnimationChain chain = sprite.CurrentChain;
            if (chain != null)
            {
                int index = MainSprite.CurrentFrameIndex;
                if (index < chain.Count)
                {
                    FlatRedBall.Graphics.Animation.AnimationFrame frame = chain[index];
                    float top = frame.TopCoordinate;
                    float bottom = frame.BottomCoordinate;

                    float sizeOfTexture = bottom - top;

                    float amountToChange = sizeOfTexture * (1 - SunkRatio);

                    float bottomToSet = top + amountToChange;

                    sprite.BottomTextureCoordinate = bottomToSet;


                    float height = (frame.BottomCoordinate - frame.TopCoordinate) * sprite.TextureScale * sprite.Texture.Height;
                    float oldRelativeY = frame.RelativeY;
                    if (CurrentGrowthState == Growth.Big)
                    {
                        oldRelativeY *= 2;
                    }
                    float newRelativeY = oldRelativeY - height / 2;
                    sprite.RelativeBottom = newRelativeY;
                }
            }
        }

        #endregion

        public float SizeMultiplierVelocity;

        #region Generated Properties For Variables
        public FlatRedBall.Math.Geometry.Circle Circle
        {
            get
            {
                return mCircle;
            }
            private set
            {
                mCircle = value;
            }
        }

        public FlatRedBall.Sprite MainSprite
        {
            get
            {
                return mMainSprite;
            }
            private set
            {
                mMainSprite = value;
            }
        }

        #endregion

        #region Generated Properties For Contained Objects

        public NewBaron.Entities.GameScreen.CreepHealthAndBuffs CreepHealthAndBuffsInstance
        {
            get
            {
                return mCreepHealthAndBuffsInstance;
            }
            private set
            {
                mCreepHealthAndBuffsInstance = value;
            }
        }


        #endregion

        public static FlatRedBall.Graphics.Animation.AnimationChainList SlugAnimations
        {
            get
            {
                if(mSlugAnimations == null || mLastContentManagerForSlugAnimations != ContentManagerName)
                {
                    mLastContentManagerForSlugAnimations = ContentManagerName;
                    mSlugAnimations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/slug/sluganimations.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mSlugAnimations;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList Porcupine1Animations
        {
            get
            {
                if(mPorcupine1Animations == null || mLastContentManagerForPorcupine1Animations != ContentManagerName)
                {
                    mLastContentManagerForPorcupine1Animations = ContentManagerName;
                    mPorcupine1Animations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/porcupine1/porcupine1animations.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mPorcupine1Animations;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList CrocBloc1Animations
        {
            get
            {
                if(mCrocBloc1Animations == null || mLastContentManagerForCrocBloc1Animations != ContentManagerName)
                {
                    mLastContentManagerForCrocBloc1Animations = ContentManagerName;
                    mCrocBloc1Animations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/crocbloc1/crocbloc1animations.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mCrocBloc1Animations;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList BombSnakeAnims
        {
            get
            {
                if(mBombSnakeAnims == null || mLastContentManagerForBombSnakeAnims != ContentManagerName)
                {
                    mLastContentManagerForBombSnakeAnims = ContentManagerName;
                    mBombSnakeAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/bombsnake/bombsnakeanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mBombSnakeAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList MoaiGuyAnims
        {
            get
            {
                if(mMoaiGuyAnims == null || mLastContentManagerForMoaiGuyAnims != ContentManagerName)
                {
                    mLastContentManagerForMoaiGuyAnims = ContentManagerName;
                    mMoaiGuyAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/moaiguy/moaiguyanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mMoaiGuyAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList BearAnims
        {
            get
            {
                if(mBearAnims == null || mLastContentManagerForBearAnims != ContentManagerName)
                {
                    mLastContentManagerForBearAnims = ContentManagerName;
                    mBearAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/bearclaws/bearanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mBearAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList ClawstrichAnims
        {
            get
            {
                if(mClawstrichAnims == null || mLastContentManagerForClawstrichAnims != ContentManagerName)
                {
                    mLastContentManagerForClawstrichAnims = ContentManagerName;
                    mClawstrichAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/clawstrich/clawstrichanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mClawstrichAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList FurBallAnims
        {
            get
            {
                if(mFurBallAnims == null || mLastContentManagerForFurBallAnims != ContentManagerName)
                {
                    mLastContentManagerForFurBallAnims = ContentManagerName;
                    mFurBallAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/furball/furballanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mFurBallAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList RoBucketAnims
        {
            get
            {
                if(mRoBucketAnims == null || mLastContentManagerForRoBucketAnims != ContentManagerName)
                {
                    mLastContentManagerForRoBucketAnims = ContentManagerName;
                    mRoBucketAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/robucket/robucketanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mRoBucketAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList EggAnims
        {
            get
            {
                if(mEggAnims == null || mLastContentManagerForEggAnims != ContentManagerName)
                {
                    mLastContentManagerForEggAnims = ContentManagerName;
                    mEggAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/clawstrich/egganims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mEggAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList CrateAnims
        {
            get
            {
                if(mCrateAnims == null || mLastContentManagerForCrateAnims != ContentManagerName)
                {
                    mLastContentManagerForCrateAnims = ContentManagerName;
                    mCrateAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/crate/crateanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mCrateAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList BaronAnims
        {
            get
            {
                if(mBaronAnims == null || mLastContentManagerForBaronAnims != ContentManagerName)
                {
                    mLastContentManagerForBaronAnims = ContentManagerName;
                    mBaronAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/npcs/baronanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mBaronAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList NorabAnims
        {
            get
            {
                if(mNorabAnims == null || mLastContentManagerForNorabAnims != ContentManagerName)
                {
                    mLastContentManagerForNorabAnims = ContentManagerName;
                    mNorabAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/npcs/norabanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mNorabAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList NoraAnims
        {
            get
            {
                if(mNoraAnims == null || mLastContentManagerForNoraAnims != ContentManagerName)
                {
                    mLastContentManagerForNoraAnims = ContentManagerName;
                    mNoraAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/npcs/noraanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mNoraAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList SmartleeAnims
        {
            get
            {
                if(mSmartleeAnims == null || mLastContentManagerForSmartleeAnims != ContentManagerName)
                {
                    mLastContentManagerForSmartleeAnims = ContentManagerName;
                    mSmartleeAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/npcs/smartleeanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mSmartleeAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList RoboBaronAnims
        {
            get
            {
                if(mRoboBaronAnims == null || mLastContentManagerForRoboBaronAnims != ContentManagerName)
                {
                    mLastContentManagerForRoboBaronAnims = ContentManagerName;
                    mRoboBaronAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/npcs/robobaronanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mRoboBaronAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList ElecornAnims
        {
            get
            {
                if(mElecornAnims == null || mLastContentManagerForElecornAnims != ContentManagerName)
                {
                    mLastContentManagerForElecornAnims = ContentManagerName;
                    mElecornAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/elecorn/elecornanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mElecornAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList CrateMonsterAnims
        {
            get
            {
                if(mCrateMonsterAnims == null || mLastContentManagerForCrateMonsterAnims != ContentManagerName)
                {
                    mLastContentManagerForCrateMonsterAnims = ContentManagerName;
                    mCrateMonsterAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/crate/cratemonsteranims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mCrateMonsterAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList RobofoxAnims
        {
            get
            {
                if(mRobofoxAnims == null || mLastContentManagerForRobofoxAnims != ContentManagerName)
                {
                    mLastContentManagerForRobofoxAnims = ContentManagerName;
                    mRobofoxAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/robofox/robofoxanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mRobofoxAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList CorgiAnims
        {
            get
            {
                if(mCorgiAnims == null || mLastContentManagerForCorgiAnims != ContentManagerName)
                {
                    mLastContentManagerForCorgiAnims = ContentManagerName;
                    mCorgiAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/dogs/corgianims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mCorgiAnims;
            }
        }


        public static FlatRedBall.Graphics.Animation.AnimationChainList SpanielAnims
        {
            get
            {
                if(mSpanielAnims == null || mLastContentManagerForSpanielAnims != ContentManagerName)
                {
                    mLastContentManagerForSpanielAnims = ContentManagerName;
                    mSpanielAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/dogs/spanielanims.achx", ContentManagerName);
                    object lockObject = mLockObject;
                    bool takeLock = lockObject != null;
                    if (takeLock) System.Threading.Monitor.Enter(lockObject);
                    try
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                    finally
                    {
                        if (takeLock) System.Threading.Monitor.Exit(lockObject);
                    }
                }
                return mSpanielAnims;
            }
        }

        public static string ContentManagerName { get; set; }


        public Microsoft.Xna.Framework.Color CircleColor
        {
            get
            {
                return Circle.Color;
            }
            set
            {
                Circle.Color = value;
            }
        }

        public CreepBase.VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(CreepBase.VariableState), mCurrentState) == false)
                {
                    return CreepBase.VariableState.Unknown;
                }
                else
                {
                    return (CreepBase.VariableState)mCurrentState;
                }
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case  CreepBase.VariableState.Uninitialized:
                    // Don't do anything for this state
                    break;
                    case  CreepBase.VariableState.Unknown:
                    // Don't do anything for this state
                    break;
                    case  CreepBase.VariableState.EndOfDeathState:
                        SunkRatio = 1;
                    break;
                }
            }
        }


        public float Radius
        {
            get
            {
                return Circle.Radius;
            }
            set
            {

                Circle.Radius = value;
            }
        }

        public event EventHandler BeforeEnemyInfoSet;
        public event EventHandler AfterEnemyInfoSet;

        public NewBaron.DataTypes.EnemyInfo EnemyInfo
        {
            get
            {
                return mEnemyInfo;
            }
            set
            {
                if (BeforeEnemyInfoSet != null)
                {
                    BeforeEnemyInfoSet(this, null);
                }
                mEnemyInfo = value;
                if (AfterEnemyInfoSet != null)
                {
                    AfterEnemyInfoSet(this, null);
                }
            }
        }

        public float MainSpriteAlpha
        {
            get
            {
                return MainSprite.Alpha;
            }
            set
            {
                MainSprite.Alpha = value;
            }
        }
        public event EventHandler BeforeSizeMultiplierSet;
        public event EventHandler AfterSizeMultiplierSet;

        public float SizeMultiplier
        {
            get
            {
                return mSizeMultiplier;
            }
            set
            {
                if (BeforeSizeMultiplierSet != null)
                {
                    BeforeSizeMultiplierSet(this, null);
                }
                mSizeMultiplier = value;
                if (AfterSizeMultiplierSet != null)
                {
                    AfterSizeMultiplierSet(this, null);
                }
            }
        }

        public float SunkRatioVelocity;

        public event EventHandler BeforeSunkRatioSet;
        public event EventHandler AfterSunkRatioSet;

        public float SunkRatio
        {
            get
            {
                return mSunkRatio;
            }
            set
            {
                if (BeforeSunkRatioSet != null)
                {
                    BeforeSunkRatioSet(this, null);
                }
                mSunkRatio = value;
                if (AfterSunkRatioSet != null)
                {
                    AfterSunkRatioSet(this, null);
                }
            }
        }
        public bool HealthBarVisible
        {
            get
            {
                return CreepHealthAndBuffsInstance.Visible;
            }
            set
            {
                CreepHealthAndBuffsInstance.Visible = value;
            }
        }
        public string MainSpriteCurrentChainName
        {
            get
            {
                return MainSprite.CurrentChainName;
            }
            set
            {
                MainSprite.CurrentChainName = value;
            }
        }

        public bool SkipDeathAnimation { get; set; }

        public event EventHandler ShootProjectileEvent;
        public event EventHandler MeleeAttackEvent;
        public event EventHandler CreepDieEvent;
        public event EventHandler InitializeEvent;

        protected bool mVisible = true;
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                    BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null)
                    AfterVisibleSet(this, null);
            }
        }
        public bool IgnoresParentVisibility { get; set; }
        public bool AbsoluteVisible
        {
            get
            {
                return (Visible && (Parent == null || IgnoresParentVisibility ||
                    !(Parent is FlatRedBall.Graphics.IVisible) ||
                    (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible));
            }
        }

        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;

        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (this.Parent != null && Parent is FlatRedBall.Graphics.IVisible)
                    return Parent as FlatRedBall.Graphics.IVisible;
                return null;
            }
        }
        #endregion

        #region Methods

        #region Constructor

        public CreepBase()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public CreepBase(string contentManagerName) 
            : this(contentManagerName, true)
        {
        }

        public CreepBase(string contentManagerName, bool addToManagers) 
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            InitializeEntity(addToManagers);
        }
        #endregion

        #region Initialize


        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);




            mCircle = new FlatRedBall.Math.Geometry.Circle();
            mCircle.Name = "mCircle";
            mMainSprite = new FlatRedBall.Sprite();
            mMainSprite.Name = "mMainSprite";
            AttackCircle = new FlatRedBall.Math.Geometry.Circle();
            AttackCircle.Name = "AttackCircle";
            mCreepHealthAndBuffsInstance = new CreepHealthAndBuffs(ContentManagerName, false);
            mCreepHealthAndBuffsInstance.Name = "mCreepHealthAndBuffsInstance";

            PostInitialize();

            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mCircle, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(mMainSprite, LayerProvidedByContainer);
            FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(AttackCircle, LayerProvidedByContainer);
            mCreepHealthAndBuffsInstance.ReAddToManagers(LayerProvidedByContainer);
        }

        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mCircle, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(mMainSprite, LayerProvidedByContainer);
            FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(AttackCircle, LayerProvidedByContainer);
            mCreepHealthAndBuffsInstance.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }


        #endregion

        #region Activity
        
        public virtual void Activity()
        {
            mIsPaused = false;
            if (SizeMultiplierVelocity != 0)
            {
                SizeMultiplier += SizeMultiplierVelocity * FlatRedBall.TimeManager.SecondDifference;
            }
            if (SunkRatioVelocity != 0)
            {
                SunkRatio += SunkRatioVelocity * FlatRedBall.TimeManager.SecondDifference;
            }
            if (AuraSpriteInstance != null)
            {
                AuraSpriteInstance.Activity();
            }
            CreepHealthAndBuffsInstance.Activity();


            CustomActivity();
        }

        #endregion

        #region Destroy

        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);

            if (Circle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.Remove(Circle);
            }
            if (MainSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(MainSprite);
            }
            if (AttackCircle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.Remove(AttackCircle);
            }
            if (AuraSpriteInstance != null)
            {
                AuraSpriteInstance.Destroy();
                AuraSpriteInstance.Detach();
            }
            if (CreepHealthAndBuffsInstance != null)
            {
                CreepHealthAndBuffsInstance.Destroy();
                CreepHealthAndBuffsInstance.Detach();
            }


            CustomDestroy();
        }


        #endregion

        #region PostInitialize

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            AfterEnemyInfoSet += OnAfterEnemyInfoSet;
            ShootProjectileEvent += OnShootProjectileEvent;
            MeleeAttackEvent += OnMeleeAttackEvent;
            CreepDieEvent += OnCreepDieEvent;
            InitializeEvent += OnInitializeEvent;
            AfterSizeMultiplierSet += OnAfterSizeMultiplierSet;
            AfterSunkRatioSet += OnAfterSunkRatioSet;
            InitializeEvent(this, null);
            var circleInstanceParent = mCircle.Parent;
            if (circleInstanceParent == null)
            {
                mCircle.CopyAbsoluteToRelative();
                mCircle.AttachTo(this, false);
            }
            Circle.Visible = false;
            var main = mMainSprite.Parent;
            if (main == null)
            {
                mMainSprite.CopyAbsoluteToRelative();
                mMainSprite.AttachTo(this, false);
            }
            if (MainSprite.Parent == null)
            {
                MainSprite.Z = 0f;
            }
            else
            {
                MainSprite.RelativeZ = 0f;
            }
            MainSprite.PixelSize = 16 / 256f;
            var attackyCircle = AttackCircle.Parent;
            if (attackyCircle == null)
            {
                AttackCircle.CopyAbsoluteToRelative();
                AttackCircle.AttachTo(this, false);
            }
            AttackCircle.Visible = false;
            var creepted = mCreepHealthAndBuffsInstance.Parent;
            if (creepted == null)
            {
                mCreepHealthAndBuffsInstance.CopyAbsoluteToRelative();
                mCreepHealthAndBuffsInstance.AttachTo(this, false);
            }
            if (CreepHealthAndBuffsInstance.Parent == null)
            {
                CreepHealthAndBuffsInstance.Y = 4f;
            }
            else
            {
                CreepHealthAndBuffsInstance.RelativeY = 4f;
            }
            if (CreepHealthAndBuffsInstance.Parent == null)
            {
                CreepHealthAndBuffsInstance.X = 0f;
            }
            else
            {
                CreepHealthAndBuffsInstance.RelativeX = 0f;
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        #endregion

        #region AddToManagersBottomUp

        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        #endregion

        #region RemoveFromManagers

        public virtual void RemoveFromManagers()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (Circle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(Circle);
            }
            if (MainSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(MainSprite);
            }
            if (AttackCircle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(AttackCircle);
            }
            if (AuraSpriteInstance != null)
            {
                AuraSpriteInstance.RemoveFromManagers();
            }
            CreepHealthAndBuffsInstance.RemoveFromManagers();
        }

        #endregion

        #region AssignCustomVariables

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                CreepHealthAndBuffsInstance.AssignCustomVariables(true);
            }


            mCircle.Visible = false;
            var main = mMainSprite.Parent;
            if (main == null)
            {
                mMainSprite.Z = 0f;
            }
            else
            {
                mMainSprite.RelativeZ = 0f;
            }
            mMainSprite.PixelSize = 16 / 256f;
            AttackCircle.Visible = false;
            var creepted = mCreepHealthAndBuffsInstance.Parent;
            if (creepted == null)
            {
                mCreepHealthAndBuffsInstance.Y = 4f;
            }
            else
            {
                mCreepHealthAndBuffsInstance.RelativeY = 4f;
            }
            if (mCreepHealthAndBuffsInstance.Parent == null)
            {
                mCreepHealthAndBuffsInstance.X = 0f;
            }
            else
            {
                mCreepHealthAndBuffsInstance.RelativeX = 0f;
            }
            if (Parent == null)
            {
                X = 0f;
            }
            else
            {
                RelativeX = 0f;
            }
            if (Parent == null)
            {
                Y = 0f;
            }
            else
            {
                RelativeY = 0f;
            }
            CircleColor = Microsoft.Xna.Framework.Color.Black;
            Radius = 1.5f;
            TimeAfterDeathToDisappear = 2.0;
            MainSpriteAlpha = 1f;
            SizeMultiplier = 1f;

            HealthBarVisible = true;
            SkipDeathAnimation = false;

            SlowAttackSoundPoolCount = 3;
        }

        #endregion

        #region ConvertToManuallyUpdated

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.MainSprite);
            if (AuraSpriteInstance != null)
            {
                AuraSpriteInstance.ConvertToManuallyUpdated();
            }
            CreepHealthAndBuffsInstance.ConvertToManuallyUpdated();
        }
        #endregion


        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;


            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);

                object lockObject = mLockObject;
                bool takeLock = lockObject != null;
                if (takeLock) System.Threading.Monitor.Enter(lockObject);
                try
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepBaseStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                finally
                {
                    if (takeLock) System.Threading.Monitor.Exit(lockObject);
                }
                ShovelAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/magicshovel/shovelanims.achx", ContentManagerName);
                BiteAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/biteattackeffect.achx", ContentManagerName);
                SpitAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/spitattackeffect.achx", ContentManagerName);
                FireballAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/fireballattackeffect.achx", ContentManagerName);
                NeedleAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/needleattackeffect.achx", ContentManagerName);
                PunchAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/punchattackeffect.achx", ContentManagerName);
                ShockAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/shockattackeffect.achx", ContentManagerName);
                SlashAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/slashattackeffect.achx", ContentManagerName);
                AuraAnimation = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/auraanimation.achx", ContentManagerName);
                hammer_hit_1 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/hammer_hit_1", ContentManagerName);
                creatures_full = GlobalContent.creatures_full;
                MailboxAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/mailbox/mailboxanims.achx", ContentManagerName);
                BigBearAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/bearclaws/bigbearanims.achx", ContentManagerName);
                enemy_die = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/enemy_die", ContentManagerName);
                player_die = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/player_die", ContentManagerName);
                electric_attack = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/electric_attack", ContentManagerName);
                flame_attack = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/flame_attack", ContentManagerName);
                punch_attack = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/punch_attack", ContentManagerName);
                snap_attack = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/snap_attack", ContentManagerName);
                wet_attack = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/wet_attack", ContentManagerName);
                LaserAttackEffect = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/attackeffects/laserattackeffect.achx", ContentManagerName);
                bark = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/bark", ContentManagerName);
                PostmanAnims = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creepbase/animationchains/npcs/postmananims.achx", ContentManagerName);
            }
            AuraSprite.LoadStaticContent(contentManagerName);
            CreepHealthAndBuffs.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);

        }

        public static void UnloadStaticContent()
        {
        }

        public static VariableState LoadingState
        {
            get
            {
                return mLoadingState;
            }
            set
            {
                mLoadingState = value;
            }
        }

        #region State Interpolation

        public FlatRedBall.Instructions.Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case  CreepBase.VariableState.EndOfDeathState:
                this.SunkRatioVelocity = (1f - this.SunkRatio) / (float)(secondsToTake);
                break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<CreepBase.VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(VariableState stateToStop)
        {
            switch (stateToStop)
            {
                case  CreepBase.VariableState.EndOfDeathState:
                    this.SunkRatioVelocity = 0;
                break;
            }
            this.CurrentState = stateToStop;
        }

        public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
        {
            #region SunkRatio

            bool setSunkRatio = true;
            float SunkRatioFirstValue= 0;
            float SunkRatioSecondValue= 0;
            switch (firstState)
            {
                case  CreepBase.VariableState.EndOfDeathState:
                    SunkRatioFirstValue = 1;
                    break;
            }
            switch (secondState)
            {
                case  CreepBase.VariableState.EndOfDeathState:
                    SunkRatioSecondValue = 1;
                    break;
            }
            if (setSunkRatio)
            {
                this.SunkRatio = (float)SunkRatioFirstValue * (1-interpolationValue) + SunkRatioSecondValue * interpolationValue;
            }
            #endregion


            if (interpolationValue < 1)
            {
                mCurrentState = (int)firstState;
            }
            else
            {
                mCurrentState = (int)secondState;
            }
        }


        public FlatRedBall.Instructions.Instruction InterpolateToState(RevivalState stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case  CreepBase.RevivalState.Regular:
                    this.MainSprite.AlphaRate = (1f - this.MainSprite.Alpha) / (float)(secondsToTake);
                    break;
                case  CreepBase.RevivalState.Ghost:
                    this.MainSprite.AlphaRate = (.5f - this.MainSprite.Alpha) / (float)(secondsToTake);
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<CreepBase.RevivalState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(RevivalState stateToStop)
        {
            switch (stateToStop)
            {
                case  CreepBase.RevivalState.Regular:
                    this.MainSprite.AlphaRate = 0;
                    break;
                case  CreepBase.RevivalState.Ghost:
                    this.MainSprite.AlphaRate = 0;
                    break;
            }
            this.CurrentRevivalStateState = stateToStop;
        }

        public void InterpolateBetween(RevivalState firstState, RevivalState secondState, float interpolationValue)
        {
            #region MainSpriteAlpha

            bool setMainSpriteAlpha = true;
            float MainSpriteAlphaFirstValue= 0;
            float MainSpriteAlphaSecondValue= 0;
            switch (firstState)
            {
                case  CreepBase.RevivalState.Regular:
                    MainSpriteAlphaFirstValue = 1;
                    break;
                case  CreepBase.RevivalState.Ghost:
                    MainSpriteAlphaFirstValue = .5f;
                    break;
            }
            switch (secondState)
            {
                case  CreepBase.RevivalState.Regular:
                    MainSpriteAlphaSecondValue = 1;
                    break;
                case  CreepBase.RevivalState.Ghost:
                    MainSpriteAlphaSecondValue = .5f;
                    break;
            }
            if (setMainSpriteAlpha)
            {
                this.MainSpriteAlpha = (float)MainSpriteAlphaFirstValue * (1-interpolationValue) + MainSpriteAlphaSecondValue * interpolationValue;
            }
            #endregion


            if (interpolationValue < 1)
            {
                mCurrentRevivalStateState = (int)firstState;
            }
            else
            {
                mCurrentRevivalStateState = (int)secondState;
            }
        }

        public RevivalState CurrentRevivalStateState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(RevivalState), mCurrentRevivalStateState) == false)
                {
                    return RevivalState.Unknown;
                }
                else
                {
                    return (RevivalState)mCurrentRevivalStateState;
                }
            }
            set
            {
                mCurrentRevivalStateState = (int)value;
                switch(CurrentRevivalStateState)
                {
                    case  CreepBase.RevivalState.Regular:
                        MainSpriteAlpha = 1f;
                    break;
                    case  CreepBase.RevivalState.Ghost:
                        MainSpriteAlpha = .5f;
                    break;
                    case  CreepBase.RevivalState.Uninitialized:
                    // Don't do anything for this state
                    break;
                    case  CreepBase.RevivalState.Unknown:
                    // Don't do anything for this state
                    break;
                }
            }
        }

        public FlatRedBall.Instructions.Instruction InterpolateToState(Growth stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case  CreepBase.Growth.RegularSize:
                    this.SizeMultiplierVelocity = (1f - this.SizeMultiplier) / (float)(secondsToTake);
                    break;
                case  CreepBase.Growth.Big:
                    this.SizeMultiplierVelocity = (2f - this.SizeMultiplier) / (float)(secondsToTake);
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<CreepBase.Growth>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(Growth stateToStop)
        {
            switch (stateToStop)
            {
                case  CreepBase.Growth.RegularSize:
                    this.SizeMultiplierVelocity = 0;
                    break;
                case  CreepBase.Growth.Big:
                    this.SizeMultiplierVelocity = 0;
                    break;
            }
            this.CurrentGrowthState = stateToStop;
        }

        public void InterpolateBetween(Growth firstState, Growth secondState, float interpolationValue)
        {
            #region SizeMultiplier

            bool setSizeMultiplier = true;
            float SizeMultiplierFirstValue= 0;
            float SizeMultiplierSecondValue= 0;
            switch (firstState)
            {
                case  CreepBase.Growth.RegularSize:
                    SizeMultiplierFirstValue = 1;
                    break;
                case  CreepBase.Growth.Big:
                    SizeMultiplierFirstValue = 2;
                    break;
            }
            switch (secondState)
            {
                case  CreepBase.Growth.RegularSize:
                    SizeMultiplierSecondValue = 1;
                    break;
                case  CreepBase.Growth.Big:
                    SizeMultiplierSecondValue = 2;
                    break;
            }
            if (setSizeMultiplier)
            {
                this.SizeMultiplier = (float)SizeMultiplierFirstValue * (1-interpolationValue) + SizeMultiplierSecondValue * interpolationValue;
            }
            #endregion


            if (interpolationValue < 1)
            {
                mCurrentGrowthState = (int)firstState;
            }
            else
            {
                mCurrentGrowthState = (int)secondState;
            }
        }

        public Growth CurrentGrowthState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(Growth), mCurrentGrowthState) == false)
                {
                    return Growth.Unknown;
                }
                else
                {
                    return (Growth)mCurrentGrowthState;
                }
            }
            set
            {
                mCurrentGrowthState = (int)value;
                switch(CurrentGrowthState)
                {
                    case  CreepBase.Growth.RegularSize:
                        SizeMultiplier = 1f;
                    break;
                    case  CreepBase.Growth.Big:
                        SizeMultiplier = 2f;
                    break;
                    case  CreepBase.Growth.Uninitialized:
                    // Don't do anything for this state
                    break;
                    case  CreepBase.Growth.Unknown:
                    // Don't do anything for this state
                    break;
                }
            }
        }

        public static void PreloadStateContent(VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch (state)
            {
                case  VariableState.Uninitialized:
                    break;
                case  VariableState.Unknown:
                    break;
                case  VariableState.EndOfDeathState:
                    break;
            }
        }

        public static void PreloadStateContent (RevivalState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch (state)
            {
                case  RevivalState.Regular:
                    break;
                case  RevivalState.Ghost:
                    break;
                case  RevivalState.Uninitialized:
                    break;
                case  RevivalState.Unknown:
                    break;
            }
        }

        public static void PreloadStateContent (Growth state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch (state)
            {
                case  Growth.RegularSize:
                    break;
                case  Growth.Big:
                    break;
                case  Growth.Uninitialized:
                    break;
                case  Growth.Unknown:
                    break;
            }
        }
        #endregion

        #region Static Method To Get Value defined in FileManifest

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName) // Generated for both files and objects
            {
                case "SlugAnimations":
                {
                    return SlugAnimations;
                }
                case "Porcupine1Animations":
                {
                    return Porcupine1Animations;
                }
                case "CrocBloc1Animations":
                {
                    return CrocBloc1Animations;
                }
                case "BombSnakeAnims":
                {
                    return BombSnakeAnims;
                }
                case "MoaiGuyAnims":
                {
                    return MoaiGuyAnims;
                }
                case "BearAnims":
                {
                    return BearAnims;
                }
                case "ClawstrichAnims":
                {
                    return ClawstrichAnims;
                }
                case "FurBallAnims":
                {
                    return FurBallAnims;
                }
                case "RoBucketAnims":
                {
                    return RoBucketAnims;
                }
                case "EggAnims":
                {
                    return EggAnims;
                }
                case "CrateAnims":
                {
                    return CrateAnims;
                }
                case "ShovelAnims":
                {
                    return ShovelAnims;
                }
                case "BiteAttackEffect":
                {
                    return BiteAttackEffect;
                }
                case "SpitAttackEffect":
                {
                    return SpitAttackEffect;
                }
                case "FireballAttackEffect":
                {
                    return FireballAttackEffect;
                }
                case "NeedleAttackEffect":
                {
                    return NeedleAttackEffect;
                }
                case "PunchAttackEffect":
                {
                    return PunchAttackEffect;
                }
                case "ShockAttackEffect":
                {
                    return ShockAttackEffect;
                }
                case "SlashAttackEffect":
                {
                    return SlashAttackEffect;
                }
                case "AuraAnimation":
                {
                    return AuraAnimation;
                }
                case "hammer_hit_1":
                {
                    return hammer_hit_1;
                }
                case "creatures_full":
                {
                    return creatures_full;
                }
                case "MailboxAnims":
                {
                    return MailboxAnims;
                }
                case "BigBearAnims":
                {
                    return BigBearAnims;
                }
                case "BaronAnims":
                {
                    return BaronAnims;
                }
                case "NorabAnims":
                {
                    return NorabAnims;
                }
                case "NoraAnims":
                {
                    return NoraAnims;
                }
                case "SmartleeAnims":
                {
                    return SmartleeAnims;
                }
                case "RoboBaronAnims":
                {
                    return RoboBaronAnims;
                }
                case "ElecornAnims":
                {
                    return ElecornAnims;
                }
                case "CrateMonsterAnims":
                {
                    return CrateMonsterAnims;
                }
                case "enemy_die":
                {
                    return enemy_die;
                }
                case "player_die":
                {
                    return player_die;
                }
                case "electric_attack":
                {
                    return electric_attack;
                }
                case "flame_attack":
                {
                    return flame_attack;
                }
                case "punch_attack":
                {
                    return punch_attack;
                }
                case "snap_attack":
                {
                    return snap_attack;
                }
                case "wet_attack":
                {
                    return wet_attack;
                }
                case "RobofoxAnims":
                {
                    return RobofoxAnims;
                }
                case "LaserAttackEffect":
                {
                    return LaserAttackEffect;
                }
                case "CorgiAnims":
                {
                    return CorgiAnims;
                }
                case "SpanielAnims":
                {
                    return SpanielAnims;
                }
                case "bark":
                {
                    return bark;
                }
                case "PostmanAnims":
                {
                    return PostmanAnims;
                }
            }
            return null;
        }

        public static object GetFile(string memberName)
        {
            switch(memberName) // Generated for both files and objects
            {
                case "SlugAnimations":
                {
                    return SlugAnimations;
                }
                case "Porcupine1Animations":
                {
                    return Porcupine1Animations;
                }
                case "CrocBloc1Animations":
                {
                    return CrocBloc1Animations;
                }
                case "BombSnakeAnims":
                {
                    return BombSnakeAnims;
                }
                case "MoaiGuyAnims":
                {
                    return MoaiGuyAnims;
                }
                case "BearAnims":
                {
                    return BearAnims;
                }
                case "ClawstrichAnims":
                {
                    return ClawstrichAnims;
                }
                case "FurBallAnims":
                {
                    return FurBallAnims;
                }
                case "RoBucketAnims":
                {
                    return RoBucketAnims;
                }
                case "EggAnims":
                {
                    return EggAnims;
                }
                case "CrateAnims":
                {
                    return CrateAnims;
                }
                case "ShovelAnims":
                {
                    return ShovelAnims;
                }
                case "BiteAttackEffect":
                {
                    return BiteAttackEffect;
                }
                case "SpitAttackEffect":
                {
                    return SpitAttackEffect;
                }
                case "FireballAttackEffect":
                {
                    return FireballAttackEffect;
                }
                case "NeedleAttackEffect":
                {
                    return NeedleAttackEffect;
                }
                case "PunchAttackEffect":
                {
                    return PunchAttackEffect;
                }
                case "ShockAttackEffect":
                {
                    return ShockAttackEffect;
                }
                case "SlashAttackEffect":
                {
                    return SlashAttackEffect;
                }
                case "AuraAnimation":
                {
                    return AuraAnimation;
                }
                case "hammer_hit_1":
                {
                    return hammer_hit_1;
                }
                case "creatures_full":
                {
                    return creatures_full;
                }
                case "MailboxAnims":
                {
                    return MailboxAnims;
                }
                case "BigBearAnims":
                {
                    return BigBearAnims;
                }
                case "BaronAnims":
                {
                    return BaronAnims;
                }
                case "NorabAnims":
                {
                    return NorabAnims;
                }
                case "NoraAnims":
                {
                    return NoraAnims;
                }
                case "SmartleeAnims":
                {
                    return SmartleeAnims;
                }
                case "RoboBaronAnims":
                {
                    return RoboBaronAnims;
                }
                case "ElecornAnims":
                {
                    return ElecornAnims;
                }
                case "CrateMonsterAnims":
                {
                    return CrateMonsterAnims;
                }
                case "enemy_die":
                {
                    return enemy_die;
                }
                case "player_die":
                {
                    return player_die;
                }
                case "electric_attack":
                {
                    return electric_attack;
                }
                case "flame_attack":
                {
                    return flame_attack;
                }
                case "punch_attack":
                {
                    return punch_attack;
                }
                case "snap_attack":
                {
                    return snap_attack;
                }
                case "wet_attack":
                {
                    return wet_attack;
                }
                case "RobofoxAnims":
                {
                    return RobofoxAnims;
                }
                case "LaserAttackEffect":
                {
                    return LaserAttackEffect;
                }
                case "CorgiAnims":
                {
                    return CorgiAnims;
                }
                case "SpanielAnims":
                {
                    return SpanielAnims;
                }
                case "bark":
                {
                    return bark;
                }
                case "PostmanAnims":
                {
                    return PostmanAnims;
                }
            }
            return null;
        }

        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case "SlugAnimations":
                    return SlugAnimations;
                case "Porcupine1Animations":
                    return Porcupine1Animations;
                case "CrocBloc1Animations":
                    return CrocBloc1Animations;
                case "BombSnakeAnims":
                    return BombSnakeAnims;
                case "MoaiGuyAnims":
                    return MoaiGuyAnims;
                case "BearAnims":
                    return BearAnims;
                case "ClawstrichAnims":
                    return ClawstrichAnims;
                case "FurBallAnims":
                    return FurBallAnims;
                case "RoBucketAnims":
                    return RoBucketAnims;
                case "EggAnims":
                    return EggAnims;
                case "CrateAnims":
                    return CrateAnims;
                case "ShovelAnims":
                    return ShovelAnims;
                case "BiteAttackEffect":
                    return BiteAttackEffect;
                case "SpitAttackEffect":
                    return SpitAttackEffect;
                case "FireballAttackEffect":
                    return FireballAttackEffect;
                case "NeedleAttackEffect":
                    return NeedleAttackEffect;
                case "PunchAttackEffect":
                    return PunchAttackEffect;
                case "ShockAttackEffect":
                    return ShockAttackEffect;
                case "SlashAttackEffect":
                    return SlashAttackEffect;
                case "AuraAnimation":
                    return AuraAnimation;
                case "hammer_hit_1":
                    return hammer_hit_1;
                case "creatures_full":
                    return creatures_full;
                case "MailboxAnims":
                    return MailboxAnims;
                case "BigBearAnims":
                    return BigBearAnims;
                case "BaronAnims":
                    return BaronAnims;
                case "NorabAnims":
                    return NorabAnims;
                case "NoraAnims":
                    return NoraAnims;
                case "SmartleeAnims":
                    return SmartleeAnims;
                case "RoboBaronAnims":
                    return RoboBaronAnims;
                case "ElecornAnims":
                    return ElecornAnims;
                case "CrateMonsterAnims":
                    return CrateMonsterAnims;
                case "enemy_die":
                    return enemy_die;
                case "player_die":
                    return player_die;
                case "electric_attack":
                    return electric_attack;
                case "flame_attack":
                    return flame_attack;
                case "punch_attack":
                    return punch_attack;
                case "snap_attack":
                    return snap_attack;
                case "wet_attack":
                    return wet_attack;
                case "RobofoxAnims":
                    return RobofoxAnims;
                case "LaserAttackEffect":
                    return LaserAttackEffect;
                case "CorgiAnims":
                    return CorgiAnims;
                case "SpanielAnims":
                    return SpanielAnims;
                case "bark":
                    return bark;
                case "PostmanAnims":
                    return PostmanAnims;
            }
            return null;
        }

        #endregion

        public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
        {
            if (mIsPaused)
            {
                return false;
            }
            if (AbsoluteVisible == false)
            {
                return false;
            }
        
            if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
            {
                return false;
            }

            if (!cursor.IsOn(LayerProvidedByContainer))
            {
                return false;
            }

            if (cursor.IsOn3D(Circle, LayerProvidedByContainer))
            {
                return true;
            }
            if (MainSprite.Alpha != 0 && MainSprite.AbsoluteVisible &&  cursor.IsOn3D(MainSprite, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        public virtual bool WasClickedThisFrame(FlatRedBall.Gui.Cursor cursor)
        {
            return cursor.PrimaryClick && HasCursorOver(cursor);
        }

        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }


        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);


            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Circle);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(MainSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(AttackCircle);
            if (AuraSpriteInstance != null)
                AuraSpriteInstance.SetToIgnorePausing();


            CreepHealthAndBuffsInstance.SetToIgnorePausing();

        }

        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(MainSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(MainSprite, layerToMoveTo);
            if (AuraSpriteInstance != null)
                AuraSpriteInstance.MoveToLayer(layerToMoveTo);

            CreepHealthAndBuffsInstance.MoveToLayer(layerToMoveTo);

            LayerProvidedByContainer = layerToMoveTo;
        }


        #endregion
    }
}
