using System;

using System.Collections.Generic;
using FlatRedBall.IO;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Instructions.Reflection;

using Microsoft.Xna.Framework; using Microsoft.Xna.Framework.Graphics;


#if FRB_MDX
using Vector3 = Microsoft.DirectX.Vector3;
using Vector2 = Microsoft.DirectX.Vector2;
using Color = System.Drawing.Color;
using Texture2D = Microsoft.DirectX.Direct3D.Texture;
#else


#endif

#if !FRB_MDX && true
using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using keys = Microsoft.Xna.Framework.Input.Keys;
#endif

#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using Microsoft.Xna.Framework.Input;
#endif

using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;

using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.RoomFilling
{
    public class FullPortrait : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
    {
        #region Enums

        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1, 
            Ability = 2,
            Creep = 3
        }


        #endregion

        #region Static Fields

        protected static FlatRedBall.Graphics.Animation.AnimationChainList AbilityAnimationChains;

        #endregion

        #region Fields

        private FlatRedBall.Sprite Sprite;

        public event System.EventHandler BeforeSpriteTextureSet;
        public event System.EventHandler AfterSpriteTextureSet;
        public event System.EventHandler BeforeEnemyInfoSet;
        public event System.EventHandler AfterEnemyInfoSet;
        public event System.EventHandler BeforeAbilityInfoSet;
        public event System.EventHandler AfterAbilityInfoSet;
        private NewBaron.DataTypes.EnemyInfo mEnemyInfo;
        private NewBaron.DataTypes.AbilityInfo mAbilityInfo;
        protected int mCurrentState = 0;


        #endregion

        #region Properties

        public static string ContentManagerName
        {
            get;
            set;
        }

        public FullPortrait.VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(FullPortrait.VariableState), mCurrentState))
                {
                    return (FullPortrait.VariableState)mCurrentState;
                }
                else
                {
                    return FullPortrait.VariableState.Unknown;
                }
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case  FullPortrait.VariableState.Ability:
                        SpriteAnimationChains = AbilityAnimationChains;
                        break;
                }
            }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D SpriteTexture
        {
            get { return Sprite.Texture; }
            set
            {
                if (BeforeSpriteTextureSet != null)
                    BeforeSpriteTextureSet(this, null);
                Sprite.Texture = value;
                if (AfterSpriteTextureSet != null)
                    AfterSpriteTextureSet(this, null);
            }
        }
        public float SpritePixelSize
        {
            get { return Sprite.PixelSize; }
            set { Sprite.PixelSize = value; }
        }

        public NewBaron.DataTypes.EnemyInfo EnemyInfo
        {
            get { return mEnemyInfo; }
            set
            {
                if (BeforeEnemyInfoSet != null)
                    BeforeEnemyInfoSet(this, null);
                mEnemyInfo = value;
                if (AfterEnemyInfoSet != null)
                    AfterEnemyInfoSet(this, null);
            }
        }
        public NewBaron.DataTypes.AbilityInfo AbilityInfo
        {
            get { return mAbilityInfo; }
            set
            {
                if (BeforeAbilityInfoSet != null)
                    BeforeAbilityInfoSet(this, null);
                mAbilityInfo = value;
                if (AfterAbilityInfoSet != null)
                    AfterAbilityInfoSet(this, null);
            }
        }
        public FlatRedBall.Graphics.Animation.AnimationChainList SpriteAnimationChains
        {
            get { return Sprite.AnimationChains; }
            set { Sprite.AnimationChains = value; }
        }

        #endregion

        #region Events

        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
        protected bool mVisible = true;
        public virtual bool Visible
        {
            get { return mVisible; }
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
        { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                if (Visible == false)
                {
                    return false;
                }
                else
                {
                    if (Parent == null || IgnoresParentVisibility)
                    {
                        return true;
                    }
                    else if (Parent is FlatRedBall.Graphics.IVisible && (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible == false)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is FlatRedBall.Graphics.IVisible)
                {
                    return Parent as FlatRedBall.Graphics.IVisible;
                }
                else
                {
                    return null;
                }
            }
        }


        #endregion

        #region Methods

        public FullPortrait()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }
        public FullPortrait(string contentManagerName) :
            this(contentManagerName, true)
        {
        }
        public FullPortrait(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);


            Sprite = new FlatRedBall.Sprite();
            Sprite.Name = "Sprite";


            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(Sprite, LayerProvidedByContainer);
        }

        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(Sprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        public virtual void Activity()
        {
            CustomActivity();
        }

        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);

            if(Sprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(Sprite);
            }
            CustomDestroy();
        }
        
        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.AfterEnemyInfoSet += OnAfterEnemyInfoSet;
            this.AfterSpriteTextureSet += OnAfterSpriteTextureSet;
            this.AfterAbilityInfoSet += OnAfterAbilityInfoSet;
            if (Sprite.Parent == null)
            {
                Sprite.CopyAbsoluteToRelative();
                Sprite.AttachTo(this, false);
            }
            Sprite.AnimationChains = AbilityAnimationChains;
            Sprite.CurrentChainName = "DirectDamageSpell";
            Sprite.UseAnimationRelativePosition = false;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue =
                oldShapeManagerSuppressAdd;
        }
        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (Sprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(Sprite);
            }

        }
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            Sprite.AnimationChains = AbilityAnimationChains;
            Sprite.CurrentChainName = "DirectDamageSpell";
            Sprite.UseAnimationRelativePosition = false;
            if (Parent == null)
            {
                this.X = 0f;
            }
            else
            {
                this.RelativeX = 0f;
            }
            if (Parent == null)
            {
                this.Y = 0f;
            }
            else
            {
                this.RelativeY = 0f;
            }
        
            if (Parent == null)
            {
                this.Z = 0f;
            }
            else if (Parent is FlatRedBall.Camera)
            {
                this.RelativeZ = -40f;
            }
            else
            {
                this.RelativeZ = 0f;
            }
            SpritePixelSize = 1f;
            EnemyInfo = null;
        }
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.Sprite);
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("FullPortraitStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }



                AbilityAnimationChains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/generalgui/buildmenu/iconframe/abilityanimationchains.achx", ContentManagerName);

            }
            CustomLoadStaticContent(contentManagerName);
        }

        #region static Unload Methods
        public static void UnloadStaticContent()
        {

        }

        private static object mLockObject = new object();
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new List<string>();
        #endregion

        private static System.Collections.Generic.List<String> LoadedContentManagers = new System.Collections.Generic.List<string>();
        static FullPortrait.VariableState mLoadingState = FullPortrait.VariableState.Uninitialized;
        public static FullPortrait.VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }
        public FlatRedBall.Instructions.Instruction InterpolateToState(FullPortrait.VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  FullPortrait.VariableState.Ability:
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<FullPortrait.VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation(FullPortrait.VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case  FullPortrait.VariableState.Ability:
                    break;
            }
            CurrentState = stateToStop;
        }
        public void InterpolateBetween(FullPortrait.VariableState firstState, FullPortrait.VariableState secondState, float interpolationValue)
        {
            #if DEBUG
            if(float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            switch(firstState)
            {
                case  FullPortrait.VariableState.Ability:
                    if (interpolationValue < 1)
                    {
                        SpriteAnimationChains = AbilityAnimationChains;
                    }
                    break;
                case  FullPortrait.VariableState.Creep:
                    break;
            }

            switch(secondState)
            {
                case  FullPortrait.VariableState.Ability:
                    if (interpolationValue >= 1)
                    {
                        SpriteAnimationChains = AbilityAnimationChains;
                    }
                    break;
                case  FullPortrait.VariableState.Creep:
                    break;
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

        public static void PreloadStateContent(FullPortrait.VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            switch(state)
            {
                case  FullPortrait.VariableState.Ability:
                    object throwaway = AbilityAnimationChains;
                    break;
            }
        }

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch (memberName)
            {
                case "AbilityAnimationChains":
                    return AbilityAnimationChains;
            }
            return null;
        }
        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "AbilityAnimationChains":
                    return AbilityAnimationChains;
            }
            return null;
        }
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case "AbilityAnimationChains":
                    return AbilityAnimationChains;
            }
            return null;
        }
        private void CustomInitialize()
        {
        }
        private void CustomActivity()
        {
        }
        private void CustomDestroy()
        {
        }
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        private void OnAfterEnemyInfoSet(object sender, System.EventArgs e)
        {
            NewBaron.DataTypes.EnemyInfo setValue = this.EnemyInfo;
            if (this.EnemyInfo == null)
            {
                this.Visible = false;
                return;
            }
            else
            {
                this.Visible = true;
            }
            Sprite.AnimationChains = NewBaron.Entities.GameScreen.CreepBase.GetAnimationChainFor(setValue);
            Sprite.CurrentChainName = "WalkRight";
            Sprite.CurrentFrameIndex = 0;
            Sprite.UpdateToCurrentAnimationFrame();
            this.Sprite.Animate = true;
            Sprite.UseAnimationRelativePosition = false;
            Sprite.RelativeX = this.EnemyInfo.HorizontalEncyclopediaOffset;
            Sprite.RelativeY = this.EnemyInfo.VerticalEncyclopediaOffset;
        }
        private void OnAfterSpriteTextureSet(object sender, System.EventArgs e)
        {
                    if (SpriteTexture == null)
                    {
                        this.Sprite.ScaleX = 32f;
                        this.Sprite.ScaleY = 32f;
                    }
        }
        private void OnAfterAbilityInfoSet(object sender, System.EventArgs e)
        {
            if (AbilityInfo != null)
            {
                NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
                this.Visible = true;
                this.CurrentState = NewBaron.Entities.RoomFilling.FullPortrait.VariableState.Ability;
                Sprite.CurrentChainName = AbilityInfo.Name;
                Sprite.CurrentFrameIndex = 0;
                Sprite.UpdateToCurrentAnimationFrame();
                this.Sprite.Animate = false;
                Sprite.RelativeX = AbilityInfo.HorizontalEncyclopediaOffset;
                Sprite.RelativeY = AbilityInfo.VerticalEncyclopediaOffset;
            }
        }
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause (instructions);
            this.mIsPaused = true;
        }
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Sprite);
        }
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(Sprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(Sprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion
        protected bool mIsPaused;
    }
    public static class FullPortraitExtensionMethods
    {
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<FullPortrait> list, bool value)
        {
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
