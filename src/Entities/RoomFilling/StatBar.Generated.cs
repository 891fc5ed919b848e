namespace NewBaron.Entities.RoomFilling
{
    public partial class StatBar : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
    {
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get;  set; }
        protected int mCurrentState;
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Empty = 2,
            Full = 3
        }
        
        public VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(VariableState), mCurrentState))
                {
                    return (VariableState)mCurrentState;
                }
                else
                {
                    return VariableState.Unknown;
                }
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.Empty:
                        if (Bar.Parent == null)
                        {
                            this.BarX = -38f;
                        }
                        else
                        {
                            Bar.RelativeX = -38f;
                        }
                        this.BarRightTexturePixel = 68f;
                        break;
                    case VariableState.Full:
                        if (Bar.Parent == null)
                        {
                            this.BarX = -4f;
                        }
                        else
                        {
                            Bar.RelativeX = -4f;
                        }
                        this.BarRightTexturePixel = 102f;
                        break;
                }
            }
        }
        public enum StatType
        {
            Uninitialized = 0,
            Unknown = 1,
            Attack = 2,
            Health = 3,
            Speed = 4,
            MissileAttack = 5,
            Skull = 6,
            Upgrade = 7
        }
        
        protected int mCurrentStatTypeState;
        public StatType CurrentStatTypeState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(StatType), mCurrentStatTypeState))
                {
                    return (StatType)mCurrentStatTypeState;
                }
                else
                {
                    return StatType.Unknown;
                }
            }
            set
            {
                mCurrentStatTypeState = (int)value;
                switch(CurrentStatTypeState)
                {
                    case StatType.Attack:
                        this.CombinedSpriteVisible = false;
                        this.JustBarSpriteVisible = true;
                        this.JustIconSpriteVisible = true;
                        this.JustIconSpriteCurrentChainName = "AttackSword";
                        if (JustIconSprite.Parent == null)
                        {
                            this.JustIconSpriteX = -51f;
                        }
                        else
                        {
                            JustIconSprite.RelativeX = -51f;
                        }
                        break;
                    case StatType.Health:
                        this.CombinedSpriteVisible = false;
                        this.JustBarSpriteVisible = true;
                        this.JustIconSpriteVisible = true;
                        this.JustIconSpriteCurrentChainName = "Health";
                        break;
                    case StatType.Speed:
                        this.CombinedSpriteVisible = false;
                        this.JustBarSpriteVisible = true;
                        this.JustIconSpriteVisible = true;
                        this.JustIconSpriteCurrentChainName = "Speed";
                        if (JustIconSprite.Parent == null)
                        {
                            this.JustIconSpriteX = -51f;
                        }
                        else
                        {
                            JustIconSprite.RelativeX = -51f;
                        }
                        break;
                    case StatType.MissileAttack:
                        this.CombinedSpriteVisible = false;
                        this.JustBarSpriteVisible = true;
                        this.JustIconSpriteVisible = true;
                        this.JustIconSpriteCurrentChainName = "AttackBowAndArrow";
                        break;
                    case StatType.Skull:
                        this.CombinedSpriteVisible = false;
                        this.JustBarSpriteVisible = true;
                        this.JustIconSpriteVisible = true;
                        this.JustIconSpriteCurrentChainName = "Skull";
                        if (JustIconSprite.Parent == null)
                        {
                            this.JustIconSpriteX = -60f;
                        }
                        else
                        {
                            JustIconSprite.RelativeX = -60f;
                        }
                        break;
                    case StatType.Upgrade:
                        this.CombinedSpriteVisible = false;
                        this.JustBarSpriteVisible = true;
                        this.JustIconSpriteVisible = true;
                        this.JustIconSpriteCurrentChainName = "Upgrade";
                        if (JustIconSprite.Parent == null)
                        {
                            this.JustIconSpriteX = -51f;
                        }
                        else
                        {
                            JustIconSprite.RelativeX = -51f;
                        }
                        break;
                }
            }
        }
        public float BarX
        {
            get
            {
                if (Bar.Parent == null)
                    return Bar.X;
                else
                    return Bar.RelativeX;
            }
            set
            {
                if (Bar.Parent == null)
                    Bar.X = value;
                else
                    Bar.RelativeX = value;
            }
        }
        public Microsoft.Xna.Framework.Graphics.Texture2D IconAndBackgroundSpriteTexture
        {
            get
            {
                return IconAndBackgroundSprite.Texture;
            }
            set
            {
                IconAndBackgroundSprite.Texture = value;
            }
        }
        private float mRatio = 1f;
        public event System.EventHandler BeforeRatioSet;
        public event System.EventHandler AfterRatioSet;
        public float Ratio
        {
            get
            {
                return mRatio;
            }
            set
            {
                if (BeforeRatioSet != null)
                    BeforeRatioSet(this, null);
                mRatio = value;
                if (AfterRatioSet != null)
                    AfterRatioSet(this, null);
            }
        }
        public float IconAndBackgroundSpriteX
        {
            get
            {
                if (IconAndBackgroundSprite.Parent == null)
                    return IconAndBackgroundSprite.X;
                else
                    return IconAndBackgroundSprite.RelativeX;
            }
            set
            {
                if (IconAndBackgroundSprite.Parent == null)
                    IconAndBackgroundSprite.X = value;
                else
                    IconAndBackgroundSprite.RelativeX = value;
            }
        }
        public float IconAndBackgroundSpriteY
        {
            get
            {
                if (IconAndBackgroundSprite.Parent == null)
                    return IconAndBackgroundSprite.Y;
                else
                    return IconAndBackgroundSprite.RelativeY;
            }
            set
            {
                if (IconAndBackgroundSprite.Parent == null)
                    IconAndBackgroundSprite.Y = value;
                else
                    IconAndBackgroundSprite.RelativeY = value;
            }
        }
        public bool CombinedSpriteVisible
        {
            get
            {
                return IconAndBackgroundSprite.Visible;
            }
            set
            {
                IconAndBackgroundSprite.Visible = value;
            }
        }
        public bool JustBarSpriteVisible
        {
            get
            {
                return JustBarSprite.Visible;
            }
            set
            {
                JustBarSprite.Visible = value;
            }
        }
        public bool JustIconSpriteVisible
        {
            get
            {
                return JustIconSprite.Visible;
            }
            set
            {
                JustIconSprite.Visible = value;
            }
        }
        public string JustIconSpriteCurrentChainName
        {
            get
            {
                return JustIconSprite.CurrentChainName;
            }
            set
            {
                JustIconSprite.CurrentChainName = value;
            }
        }
        public float JustIconSpriteX
        {
            get
            {
                if (JustIconSprite.Parent == null)
                    return JustIconSprite.X;
                else
                    return JustIconSprite.RelativeX;
            }
            set
            {
                if (JustIconSprite.Parent == null)
                    JustIconSprite.X = value;
                else
                    JustIconSprite.RelativeX = value;
            }
        }
        public float BarRightTexturePixel
        {
            get
            {
                return Bar.RightTexturePixel;
            }
            set
            {
                Bar.RightTexturePixel = value;
            }
        }
        
        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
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
        public bool IgnoresParentVisibility
        {
            get;
            set;
        }
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || ((FlatRedBall.Graphics.IVisible)Parent).AbsoluteVisible);
            }
        }
        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (this.Parent != null && this.Parent is FlatRedBall.Graphics.IVisible)
                {
                    return (FlatRedBall.Graphics.IVisible)this.Parent;
                }
                return null;
            }
        }
        
        protected static FlatRedBall.Scene SceneFile;
        private FlatRedBall.Scene EntireScene;
        private FlatRedBall.Sprite IconAndBackgroundSprite;
        private FlatRedBall.Sprite JustBarSprite;
        private FlatRedBall.Sprite Bar;
        private FlatRedBall.Sprite JustIconSprite;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;
        protected static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full;
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
        private static object mLockObject = new object();
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
        public StatBar () : 
                this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }
        public StatBar (string contentManagerName) : 
                this(contentManagerName, true)
        {
        }
        public StatBar (string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }
        protected virtual void InitializeEntity (bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            EntireScene = SceneFile.Clone();
            for (int i = 0; i < EntireScene.Texts.Count; i++)
            {
                EntireScene.Texts[i].DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(EntireScene.Texts[i].DisplayText);
                EntireScene.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
            }
            IconAndBackgroundSprite = this.EntireScene.Sprites.FindByName("IconSprite");
            JustBarSprite = new FlatRedBall.Sprite();
            JustBarSprite.Name = "JustBarSprite";
            Bar = this.EntireScene.Sprites.FindByName("bar_meter1");
            JustIconSprite = new FlatRedBall.Sprite();
            JustIconSprite.Name = "JustIconSprite";
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            EntireScene.AddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(JustBarSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(JustIconSprite, LayerProvidedByContainer);
        }
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            EntireScene.AddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(JustBarSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(JustIconSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
        public virtual void Activity ()
        {
            CustomActivity();
            EntireScene.ManageAll();
        }
        public virtual void Destroy ()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);
            if (IconAndBackgroundSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(IconAndBackgroundSprite);
            }
            if (EntireScene != null)
            {
                EntireScene.RemoveFromManagers(ContentManagerName != "Global");
            }
            if (JustBarSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(JustBarSprite);
            }
            if (Bar != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(Bar);
            }
            if (JustIconSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(JustIconSprite);
            }
            CustomDestroy();
        }
        public virtual void PostInitialize ()
        {
            var oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.AfterRatioSet += this.OnAfterRatioSet;
            if (IconAndBackgroundSprite.Parent == null)
            {
                IconAndBackgroundSprite.AttachTo(this, false);
            }
            this.EntireScene.CopyAbsoluteToRelative(false);
            this.EntireScene.AttachAllDetachedTo(this, false);
            if (JustBarSprite.Parent == null)
            {
                JustBarSprite.CopyAbsoluteToRelative();
                JustBarSprite.AttachTo(this, false);
            }
            JustBarSprite.Texture = creatures_full;
            JustBarSprite.TextureScale = 2f;
            if (JustBarSprite.Parent == null)
            {
                JustBarSprite.X = -9f;
            }
            else
            {
                JustBarSprite.RelativeX = -9f;
            }
            if (JustBarSprite.Parent == null)
            {
                JustBarSprite.Y = 4f;
            }
            else
            {
                JustBarSprite.RelativeY = 4f;
            }
            if (JustBarSprite.Parent == null)
            {
                JustBarSprite.Z = 0f;
            }
            else
            {
                JustBarSprite.RelativeZ = 0f;
            }
            JustBarSprite.BottomTexturePixel = 2038f;
            JustBarSprite.LeftTexturePixel = 664f;
            JustBarSprite.TopTexturePixel = 2028f;
            JustBarSprite.RightTexturePixel = 705f;
            if (Bar.Parent == null)
            {
                Bar.AttachTo(this, false);
            }
            if (Bar.Parent == null)
            {
                Bar.Z = 0.1f;
            }
            else
            {
                Bar.RelativeZ = 0.1f;
            }
            if (JustIconSprite.Parent == null)
            {
                JustIconSprite.CopyAbsoluteToRelative();
                JustIconSprite.AttachTo(this, false);
            }
            JustIconSprite.AnimationChains = AnimationChainListFile;
            JustIconSprite.TextureScale = 2f;
            if (JustIconSprite.Parent == null)
            {
                JustIconSprite.X = -50f;
            }
            else
            {
                JustIconSprite.RelativeX = -50f;
            }
            if (JustIconSprite.Parent == null)
            {
                JustIconSprite.Y = 4f;
            }
            else
            {
                JustIconSprite.RelativeY = 4f;
            }
            if (JustIconSprite.Parent == null)
            {
                JustIconSprite.Z = 0f;
            }
            else
            {
                JustIconSprite.RelativeZ = 0f;
            }
            JustIconSprite.UseAnimationRelativePosition = false;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }
        public virtual void RemoveFromManagers ()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (IconAndBackgroundSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(IconAndBackgroundSprite);
            }
            if (EntireScene != null)
            {
                EntireScene.RemoveFromManagers(false);
            }
            if (JustBarSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(JustBarSprite);
            }
            if (Bar != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(Bar);
            }
            if (JustIconSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(JustIconSprite);
            }
        }
        public virtual void AssignCustomVariables (bool callOnContainedElements)
        {
            JustBarSprite.Texture = creatures_full;
            JustBarSprite.TextureScale = 2f;
            if (JustBarSprite.Parent == null)
            {
                JustBarSprite.X = -9f;
            }
            else
            {
                JustBarSprite.RelativeX = -9f;
            }
            if (JustBarSprite.Parent == null)
            {
                JustBarSprite.Y = 4f;
            }
            else
            {
                JustBarSprite.RelativeY = 4f;
            }
            if (JustBarSprite.Parent == null)
            {
                JustBarSprite.Z = 0f;
            }
            else
            {
                JustBarSprite.RelativeZ = 0f;
            }
            JustBarSprite.BottomTexturePixel = 2038f;
            JustBarSprite.LeftTexturePixel = 664f;
            JustBarSprite.TopTexturePixel = 2028f;
            JustBarSprite.RightTexturePixel = 705f;
            if (Bar.Parent == null)
            {
                Bar.Z = 0.1f;
            }
            else
            {
                Bar.RelativeZ = 0.1f;
            }
            JustIconSprite.AnimationChains = AnimationChainListFile;
            JustIconSprite.TextureScale = 2f;
            if (JustIconSprite.Parent == null)
            {
                JustIconSprite.X = -50f;
            }
            else
            {
                JustIconSprite.RelativeX = -50f;
            }
            if (JustIconSprite.Parent == null)
            {
                JustIconSprite.Y = 4f;
            }
            else
            {
                JustIconSprite.RelativeY = 4f;
            }
            if (JustIconSprite.Parent == null)
            {
                JustIconSprite.Z = 0f;
            }
            else
            {
                JustIconSprite.RelativeZ = 0f;
            }
            JustIconSprite.UseAnimationRelativePosition = false;
            if (this.Parent == null)
            {
                this.X = 0f;
            }
            else
            {
                this.RelativeX = 0f;
            }
            if (this.Parent == null)
            {
                this.Y = 2f;
            }
            else
            {
                this.RelativeY = 2f;
            }
            if (this.Parent == null)
            {
                this.Z = 0f;
            }
            else if (this.Parent is FlatRedBall.Camera)
            {
                this.RelativeZ = -40f;
            }
            else
            {
                this.RelativeZ = 0f;
            }
            this.Visible = true;
            this.Ratio = 1f;
            this.IconAndBackgroundSpriteX = -2f;
            this.JustIconSpriteX = -50f;
        }
        public virtual void ConvertToManuallyUpdated ()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            this.EntireScene.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(JustBarSprite);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(JustIconSprite);
        }
        public static void LoadStaticContent (string contentManagerName)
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
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("StatBarStaticUnload", UnloadStaticContent);
                        // We only want to register the unload if we're using a
                        // different content manager than global
	                    mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/roomfilling/statbar/scenefile.scnx", ContentManagerName);
                AnimationChainListFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/roomfilling/statbar/animationchainlistfile.achx", ContentManagerName);
                creatures_full = NewBaron.GlobalContent.creatures_full;
            }
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent ()
        {
        }
        public static VariableState LoadingState { get; set; } = VariableState.Uninitialized;
        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case VariableState.Empty:
                    if (Bar.Parent != null)
                    {
                        Bar.RelativeXVelocity = (-38f - Bar.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        Bar.XVelocity = (-38f - Bar.X) / (float)secondsToTake;
                    }
                    break;
                case VariableState.Full:
                    if (Bar.Parent != null)
                    {
                        Bar.RelativeXVelocity = (-4f - Bar.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        Bar.XVelocity = (-4f - Bar.X) / (float)secondsToTake;
                    }
                    break;
            }
            FlatRedBall.Instructions.DelegateInstruction<VariableState> instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case VariableState.Empty:
                    if (Bar.Parent != null)
                    {
                        Bar.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        Bar.XVelocity = 0f;
                    }
                    break;
                case VariableState.Full:
                    if (Bar.Parent != null)
                    {
                        Bar.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        Bar.XVelocity = 0f;
                    }
                    break;
            }
            CurrentState = stateToStop;
        }
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            bool setmBarRelativeXFirstValue = true;
            bool setmBarRelativeXSecondValue = true;
            float mBarRelativeXFirstValue= 0;
            float mBarRelativeXSecondValue= 0;
            bool setBarRightTexturePixelFirstValue = true;
            bool setBarRightTexturePixelSecondValue = true;
            float BarRightTexturePixelFirstValue= 0;
            float BarRightTexturePixelSecondValue= 0;
            switch(firstState)
            {
                case VariableState.Empty:
                    mBarRelativeXFirstValue = -38f;
                    BarRightTexturePixelFirstValue = 68f;
                    break;
                case VariableState.Full:
                    mBarRelativeXFirstValue = -4f;
                    BarRightTexturePixelFirstValue = 102f;
                    break;
            }
            switch(secondState)
            {
                case VariableState.Empty:
                    mBarRelativeXSecondValue = -38f;
                    BarRightTexturePixelSecondValue = 68f;
                    break;
                case VariableState.Full:
                    mBarRelativeXSecondValue = -4f;
                    BarRightTexturePixelSecondValue = 102f;
                    break;
            }
            if (setmBarRelativeXFirstValue && setmBarRelativeXSecondValue)
            {
                if (Bar.Parent != null)
                {
                    Bar.RelativeX = mBarRelativeXFirstValue * (1 - interpolationValue) + mBarRelativeXSecondValue * interpolationValue;
                }
                else
                {
                    this.BarX = mBarRelativeXFirstValue * (1 - interpolationValue) + mBarRelativeXSecondValue * interpolationValue;
                }
            }
            if (setBarRightTexturePixelFirstValue && setBarRightTexturePixelSecondValue)
            {
                this.BarRightTexturePixel = BarRightTexturePixelFirstValue * (1 - interpolationValue) + BarRightTexturePixelSecondValue * interpolationValue;
            }
            if (interpolationValue < 1)
            {
                mCurrentState = (int)firstState;
            }
            else
            {
                mCurrentState = (int)secondState;
            }
        }
        public FlatRedBall.Instructions.Instruction InterpolateToState (StatType stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case StatType.Attack:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = (-51f - JustIconSprite.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = (-51f - JustIconSprite.X) / (float)secondsToTake;
                    }
                    break;
                case StatType.Speed:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = (-51f - JustIconSprite.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = (-51f - JustIconSprite.X) / (float)secondsToTake;
                    }
                    break;
                case StatType.Skull:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = (-60f - JustIconSprite.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = (-60f - JustIconSprite.X) / (float)secondsToTake;
                    }
                    break;
                case StatType.Upgrade:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = (-51f - JustIconSprite.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = (-51f - JustIconSprite.X) / (float)secondsToTake;
                    }
                    break;
            }
            FlatRedBall.Instructions.DelegateInstruction<StatType> instruction = new FlatRedBall.Instructions.DelegateInstruction<StatType>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (StatType stateToStop)
        {
            switch(stateToStop)
            {
                case StatType.Attack:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = 0f;
                    }
                    break;
                case StatType.Speed:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = 0f;
                    }
                    break;
                case StatType.Skull:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = 0f;
                    }
                    break;
                case StatType.Upgrade:
                    if (JustIconSprite.Parent != null)
                    {
                        JustIconSprite.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        JustIconSprite.XVelocity = 0f;
                    }
                    break;
            }
            CurrentStatTypeState = stateToStop;
        }
        public void InterpolateBetween (StatType firstState, StatType secondState, float interpolationValue)
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            bool setmJustIconSpriteRelativeXFirstValue = true;
            bool setmJustIconSpriteRelativeXSecondValue = true;
            float mJustIconSpriteRelativeXFirstValue= 0;
            float mJustIconSpriteRelativeXSecondValue= 0;
            switch(firstState)
            {
                case StatType.Attack:
                    if (interpolationValue < 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteCurrentChainName = "AttackSword";
                    }
                    mJustIconSpriteRelativeXFirstValue = -51f;
                    break;
                case StatType.Health:
                    if (interpolationValue < 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Health";
                    }
                    break;
                case StatType.Speed:
                    if (interpolationValue < 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Speed";
                    }
                    mJustIconSpriteRelativeXFirstValue = -51f;
                    break;
                case StatType.MissileAttack:
                    if (interpolationValue < 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteCurrentChainName = "AttackBowAndArrow";
                    }
                    break;
                case StatType.Skull:
                    if (interpolationValue < 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Skull";
                    }
                    mJustIconSpriteRelativeXFirstValue = -60f;
                    break;
                case StatType.Upgrade:
                    if (interpolationValue < 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Upgrade";
                    }
                    mJustIconSpriteRelativeXFirstValue = -51f;
                    break;
            }
            switch(secondState)
            {
                case StatType.Attack:
                    if (interpolationValue >= 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteCurrentChainName = "AttackSword";
                    }
                    mJustIconSpriteRelativeXSecondValue = -51f;
                    break;
                case StatType.Health:
                    if (interpolationValue >= 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Health";
                    }
                    break;
                case StatType.Speed:
                    if (interpolationValue >= 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Speed";
                    }
                    mJustIconSpriteRelativeXSecondValue = -51f;
                    break;
                case StatType.MissileAttack:
                    if (interpolationValue >= 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteCurrentChainName = "AttackBowAndArrow";
                    }
                    break;
                case StatType.Skull:
                    if (interpolationValue >= 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Skull";
                    }
                    mJustIconSpriteRelativeXSecondValue = -60f;
                    break;
                case StatType.Upgrade:
                    if (interpolationValue >= 1)
                    {
                        this.CombinedSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustBarSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.JustIconSpriteCurrentChainName = "Upgrade";
                    }
                    mJustIconSpriteRelativeXSecondValue = -51f;
                    break;
            }
            if (setmJustIconSpriteRelativeXFirstValue && setmJustIconSpriteRelativeXSecondValue)
            {
                if (JustIconSprite.Parent != null)
                {
                    JustIconSprite.RelativeX = mJustIconSpriteRelativeXFirstValue * (1 - interpolationValue) + mJustIconSpriteRelativeXSecondValue * interpolationValue;
                }
                else
                {
                    this.JustIconSpriteX = mJustIconSpriteRelativeXFirstValue * (1 - interpolationValue) + mJustIconSpriteRelativeXSecondValue * interpolationValue;
                }
            }
            if (interpolationValue < 1)
            {
                mCurrentStatTypeState = (int)firstState;
            }
            else
            {
                mCurrentStatTypeState = (int)secondState;
            }
        }
        public static void PreloadStateContent (VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case VariableState.Empty:
                    break;
                case VariableState.Full:
                    break;
            }
        }
        public static void PreloadStateContent (StatType state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case StatType.Attack:
                    break;
                case StatType.Health:
                    break;
                case StatType.Speed:
                    break;
                case StatType.MissileAttack:
                    break;
                case StatType.Skull:
                    break;
                case StatType.Upgrade:
                    break;
            }
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                case  "AnimationChainListFile":
                    return AnimationChainListFile;
                case  "creatures_full":
                    return creatures_full;
            }
            return null;
        }
        public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                case  "AnimationChainListFile":
                    return AnimationChainListFile;
                case  "creatures_full":
                    return creatures_full;
            }
            return null;
        }
        object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                case  "AnimationChainListFile":
                    return AnimationChainListFile;
                case  "creatures_full":
                    return creatures_full;
            }
            return null;
        }
        protected bool mIsPaused;
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
        public virtual void SetToIgnorePausing ()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.IconAndBackgroundSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.EntireScene);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.JustBarSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Bar);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.JustIconSprite);
        }
        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(EntireScene);
            }
            EntireScene.AddToManagers(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(JustBarSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(JustBarSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(JustIconSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(JustIconSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
