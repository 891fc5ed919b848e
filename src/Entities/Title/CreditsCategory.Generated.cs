using System;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Audio;
using FlatRedBall.Content.Scene;
using FlatRedBall.IO;
using FlatRedBall.Localization;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using FlatRedBall.AI.Pathfinding;
using Color = Microsoft.Xna.Framework.Color;

using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

using BitmapFont = FlatRedBall.Graphics.BitmapFont;

using NewBaron.DataTypes;
using NewBaron.Factories;
using NewBaron.Performance;
namespace NewBaron.Entities.Title
{
    public partial class CreditsCategory : PositionedObject, IDestroyable, IVisible
    {
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName
        {
            get;
            set;
        }

        #if DEBUG
        static bool HasBeenLoadedWithGlobalContentManager = false;
        #endif
        static object mLockObject = new object();
        static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

        NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TitleText;
        NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta Subtext;


        private NewBaron.DataTypes.CreditsInfo mTitleInfo;
        public event System.EventHandler BeforeTitleInfoSet;
        public event System.EventHandler AfterTitleInfoSet;
        public NewBaron.DataTypes.CreditsInfo TitleInfo
        {
            get
            {
                return mTitleInfo;
            }
            set
            {
                if(BeforeTitleInfoSet != null)
                    BeforeTitleInfoSet(this, null);
                mTitleInfo = value;
                if(AfterTitleInfoSet != null)
                    AfterTitleInfoSet(this, null);
            }
        }

        private NewBaron.DataTypes.CreditsInfo mSubtextInfo;
        public event System.EventHandler BeforeSubtextInfoSet;
        public event System.EventHandler AfterSubtextInfoSet;
        public NewBaron.DataTypes.CreditsInfo SubtextInfo
        {
            get
            {
                return mSubtextInfo;
            }
            set
            {
                if(BeforeSubtextInfoSet != null)
                    BeforeSubtextInfoSet(this, null);
                mSubtextInfo = value;
                if(AfterSubtextInfoSet != null)
                    AfterSubtextInfoSet(this, null);
            }
        }

        protected bool mVisible = true;
        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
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
                return Visible && 
                    (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible IVisible.Parent
        {
            get
            {
                if(Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                else
                {
                    return null;
                }
            }
        }

        public float Height { get {
                return TitleText.ScaleY - Subtext.RelativeY + Subtext.ScaleY * 2f;
            } }

        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

        public CreditsCategory() 
        	: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public CreditsCategory(string contentManagerName) :
            this(contentManagerName, true)
        {
        }
        
        public CreditsCategory(string contentManagerName, bool addToManagers)
        { 
			ContentManagerName = contentManagerName;
            
            InitializeEntity(addToManagers);
            
        }
        
        /// <summary>
        /// Initialized the Entity, enabling basic functionality like Position and Velocity.
        /// </summary>
        /// <param name="addToManagers">Whether to add the Entity to the FlatRedBall managers.</param>
		protected virtual void InitializeEntity(bool addToManagers)
		{
            LoadStaticContent(ContentManagerName);

			TitleText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, addToManagers:false);
			TitleText.Name = "TitleText";
			Subtext = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, addToManagers:false);
			Subtext.Name = "Subtext";
			
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
		}
		
        /// <summary>
        /// Adds the CreditsCategory to the FlatRedBall Engine. This must be called in order to see or use the CreditsCategory.
        /// </summary>
        /// <param name="layerToAddTo">The layer to add the CreditsCategory to. If null the CreditsCategory will be added to the 
        /// SpriteManager and not removed when changing screens.</param>
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;

			SpriteManager.AddPositionedObject(this);
        	TitleText.ReAddToManagers(LayerProvidedByContainer);
        	Subtext.ReAddToManagers(LayerProvidedByContainer);
		}
        /// <summary>
        /// Adds the CreditsCategory to the FlatRedBall Engine. This must be called in order to see or use the CreditsCategory.
        /// </summary>
        /// <param name="layerToAddTo">The layer to add the CreditsCategory to. If null the CreditsCategory will be added to the 
        /// SpriteManager and not removed when changing screens.</param>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;

