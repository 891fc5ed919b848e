using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
#if FRB_MDX
using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
#endif
#if FRB_XNA || SILVERLIGHT
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Matrix = Microsoft.Xna.Framework.Matrix;
#endif
using Color = Microsoft.Xna.Framework.Color;



namespace NewBaron.Entities.GameScreen
{
    public class CreepHealthAndBuffs : PositionedObject, IDestroyable, IVisible
    {
        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }


        #region Enums
        
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            MaxHealth0,
            MaxHealth100
        }

        #endregion
        

        #region Variables
        
        protected Layer LayerProvidedByContainer;

        protected int mCurrentState = (int)CreepHealthAndBuffs.VariableState.Uninitialized;
        #endregion

        #region Events
        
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

        // Generated Events
        
        private void OnAfterMaxHealthSet (object sender, EventArgs e)
        {
            // When all these change simultaneously it becomes easiest just to compute the relative
            // ratio.  If these need to be explosed as actual entity variables, we'll reconsider.
            float maxSize = MaxHealth / 100.0f;

            this.InterpolateBetween(VariableState.MaxHealth0, VariableState.MaxHealth100, maxSize);

            UpdateHealthBar();
        }

        private void OnAfterCurrentHealthSet (object sender, EventArgs e)
        {
            UpdateHealthBar();
        }

        private void UpdateHealthBar()
        {
            if (this.MaxHealth != 0)
            {
                float mainBgSpriteOffset = -MainBackgroundSprite.ScaleX + 0f;

                float healthRatio = CurrentHealth / MaxHealth;

                // Constrain the ratio at 1. We could normally lose more bars than we have if we get a DoT that goes beyond the first creep that dies
                // probably should be constrained elsewhere
                healthRatio = Math.Min(1.0f, healthRatio);

                if (!float.IsNaN(healthRatio))
                {
                    HealthBar.ScaleX = -mainBgSpriteOffset * healthRatio;
                    HealthBar.RelativeX = mainBgSpriteOffset + HealthBar.ScaleX;
                }
            }
        }

        private void OnAfterNumberOfBuffsSet (object sender, EventArgs e)
        {
            for (int i = 0; i < Buffs.Count; i++)
            {
                bool isVisible = Buffs[i].Visible;
                bool shouldBeVisible = i < NumberOfBuffs;
                if (isVisible != shouldBeVisible)
                {
                    Buffs[i].Visible = shouldBeVisible;
                    if (shouldBeVisible)
                    {
                        SpriteManager.AddToLayer(Buffs[i], LayerProvidedByContainer);
                    }
                    else
                    {
                        // We don't want to destroy this, but just remove it from SpriteManager
                        SpriteManager.RemoveSpriteOneWay(Buffs[i]);
                    }
                }
            }
        }

        private void OnAfterNumberOfDebuffsSet (object sender, EventArgs e)
        {
            for (int i = 0; i < Debuffs.Count; i++)
            {
                bool isVisible = Debuffs[i].Visible;
                bool shouldBeVisible = i < NumberOfDebuffs;
                if (isVisible != shouldBeVisible)
                {
                    Debuffs[i].Visible = shouldBeVisible;
                    if (shouldBeVisible)
                    {
                        SpriteManager.AddToLayer(Debuffs[i], LayerProvidedByContainer);
                    }
                    else
                    {
                        // We don't want to destroy this, but just remove it from SpriteManager
                        SpriteManager.RemoveSpriteOneWay(Debuffs[i]);
                    }
                }
            }
        }

        #endregion

        #region Properties

        public CreepHealthAndBuffs.VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(CreepHealthAndBuffs.VariableState), mCurrentState) == false)
                {
                    return CreepHealthAndBuffs.VariableState.Unknown;
                }
                else
                {
                    return (CreepHealthAndBuffs.VariableState)mCurrentState;
                }
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case CreepHealthAndBuffs.VariableState.MaxHealth0:
                        this.MainBackgroundSpriteScaleX = 0f;
                        
                            if (this.LeftCap.Parent == null)
                            {
                                this.LeftCapX = -.125f;
                            }
                            else
                            {
                                this.LeftCap.RelativeX = -.125f;
                            }
                        
                            if (this.RightCap.Parent == null)
                            {
                                this.RightCapX = .125f;
                            }
                            else
                            {
                                this.RightCap.RelativeX = .125f;
                            }
                        break;
                    case CreepHealthAndBuffs.VariableState.MaxHealth100:
                        this.MainBackgroundSpriteScaleX = 1.5f;
                        
                            if (this.LeftCap.Parent == null)
                            {
                                this.LeftCapX = -1.625f;
                            }
                            else
                            {
                                this.LeftCap.RelativeX = -1.625f;
                            }
                        
                            if (this.RightCap.Parent == null)
                            {
                                this.RightCapX = 1.625f;
                            }
                            else
                            {
                                this.RightCap.RelativeX = 1.625f;
                            }
                        break;
                }
            }
        }

        public event EventHandler BeforeMaxHealthSet;
        public event EventHandler AfterMaxHealthSet;

        float mMaxHealth;
        public float MaxHealth
        {
            get { return mMaxHealth; }
            set
            {
                if(BeforeMaxHealthSet != null)
                    BeforeMaxHealthSet(this, null);
                mMaxHealth = value;
                if(AfterMaxHealthSet != null)
                    AfterMaxHealthSet(this, null);
            }
        }
        public event EventHandler BeforeCurrentHealthSet;
        public event EventHandler AfterCurrentHealthSet;

        float mCurrentHealth;
        public float CurrentHealth
        {
            get { return mCurrentHealth; }
            set
            {
                if(BeforeCurrentHealthSet != null)
                    BeforeCurrentHealthSet(this, null);
                mCurrentHealth = value;
                if(AfterCurrentHealthSet != null)
                    AfterCurrentHealthSet(this, null);
            }
        }
        public event EventHandler BeforeNumberOfBuffsSet;
        public event EventHandler AfterNumberOfBuffsSet;

        int mNumberOfBuffs;
        public int NumberOfBuffs
        {
            get { return mNumberOfBuffs; }
            set
            {
                if(BeforeNumberOfBuffsSet != null)
                    BeforeNumberOfBuffsSet(this, null);
                mNumberOfBuffs = value;
                if(AfterNumberOfBuffsSet != null)
                    AfterNumberOfBuffsSet(this, null);
            }
        }
        public event EventHandler BeforeNumberOfDebuffsSet;
        public event EventHandler AfterNumberOfDebuffsSet;

        int mNumberOfDebuffs;
        public int NumberOfDebuffs
        {
            get { return mNumberOfDebuffs; }
            set
            {
                if(BeforeNumberOfDebuffsSet != null)
                    BeforeNumberOfDebuffsSet(this, null);
                mNumberOfDebuffs = value;
                if(AfterNumberOfDebuffsSet != null)
                    AfterNumberOfDebuffsSet(this, null);
            }
        }
        public float MainBackgroundSpriteScaleX
        {
            get
            {
                return this.MainBackgroundSprite.ScaleX;
            }
            set
            {
                this.MainBackgroundSprite.ScaleX = value;
            }
        }
        public float LeftCapX
        {
            get
            {
                if (this.LeftCap.Parent == null)
                {
                    return this.LeftCap.X;
                }
                else
                {
                    return this.LeftCap.RelativeX;
                }
            }
            set
            {
                if (this.LeftCap.Parent == null)
                {
                    this.LeftCap.X = value;
                }
                else
                {
                    this.LeftCap.RelativeX = value;
                }
            }
        }
        public float RightCapX
        {
            get
            {
                if (this.RightCap.Parent == null)
                {
                    return this.RightCap.X;
                }
                else
                {
                    return this.RightCap.RelativeX;
                }
            }
            set
            {
                if (this.RightCap.Parent == null)
                {
                    this.RightCap.X = value;
                }
                else
                {
                    this.RightCap.RelativeX = value;
                }
            }
        }
        // This is made static so that all instances can share the same file.
        // This is used when the object is added to managers in a "ref" state.
        protected static Scene SceneFile;
        
        // This is made static so that all instances can share the same file.
        // This is used when the object is added to managers in a "ref" state.
        protected static AnimationChainList BackgroundAnimationChains;
        
        Sprite RightCap;
        
        Sprite LeftCap;
        
        Sprite MainBackgroundSprite;
        
        Scene EntireScene;
        
        Sprite HealthBar;
        
        PositionedObjectList<Sprite> Buffs;
        
        Sprite Buff1;
        
        Sprite Buff2;
        
        Sprite Buff3;
        
        Sprite Buff4;
        
        Sprite Buff5;
        
        PositionedObjectList<Sprite> Debuffs;
        
        Sprite Debuff1;
        
        Sprite Debuff2;
        
        Sprite Debuff3;
        
        Sprite Debuff4;
        
        Sprite Debuff5;
        
        protected bool mVisible= true;
        
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if(BeforeVisibleSet != null)
                    BeforeVisibleSet(this, null);
                mVisible = value;
                if(AfterVisibleSet != null)
                    AfterVisibleSet(this, null);
            }
        }
        public bool IgnoresParentVisibility { get; set; }
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }
        IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }


        public CreepHealthAndBuffs()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public CreepHealthAndBuffs(string contentManagerName)
            : this(contentManagerName, true)
        {
        }


        #endregion

        #region Constructors

        protected bool mIsPaused = false;

        public CreepHealthAndBuffs(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            this.InitializeEntity(addToManagers);
        }

        #endregion

        protected virtual void InitializeEntity(bool addToManagers)
        {
            CreepHealthAndBuffs.LoadStaticContent(ContentManagerName);
            
            EntireScene = SceneFile.Clone();

            for (int i = 0; i < EntireScene.Texts.Count; i++)
            {
                Text item = EntireScene.Texts[i];
                item.DisplayText = LocalizationManager.Translate(item.DisplayText);
                item.AdjustPositionForPixelPerfectDrawing = true;
            }

            
            RightCap = new FlatRedBall.Sprite();
            RightCap.Name = "RightCap";
            LeftCap = new FlatRedBall.Sprite();
            LeftCap.Name = "LeftCap";
            MainBackgroundSprite = new FlatRedBall.Sprite();
            MainBackgroundSprite.Name = "MainBackgroundSprite";
            
            
            HealthBar = EntireScene.Sprites.FindByName("HealthBar");
            
            Buffs = new FlatRedBall.Math.PositionedObjectList<Sprite>();
            Buffs.Name = "Buffs";
            Buff1 = EntireScene.Sprites.FindByName("Buff1");
            Buff2 = EntireScene.Sprites.FindByName("Buff2");
            Buff3 = EntireScene.Sprites.FindByName("Buff3");
            Buff4 = EntireScene.Sprites.FindByName("Buff4");
            Buff5 = EntireScene.Sprites.FindByName("Buff5");
            Debuffs = new FlatRedBall.Math.PositionedObjectList<Sprite>();
            Debuffs.Name = "Debuffs";
            Debuff1 = EntireScene.Sprites.FindByName("Debuff1");
            Debuff2 = EntireScene.Sprites.FindByName("Debuff2");
            Debuff3 = EntireScene.Sprites.FindByName("Debuff3");
            Debuff4 = EntireScene.Sprites.FindByName("Debuff4");
            Debuff5 = EntireScene.Sprites.FindByName("Debuff5");


            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }
        public virtual void ReAddToManagers (Layer layerToAddTo)
        {

            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(RightCap, LayerProvidedByContainer);
            SpriteManager.AddToLayer(LeftCap, LayerProvidedByContainer);
            SpriteManager.AddToLayer(MainBackgroundSprite, LayerProvidedByContainer);
            EntireScene.AddToManagers(LayerProvidedByContainer);
        }
        public virtual void AddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(RightCap, LayerProvidedByContainer);
            SpriteManager.AddToLayer(LeftCap, LayerProvidedByContainer);
            SpriteManager.AddToLayer(MainBackgroundSprite, LayerProvidedByContainer);
            EntireScene.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
        public virtual void Activity()
        {
            CustomActivity();
            // scene activity here
            EntireScene.ManageAll();
        
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);

            
            this.Buffs.MakeOneWay();
            

            
            this.Debuffs.MakeOneWay();
            

            
            if (RightCap != null)
            {
                SpriteManager.RemoveSprite(RightCap);
            }
            if (LeftCap != null)
            {
                SpriteManager.RemoveSprite(LeftCap);
            }
            if (MainBackgroundSprite != null)
            {
                SpriteManager.RemoveSprite(MainBackgroundSprite);
            }
            if (EntireScene != null)
            {
                EntireScene.RemoveFromManagers(ContentManagerName != "Global");
            }

            if (HealthBar != null)
            {
                SpriteManager.RemoveSprite(HealthBar);
            }


            for (int i = Buffs.Count - 1; i > -1; i--)
            {
                SpriteManager.RemoveSprite(Buffs[i]);
            }


            for (int i = Debuffs.Count - 1; i > -1; i--)
            {
                SpriteManager.RemoveSprite(Debuffs[i]);
            }
            this.Buffs.MakeTwoWay();
            this.Debuffs.MakeTwoWay();

            CustomDestroy();


        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.AfterMaxHealthSet += this.OnAfterMaxHealthSet;
            this.AfterCurrentHealthSet += this.OnAfterCurrentHealthSet;
            this.AfterNumberOfBuffsSet += this.OnAfterNumberOfBuffsSet;
            this.AfterNumberOfDebuffsSet += this.OnAfterNumberOfDebuffsSet;
            if (RightCap.Parent == null)
            {
                this.RightCap.CopyAbsoluteToRelative();
                RightCap.AttachTo(this, false);
            }
            RightCap.AnimationChains = BackgroundAnimationChains;
            RightCap.TextureScale = 0f;
            if (RightCap.Parent == null)
            {
                RightCap.X = 1f;
            }
            else
            {
                RightCap.RelativeX = 1f;
            }
            if (RightCap.Parent == null)
            {
                RightCap.Z = -0.1f;
            }
            else
            {
                RightCap.RelativeZ = -0.1f;
            }
            RightCap.CurrentChainName = "RightCap";
            RightCap.ScaleX = 0.125f;
            RightCap.ScaleY = 0.3125f;
            if (LeftCap.Parent == null)
            {
                this.LeftCap.CopyAbsoluteToRelative();
                LeftCap.AttachTo(this, false);
            }
            LeftCap.AnimationChains = BackgroundAnimationChains;
            LeftCap.TextureScale = 0f;
            if (LeftCap.Parent == null)
            {
                LeftCap.X = -1f;
            }
            else
            {
                LeftCap.RelativeX = -1f;
            }
            if (LeftCap.Parent == null)
            {
                LeftCap.Z = -0.1f;
            }
            else
            {
                LeftCap.RelativeZ = -0.1f;
            }
            LeftCap.CurrentChainName = "LeftCap";
            LeftCap.ScaleX = 0.125f;
            LeftCap.ScaleY = 0.3125f;
            if (MainBackgroundSprite.Parent == null)
            {
                this.MainBackgroundSprite.CopyAbsoluteToRelative();
                MainBackgroundSprite.AttachTo(this, false);
            }
            MainBackgroundSprite.AnimationChains = BackgroundAnimationChains;
            MainBackgroundSprite.TextureScale = 0f;
            if (MainBackgroundSprite.Parent == null)
            {
                MainBackgroundSprite.Z = -0.1f;
            }
            else
            {
                MainBackgroundSprite.RelativeZ = -0.1f;
            }
            MainBackgroundSprite.CurrentChainName = "CenterBackground";
            MainBackgroundSprite.ScaleX = 0.875f;
            MainBackgroundSprite.ScaleY = 0.3125f;
            MainBackgroundSprite.Visible = true;

            EntireScene.CopyAbsoluteToRelative(false);
            EntireScene.AttachAllDetachedTo(this, false);
            if (HealthBar.Parent == null)
            {
                HealthBar.AttachTo(this, false);
            }

            Buffs.Add(Buff1);
            if (Buff1.Parent == null)
            {
                Buff1.AttachTo(this, false);
            }
            if (Buff1.Parent == null)
            {
                Buff1.X = -1.25f;
            }
            else
            {
                Buff1.RelativeX = -1.25f;
            }
            if (Buff1.Parent == null)
            {
                Buff1.Y = 0.625f;
            }
            else
            {
                Buff1.RelativeY = 0.625f;
            }




            Buffs.Add(Buff2);
            if (Buff2.Parent == null)
            {
                Buff2.AttachTo(this, false);
            }

            Buffs.Add(Buff3);
            if (Buff3.Parent == null)
            {
                Buff3.AttachTo(this, false);
            }

            Buffs.Add(Buff4);
            if (Buff4.Parent == null)
            {
                Buff4.AttachTo(this, false);
            }

            Buffs.Add(Buff5);
            if (Buff5.Parent == null)
            {
                Buff5.AttachTo(this, false);
            }




            Debuffs.Add(Debuff1);
            if (Debuff1.Parent == null)
            {
                Debuff1.AttachTo(this, false);
            }

            Debuffs.Add(Debuff2);
            if (Debuff2.Parent == null)
            {
                Debuff2.AttachTo(this, false);
            }

            Debuffs.Add(Debuff3);
            if (Debuff3.Parent == null)
            {
                Debuff3.AttachTo(this, false);
            }

            Debuffs.Add(Debuff4);
            if (Debuff4.Parent == null)
            {
                Debuff4.AttachTo(this, false);
            }

            Debuffs.Add(Debuff5);
            if (Debuff5.Parent == null)
            {
                Debuff5.AttachTo(this, false);
            }

            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }


        public virtual void AddToManagersBottomUp (Layer layerToAddTo)
        {
            
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (RightCap != null)
            {
                SpriteManager.RemoveSpriteOneWay(RightCap);
            }
            if (LeftCap != null)
            {
                SpriteManager.RemoveSpriteOneWay(LeftCap);
            }
            if (MainBackgroundSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(MainBackgroundSprite);
            }
            if (EntireScene != null)
            {
                EntireScene.RemoveFromManagers(false);
            }

            if (HealthBar != null)
            {
                SpriteManager.RemoveSpriteOneWay(HealthBar);
            }


            for (int i = Buffs.Count - 1; i > -1; i--)
            {
                SpriteManager.RemoveSpriteOneWay(Buffs[i]);
            }


            for (int i = Debuffs.Count - 1; i > -1; i--)
            {
                SpriteManager.RemoveSpriteOneWay(Debuffs[i]);
            }

        }
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            RightCap.AnimationChains = BackgroundAnimationChains;
            RightCap.TextureScale = 0f;
            if (RightCap.Parent == null)
            {
                RightCap.X = 1f;
            }
            else
            {
                RightCap.RelativeX = 1f;
            }
            if (RightCap.Parent == null)
            {
                RightCap.Z = -0.1f;
            }
            else
            {
                RightCap.RelativeZ = -0.1f;
            }
            RightCap.CurrentChainName = "RightCap";
            RightCap.ScaleX = 0.125f;
            RightCap.ScaleY = 0.3125f;
            LeftCap.AnimationChains = BackgroundAnimationChains;
            LeftCap.TextureScale = 0f;
            if (LeftCap.Parent == null)
            {
                LeftCap.X = -1f;
            }
            else
            {
                LeftCap.RelativeX = -1f;
            }
            if (LeftCap.Parent == null)
            {
                LeftCap.Z = -0.1f;
            }
            else
            {
                LeftCap.RelativeZ = -0.1f;
            }
            LeftCap.CurrentChainName = "LeftCap";
            LeftCap.ScaleX = 0.125f;
            LeftCap.ScaleY = 0.3125f;
            MainBackgroundSprite.AnimationChains = BackgroundAnimationChains;
            MainBackgroundSprite.TextureScale = 0f;
            if (MainBackgroundSprite.Parent == null)
            {
                MainBackgroundSprite.Z = -0.1f;
            }
            else
            {
                MainBackgroundSprite.RelativeZ = -0.1f;
            }
            MainBackgroundSprite.CurrentChainName = "CenterBackground";
            MainBackgroundSprite.ScaleX = 0.875f;
            MainBackgroundSprite.ScaleY = 0.3125f;
            MainBackgroundSprite.Visible = true;


            if (Buff1.Parent == null)
            {
                Buff1.X = -1.25f;
            }
            else
            {
                Buff1.RelativeX = -1.25f;
            }
            if (Buff1.Parent == null)
            {
                Buff1.Y = 0.625f;
            }
            else
            {
                Buff1.RelativeY = 0.625f;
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
                this.X = 0f;
            }
            else
            {
                this.RelativeX = 0f;
            }


            NumberOfBuffs = 0;
            NumberOfDebuffs = 0;
            MainBackgroundSpriteScaleX = 0.875f;
            LeftCapX = -1f;
            RightCapX = 1f;
        }

        
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.RightCap);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.LeftCap);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.MainBackgroundSprite);
            this.EntireScene.ConvertToManuallyUpdated();
            for (int i = 0; i < Buffs.Count; i++)
            {
                FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.Buffs[i]);
            }
            for (int i = 0; i < Debuffs.Count; i++)
            {
                FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.Debuffs[i]);
            }
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreepHealthAndBuffsStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                SceneFile = FlatRedBallServices.Load<Scene>(@"content/entities/gamescreen/creephealthandbuffs/scenefile.scnx", ContentManagerName);
                BackgroundAnimationChains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creephealthandbuffs/backgroundanimationchains.achx", ContentManagerName);
            }
            CustomLoadStaticContent(contentManagerName);

        }
        public static void UnloadStaticContent()
        {
        }
        public static  CreepHealthAndBuffs.VariableState LoadingState
        {
            get;
            set;
        }
        private static object mLockObject = new object();
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
         




        public Instruction InterpolateToState(CreepHealthAndBuffs.VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case CreepHealthAndBuffs.VariableState.MaxHealth0:
                    this.MainBackgroundSprite.ScaleXVelocity = (0f - this.MainBackgroundSprite.ScaleX) / (float)(secondsToTake);
                    
                    if (this.LeftCap.Parent != null)
                    {
                        this.LeftCap.RelativeXVelocity = ( - .125f - this.LeftCap.RelativeX) / (float)(secondsToTake);
                    }
                    else
                    {
                        this.LeftCap.XVelocity = ( - .125f - this.LeftCap.X) / (float)(secondsToTake);
                    }
                    
                    if (this.RightCap.Parent != null)
                    {
                        this.RightCap.RelativeXVelocity = (.125f - this.RightCap.RelativeX) / (float)(secondsToTake);
                    }
                    else
                    {
                        this.RightCap.XVelocity = (.125f - this.RightCap.X) / (float)(secondsToTake);
                    }
                    break;
                case CreepHealthAndBuffs.VariableState.MaxHealth100:
                    this.MainBackgroundSprite.ScaleXVelocity = (1.5f - this.MainBackgroundSprite.ScaleX) / (float)(secondsToTake);
                    
                    if (this.LeftCap.Parent != null)
                    {
                        this.LeftCap.RelativeXVelocity = ( - 1.625f - this.LeftCap.RelativeX) / (float)(secondsToTake);
                    }
                    else
                    {
                        this.LeftCap.XVelocity = ( - 1.625f - this.LeftCap.X) / (float)(secondsToTake);
                    }
                    
                    if (this.RightCap.Parent != null)
                    {
                        this.RightCap.RelativeXVelocity = (1.625f - this.RightCap.RelativeX) / (float)(secondsToTake);
                    }
                    else
                    {
                        this.RightCap.XVelocity = (1.625f - this.RightCap.X) / (float)(secondsToTake);
                    }
                    break;
            }
            DelegateInstruction<CreepHealthAndBuffs.VariableState> instruction = new DelegateInstruction<CreepHealthAndBuffs.VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation(CreepHealthAndBuffs.VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case CreepHealthAndBuffs.VariableState.MaxHealth0:
                    this.MainBackgroundSprite.ScaleXVelocity = 0f;
                    
                    if (this.LeftCap.Parent != null)
                    {
                        this.LeftCap.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        this.LeftCap.XVelocity = 0f;
                    }
                    
                    if (this.RightCap.Parent != null)
                    {
                        this.RightCap.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        this.RightCap.XVelocity = 0f;
                    }
                    break;
                case CreepHealthAndBuffs.VariableState.MaxHealth100:
                    this.MainBackgroundSprite.ScaleXVelocity = 0f;
                    
                    if (this.LeftCap.Parent != null)
                    {
                        this.LeftCap.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        this.LeftCap.XVelocity = 0f;
                    }
                    
                    if (this.RightCap.Parent != null)
                    {
                        this.RightCap.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        this.RightCap.XVelocity = 0f;
                    }
                    break;
            }
            CurrentState = stateToStop;
        }
        public void InterpolateBetween(CreepHealthAndBuffs.VariableState firstState, CreepHealthAndBuffs.VariableState secondState, float interpolationValue)
            {
                bool MainBackgroundSprite_scalex = true;
                float MainBackgroundSprite_scalex_temp = 0f;
                float MainBackgroundSprite_scalex_general = 0f;
                bool LeftCap_x = true;
                float LeftCap_x_temp = 0f;
                float LeftCap_x_general = 0f;
                bool RightCap_x = true;
                float RightCap_x_temp = 0f;
                float RightCap_x_general = 0f;
                switch(firstState)
                {
                    case CreepHealthAndBuffs.VariableState.MaxHealth0:
                        MainBackgroundSprite_scalex_temp = 0f;
                        LeftCap_x_temp = -.125f;
                        RightCap_x_temp = .125f;
                        break;
                    case CreepHealthAndBuffs.VariableState.MaxHealth100:
                        MainBackgroundSprite_scalex_temp = 1.5f;
                        LeftCap_x_temp = -1.625f;
                        RightCap_x_temp = 1.625f;
                        break;
                }
                switch(secondState)
                {
                    case CreepHealthAndBuffs.VariableState.MaxHealth0:
                        MainBackgroundSprite_scalex_general = 0f;
                        LeftCap_x_general = -.125f;
                        RightCap_x_general = .125f;
                        break;
                    case CreepHealthAndBuffs.VariableState.MaxHealth100:
                        MainBackgroundSprite_scalex_general = 1.5f;
                        LeftCap_x_general = -1.625f;
                        RightCap_x_general = 1.625f;
                        break;
                }
                if (MainBackgroundSprite_scalex)
                {
                    this.MainBackgroundSpriteScaleX = MainBackgroundSprite_scalex_temp * (1-interpolationValue) + MainBackgroundSprite_scalex_general * interpolationValue;
                }
                if (LeftCap_x)
                {
                    
                    if (this.LeftCap.Parent != null)
                    {
                        this.LeftCap.RelativeX = LeftCap_x_temp * (1-interpolationValue) + LeftCap_x_general * interpolationValue;
                    }
                    else
                    {
                        this.LeftCapX = LeftCap_x_temp * (1-interpolationValue) + LeftCap_x_general * interpolationValue;
                    }
                }
                if (RightCap_x)
                {
                    
                    if (this.RightCap.Parent != null)
                    {
                        this.RightCap.RelativeX = RightCap_x_temp * (1-interpolationValue) + RightCap_x_general * interpolationValue;
                    }
                    else
                    {
                        this.RightCapX = RightCap_x_temp * (1-interpolationValue) + RightCap_x_general * interpolationValue;
                    }
                }
                if (interpolationValue < 1)
                {
                    this.mCurrentState = (int)firstState;
                }
                else
                {
                    this.mCurrentState = (int)secondState;
                }
            }
        public static void PreloadStateContent(CreepHealthAndBuffs.VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  VariableState.MaxHealth0:
                    break;
                case  VariableState.MaxHealth100:
                    break;
            }
        }

        [System.ObsoleteAttribute("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                case  "BackgroundAnimationChains":
                    return BackgroundAnimationChains;
            }
            return null;
        }
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                case  "BackgroundAnimationChains":
                    return BackgroundAnimationChains;
            }
            return null;
        }
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                case  "BackgroundAnimationChains":
                    return BackgroundAnimationChains;
            }
            return null;
        }

        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;

        }
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.RightCap);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.LeftCap);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.MainBackgroundSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.EntireScene);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.HealthBar);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Buff1);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Buff2);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Buff3);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Buff4);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Buff5);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Debuff1);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Debuff2);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Debuff3);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Debuff4);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Debuff5);
        }
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(RightCap);
            }
            SpriteManager.AddToLayer(RightCap, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(LeftCap);
            }
            SpriteManager.AddToLayer(LeftCap, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(MainBackgroundSprite);
            }
            SpriteManager.AddToLayer(MainBackgroundSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(EntireScene);
            }
            EntireScene.AddToManagers(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