			SpriteManager.AddPositionedObject(this);
        	TitleText.AddToManagers(LayerProvidedByContainer);
        	Subtext.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}
        
        /// <summary>
        /// Activity method responsible for per frame updating of all Entity logic.
        /// </summary>
		public virtual void Activity()
		{
        	TitleText.Activity();
        	Subtext.Activity();
			
			CustomActivity();
		}
        
        /// <summary>
        /// Destroys the CreditsCategory, removing it from relevant managers and cleaning up any other
        /// Entities it manages.
        /// </summary>
		public virtual void Destroy()
		{
            SpriteManager.RemovePositionedObject(this);
            
        	if (TitleText != null)
        	{
        		TitleText.Destroy();
        		TitleText.Detach();
        	}
        	if (Subtext != null)
        	{
        		Subtext.Destroy();
        		Subtext.Detach();
        	}

			CustomDestroy();
		}

        /// <summary>
        /// Sets variables to equal those in the Entity.  Also registers Entity with the EntityFactory for Screen-based
        /// destruction.
        /// </summary>
		public virtual void PostInitialize()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.AfterTitleInfoSet += OnAfterTitleInfoSet;
            this.AfterSubtextInfoSet += OnAfterSubtextInfoSet;
            if (TitleText.Parent == null)
            {
                TitleText.CopyAbsoluteToRelative();
                TitleText.AttachTo(this, false);
            }
            TitleText.TextInstanceRed = 0f;
            TitleText.TextInstanceGreen = 0f;
            TitleText.TextInstanceBlue = 0f;
            TitleText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Category");
            TitleText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            TitleText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
            if (Subtext.Parent == null)
            {
                Subtext.CopyAbsoluteToRelative();
                Subtext.AttachTo(this, false);
            }
            Subtext.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Name 1");
            if (Subtext.Parent == null)
            {
                Subtext.Y = -31f;
            }
            else
            {
                Subtext.RelativeY = -31f;
            }
            Subtext.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Top;
            Subtext.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            Subtext.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Yellow;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		
        /// <summary>
        /// Adds the CreditsCategory to the FlatRedBall Engine. This must be called in order to see or use the CreditsCategory.
        /// Objects are added to the layer bottom-up, meaning that Entities which are to be expected at the "bottom" of the 
        /// new Entity's own list are added first.
        /// </summary>
        /// <param name="layerToAddTo">The layer to add the CreditsCategory to. If null the CreditsCategory will be added to the 
        /// SpriteManager and not removed when changing screens.</param>
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            this.AssignCustomVariables(false);
		}
		
		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
        	TitleText.RemoveFromManagers();
        	Subtext.RemoveFromManagers();
		}
		
        /// <summary>
        /// Sets the Entity's variables to their default values.
        /// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
                TitleText.AssignCustomVariables(true);
                Subtext.AssignCustomVariables(true);
			}
            TitleText.TextInstanceRed = 0f;
            TitleText.TextInstanceGreen = 0f;
            TitleText.TextInstanceBlue = 0f;
            TitleText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Category");
            TitleText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            TitleText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
            Subtext.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Name 1");
            if (Subtext.Parent == null)
            {
                Subtext.Y = -31f;
            }
            else
            {
                Subtext.RelativeY = -31f;
            }
            Subtext.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Top;
            Subtext.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            Subtext.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Yellow;
		}
		
		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
        	TitleText.ConvertToManuallyUpdated();
        	Subtext.ConvertToManuallyUpdated();
		}
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			#if DEBUG
			if (contentManagerName == FlatRedBallServices.GlobalContentManager)
			{
                HasBeenLoadedWithGlobalContentManager = true;
			}
			else if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}
			#endif

            ContentManagerName = contentManagerName;
            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
            
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreditsCategoryStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
            if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreditsCategoryStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            CustomLoadStaticContent(contentManagerName);
        }


        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            #if DEBUG
            if (LoadedContentManagers.Count == 0)
            {
                HasBeenLoadedWithGlobalContentManager = false;
            }
            #endif
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }
        public static object GetFile(string memberName)
        {
            return null;
        }
		
		object GetMember(string memberName)
		{
			return null;
		}
		
		protected bool mIsPaused;
		
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
			mIsPaused = true;
        }
		
		public virtual void SetToIgnorePausing()
		{
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			TitleText.SetToIgnorePausing();
			Subtext.SetToIgnorePausing();
		}
		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			TitleText.MoveToLayer(layerToMoveTo);
			Subtext.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
    }
	
	
	#region Extensions
	public static class CreditsCategoryExtensionMethods
	{
        public static void SetVisible(this PositionedObjectList<CreditsCategory> list, bool value)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
	}
	#endregion
	
}
