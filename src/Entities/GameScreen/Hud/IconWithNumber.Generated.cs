#region using Statements
using System;
using System.Linq;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Gui;
using FlatRedBall.Input;
using FlatRedBall.IO;
using System;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Debugging;
using FlatRedBall.Gui;
using Console = System.Console;

#if XNA4 || WINDOWS_8
using Color = Microsoft.Xna.Framework.Color;
#elif FRB_MDX
using Color = System.Drawing.Color;
#else
using Color = Microsoft.Xna.Framework.Graphics.Color;
#endif
#endregion
using System.Reflection;
namespace NewBaron.Entities.GameScreen.Hud
{
	public class IconWithNumber : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Performance.IPoolable, FlatRedBall.Graphics.IVisible
	{
		#region Enums

		public enum TextColorCategory
		{
			Uninitialized,
			Unknown,
			White,
			Red
		}
		public enum VariableState
		{
			Uninitialized,
			Unknown,
			Money,
			Energy,
			EnergySubscript,
			EnergySubscriptSubtract,
			MoneySubscript,
			MoneySubscriptSubtract,
			ResearchSubscript,
			Research,
			EnergyWithBar,
			TimeWithBar,
			BigTime
		}

		#endregion

		private double mScreenTimeCreated;
		protected int mCurrentState;
		protected int mCurrentTextColorCategoryState;
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;
		protected static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full;
		private FlatRedBall.Sprite SpriteObject;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance;
		private FlatRedBall.Math.Geometry.Circle mCollision;
		private float mAlpha;
		public float AlphaVelocity;
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
		protected bool mIsPaused;

		public static double TimeToShowOnEarn = 1;
		public static float YVelocityOnEarn = 30f;
		public static float PixelsAboveUnitToShow = 72f;

		public bool DeleteAfterTime { get; set; }

		private double TimeSinceCreation
		{
			get
			{
				return FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mScreenTimeCreated);
			}
		}

		private void CustomInitialize()
		{
			mScreenTimeCreated = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;

		}

		private void CustomActivity()
		{
			if(DeleteAfterTime)
			{
        if(TimeSinceCreation > TimeToShowOnEarn)
        {
          DeleteAfterTime = false;
          FadeOutAndDestroy();
        }			
			}
		}

		private void CustomDestroy()
		{
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}
    public void FadeOutAndDestroy()
    {
      Alpha = 1;
      float fade = .5f;
      AlphaVelocity = -1 / fade;
      this.Call(Destroy).After(fade);
    }

    private void OnAfterAlphaSet(object sender, EventArgs e)
    {
      SpriteObject.Alpha = Alpha;
      TextAlphaBetaInstance.TextInstanceAlpha = Alpha;
    }		

		// This is made static so that static lazy-loaded content can access it.
		public static string ContentManagerName { get; set; }

    public VariableState CurrentState
    {
      get
      {
        if(System.Enum.IsDefined(typeof(VariableState), mCurrentState))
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
            case  VariableState.Money:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 10f;
                }
                else
                {
                    SpriteObject.RelativeX = 10f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 0f;
                }
                else
                {
                    SpriteObject.RelativeY = 0f;
                }
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                CurrentAnimation = "Coin";
                break;
            case  VariableState.Energy:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 0f;
                }
                else
                {
                    SpriteObject.RelativeY = 0f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceX = 30f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeX = 30f;
                }
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                CurrentAnimation = "Energy";
                break;
            case  VariableState.EnergySubscript:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 0f;
                }
                else
                {
                    SpriteObject.RelativeY = 0f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceX = 20f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeX = 20f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceY = -11f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeY = -11f;
                }
                Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                CurrentAnimation = "Energy";
                break;
            case  VariableState.EnergySubscriptSubtract:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 0f;
                }
                else
                {
                    SpriteObject.RelativeY = 0f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceX = 20f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeX = 20f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceY = -11f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeY = -11f;
                }
                Text = FlatRedBall.Localization.LocalizationManager.Translate("-");
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                CurrentAnimation = "Energy";
                break;
            case  VariableState.MoneySubscript:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 10f;
                }
                else
                {
                    SpriteObject.RelativeX = 10f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 0f;
                }
                else
                {
                    SpriteObject.RelativeY = 0f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceX = 16f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeX = 16f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceY = -11f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeY = -11f;
                }
                Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                CurrentAnimation = "Coin";
                break;
            case  VariableState.MoneySubscriptSubtract:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 10f;
                }
                else
                {
                    SpriteObject.RelativeX = 10f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 0f;
                }
                else
                {
                    SpriteObject.RelativeY = 0f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceX = 16f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeX = 16f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceY = -11f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeY = -11f;
                }
                Text = FlatRedBall.Localization.LocalizationManager.Translate("-");
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                CurrentAnimation = "Coin";
                break;
            case  VariableState.ResearchSubscript:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 14f;
                }
                else
                {
                    SpriteObject.RelativeX = 14f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 4f;
                }
                else
                {
                    SpriteObject.RelativeY = 4f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceX = 20f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeX = 20f;
                }
                if(TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstanceY = -11f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeY = -11f;
                }
                Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                CurrentAnimation = "Research";
                break;
            case  VariableState.Research:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 8f;
                }
                else
                {
                    SpriteObject.RelativeX = 8f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = 0f;
                }
                else
                {
                    SpriteObject.RelativeY = 0f;
                }
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                CurrentAnimation = "Research";
                break;
            case  VariableState.EnergyWithBar:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 42f;
                }
                else
                {
                    SpriteObject.RelativeX = 42f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = -1f;
                }
                else
                {
                    SpriteObject.RelativeY = -1f;
                }
                CurrentAnimation = "EnergyWithBar";
                break;
            case  VariableState.TimeWithBar:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 42f;
                }
                else
                {
                    SpriteObject.RelativeX = 42f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = -1f;
                }
                else
                {
                    SpriteObject.RelativeY = -1f;
                }
                CurrentAnimation = "TimeWithBar";
                break;
            case  VariableState.BigTime:
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectX = 0f;
                }
                else
                {
                    SpriteObject.RelativeX = 0f;
                }
                if(SpriteObject.Parent == null)
                {
                    SpriteObjectY = -1f;
                }
                else
                {
                    SpriteObject.RelativeY = -1f;
                }
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                CurrentAnimation = "BigTime";
                break;
        }
      }
    }
    public TextColorCategory CurrentTextColorCategoryState
    {
      get
      {
        if(System.Enum.IsDefined(typeof(TextColorCategory), mCurrentTextColorCategoryState))
        {
          return (TextColorCategory)mCurrentTextColorCategoryState;
        }
        else
        {
          return TextColorCategory.Unknown;
        }
      }
      set
      {
        mCurrentTextColorCategoryState = (int)value;
        switch(CurrentTextColorCategoryState)
        {
            case  TextColorCategory.White:
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                break;
            case  TextColorCategory.Red:
                TextColor = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                break;
        }
      }
    }
    public FlatRedBall.Math.Geometry.Circle Collision
    {
      get
      {
        return mCollision;
      }
      private set
      {
        mCollision = value;
      }
    }
    public float SpriteObjectX
    {
        get
        {
            if(SpriteObject.Parent == null)
            {
                return SpriteObject.X;
            }
            else
            {
                return SpriteObject.RelativeX;
            }
        }
        set
        {
            if(SpriteObject.Parent == null)
            {
                SpriteObject.X = value;
            }
            else
            {
                SpriteObject.RelativeX = value;
            }
        }
    }
    public float SpriteObjectY
    {
        get
        {
            if(SpriteObject.Parent == null)
            {
                return SpriteObject.Y;
            }
            else
            {
                return SpriteObject.RelativeY;
            }
        }
        set
        {
            if(SpriteObject.Parent == null)
            {
                SpriteObject.Y = value;
            }
            else
            {
                SpriteObject.RelativeY = value;
            }
        }
    }
    public float TextAlphaBetaInstanceX
    {
        get
        {
            if(TextAlphaBetaInstance.Parent == null)
            {
                return TextAlphaBetaInstance.X;
            }
            else
            {
                return TextAlphaBetaInstance.RelativeX;
            }
        }
        set
        {
            if(TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = value;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = value;
            }
        }
    }
    public float TextAlphaBetaInstanceY
    {
        get
        {
            if(TextAlphaBetaInstance.Parent == null)
            {
                return TextAlphaBetaInstance.Y;
            }
            else
            {
                return TextAlphaBetaInstance.RelativeY;
            }
        }
        set
        {
            if(TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Y = value;
            }
            else
            {
                TextAlphaBetaInstance.RelativeY = value;
            }
        }
    }
    public string Text
    {
      get
      {
        return TextAlphaBetaInstance.DisplayText;
      }
      set
      {
        TextAlphaBetaInstance.DisplayText = value;
      }
    }
    public NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory TextColor
    {
      get
      {
        return TextAlphaBetaInstance.CurrentColorCategoryState;
      }
      set
      {
        TextAlphaBetaInstance.CurrentColorCategoryState = value;
      }
    }
    public string CurrentAnimation
    {
      get
      {
        return SpriteObject.CurrentChainName;
      }
      set
      {
        SpriteObject.CurrentChainName = value;
      }
    }
    public event System.EventHandler BeforeAlphaSet;
    public event System.EventHandler AfterAlphaSet;
    public float Alpha
    {
      get
      {
        return this.mAlpha;
      }
      set
      {

        if (this.BeforeAlphaSet != null)
        {
              this.BeforeAlphaSet(this, null);
        }
        this.mAlpha = value;

        if (this.AfterAlphaSet != null)
        {
              this.AfterAlphaSet(this, null);
        }
			}
		}

    public int Index { get; set; }
    public bool Used { get; set; }

    protected bool mVisible = true;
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
        {
          BeforeVisibleSet(this, null);                    
        }
		      
		    mVisible = value;
		      
        if(AfterVisibleSet != null)
        {
          AfterVisibleSet(this, null);
        }
      }
    }
    public bool IgnoresParentVisibility { get; set; }
    public bool AbsoluteVisible
    {
      get
      {
        return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) ||
               (Parent as IVisible).AbsoluteVisible);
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

		public IconWithNumber () : 
			this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

		public IconWithNumber (string contentManagerName) : 
			this(contentManagerName, true)
		{
		}
		public IconWithNumber (string contentManagerName, bool addToManagers) : 
			base()
		{




			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            InitializeEntity(addToManagers);

		}

		protected virtual void InitializeEntity (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			SpriteObject = new FlatRedBall.Sprite();
			SpriteObject.Name = "SpriteObject";
			TextAlphaBetaInstance = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			TextAlphaBetaInstance.Name = "TextAlphaBetaInstance";
			mCollision = new FlatRedBall.Math.Geometry.Circle();
			mCollision.Name = "mCollision";
			

			PostInitialize();
            if (addToManagers)
			{
				AddToManagers(null);
			}
		}



		/// <summary>
		/// Re-attaches all objects that were created with this instance to the 
		/// provided layer. This is typically called when changing to a different layer
		/// while keeping the Entity active.
		/// </summary>
		/// <param name="layerToAddTo">The layer to add objects to.</param>
		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
			TextAlphaBetaInstance.ReAddToManagers(LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mCollision, LayerProvidedByContainer);

		}
		/// <summary>
		/// Adds this instance and its contained objects to the engine.
		/// </summary>
		/// <param name="layerToAddTo">The layer that the instance should be placed on. Use null to
		/// not place on a layer.</param>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
			TextAlphaBetaInstance.AddToManagers(LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mCollision, LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}


		public virtual void Activity()
		{
        if (AlphaVelocity != 0)
        {
				 Alpha += AlphaVelocity * FlatRedBall.TimeManager.SecondDifference;
        }


        TextAlphaBetaInstance.Activity();
			
			

			CustomActivity();
		}

		public virtual void Destroy()
		{
            FlatRedBall.SpriteManager.RemovePositionedObject(this);

            if (Used)
            {
                NewBaron.Factories.IconWithNumberFactory.MakeUnused(this, false);
            }
			if (SpriteObject != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteObject);
			}
			if (TextAlphaBetaInstance != null)
			{
				TextAlphaBetaInstance.Destroy();
				TextAlphaBetaInstance.Detach();
			}
			if (Collision != null)
			{
				FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(Collision);
			}

			CustomDestroy();

		}

		public virtual void PostInitialize ()
		{
			var oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			this.AfterAlphaSet += this.OnAfterAlphaSet;
			if(SpriteObject.Parent == null)
			{
				SpriteObject.CopyAbsoluteToRelative();
				SpriteObject.AttachTo(this, false);
			}
			SpriteObject.AnimationChains = AnimationChainListFile;
			if(SpriteObject.Parent == null)
			{
			    SpriteObject.X = 13f;
			}
			else
			{
			    SpriteObject.RelativeX = 13f;
			}
			if(SpriteObject.Parent == null)
			{
			    SpriteObject.Y = -5f;
			}
			else
			{
			    SpriteObject.RelativeY = -5f;
			}
			SpriteObject.PixelSize = 1f;
			SpriteObject.CurrentChainName = "Coin";
			SpriteObject.UseAnimationRelativePosition = false;
			if(TextAlphaBetaInstance.Parent == null)
			{
				TextAlphaBetaInstance.CopyAbsoluteToRelative();
				TextAlphaBetaInstance.AttachTo(this, false);
			}
			TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("00689");
			if(TextAlphaBetaInstance.Parent == null)
			{
			    TextAlphaBetaInstance.X = 24f;
			}
			else
			{
			    TextAlphaBetaInstance.RelativeX = 24f;
			}
			if(TextAlphaBetaInstance.Parent == null)
			{
			    TextAlphaBetaInstance.Z = 4.5f;
			}
			else
			{
			    TextAlphaBetaInstance.RelativeZ = 4.5f;
			}
			if(mCollision.Parent == null)
			{
				mCollision.CopyAbsoluteToRelative();
				mCollision.AttachTo(this, false);
			}
			Collision.Radius = 16f;
			Collision.Visible = false;
			if(Collision.Parent == null)
			{
			    Collision.X = 16f;
			}
			else
			{
			    Collision.RelativeX = 16f;
			}
			if(Collision.Parent == null)
			{
			    Collision.Y = -2f;
			}
			else
			{
			    Collision.RelativeY = -2f;
			}
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;

		}
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}
		public virtual void RemoveFromManagers()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			if (SpriteObject != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteObject);
			}
			TextAlphaBetaInstance.RemoveFromManagers();
			if (Collision != null)
			{
				FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(Collision);
			}
		}


		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				TextAlphaBetaInstance.AssignCustomVariables(true);
			}
			SpriteObject.AnimationChains = AnimationChainListFile;
			if(SpriteObject.Parent == null)
			{
			    SpriteObject.X = 13f;
			}
			else
			{
			    SpriteObject.RelativeX = 13f;
			}
			if(SpriteObject.Parent == null)
			{
			    SpriteObject.Y = -5f;
			}
			else
			{
			    SpriteObject.RelativeY = -5f;
			}
			SpriteObject.PixelSize = 1f;
			SpriteObject.CurrentChainName = "Coin";
			SpriteObject.UseAnimationRelativePosition = false;
			TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("00689");
			if(TextAlphaBetaInstance.Parent == null)
			{
			    TextAlphaBetaInstance.X = 24f;
			}
			else
			{
			    TextAlphaBetaInstance.RelativeX = 24f;
			}
			if(TextAlphaBetaInstance.Parent == null)
			{
			    TextAlphaBetaInstance.Z = 4.5f;
			}
			else
			{
			    TextAlphaBetaInstance.RelativeZ = 4.5f;
			}
			mCollision.Radius = 16f;
			mCollision.Visible = false;
			if(mCollision.Parent == null)
			{
			    mCollision.X = 16f;
			}
			else
			{
			    mCollision.RelativeX = 16f;
			}
			if(mCollision.Parent == null)
			{
			    mCollision.Y = -2f;
			}
			else
			{
			    mCollision.RelativeY = -2f;
			}
			SpriteObjectX = 13f;
			SpriteObjectY = -5f;
			TextAlphaBetaInstanceX = 24f;
			TextAlphaBetaInstanceY = 0f;
			Text = FlatRedBall.Localization.LocalizationManager.Translate("00689");
			if(this.Parent == null)
			{
			    this.X = 0f;
			}
			else
			{
			    this.RelativeX = 0f;
			}
			if(this.Parent == null)
			{
			    this.Y = 0f;
			}
			else
			{
			    this.RelativeY = 0f;
			}
			CurrentAnimation = "Coin";
			if(this.Parent == null)
			{
			    this.Z = 0f;
			}
			else if(this.Parent is Camera)
			{
			    this.RelativeZ = -40f;
			}
			else
			{
			    this.RelativeZ = 0f;
			}
			this.Visible = true;
		}

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.SpriteObject);
            TextAlphaBetaInstance.ConvertToManuallyUpdated();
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
                lock(mLockObject)
                {
                    if(!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("IconWithNumberStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                AnimationChainListFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/hud/iconwithnumber/animationchainlistfile.achx", ContentManagerName);
                creatures_full = GlobalContent.creatures_full;
			}
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
		}
        public static void UnloadStaticContent()
		{
		}

        static VariableState mLoadingState = VariableState.Uninitialized;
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

        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();
		[System.ObsoleteAttribute("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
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
				case  "AnimationChainListFile":
					return AnimationChainListFile;
				case  "creatures_full":
					return creatures_full;
			}
			return null;
		}
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}
		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.SpriteObject);
			TextAlphaBetaInstance.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Collision);
		}
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if(LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(SpriteObject);
			}
			FlatRedBall.SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
			TextAlphaBetaInstance.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
    
    public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
    {
			switch(stateToInterpolateTo)
			{
                case  VariableState.Money:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (10f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (10f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (0f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (0f - SpriteObject.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
                case  VariableState.Energy:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (0f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (0f - SpriteObject.Y) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeXVelocity = (30f - TextAlphaBetaInstance.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.XVelocity = (30f - TextAlphaBetaInstance.X) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
                case  VariableState.EnergySubscript:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (0f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (0f - SpriteObject.Y) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeXVelocity = (20f - TextAlphaBetaInstance.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.XVelocity = (20f - TextAlphaBetaInstance.X) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeYVelocity = (-11f - TextAlphaBetaInstance.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.YVelocity = (-11f - TextAlphaBetaInstance.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
                case  VariableState.EnergySubscriptSubtract:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (0f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (0f - SpriteObject.Y) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeXVelocity = (20f - TextAlphaBetaInstance.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.XVelocity = (20f - TextAlphaBetaInstance.X) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeYVelocity = (-11f - TextAlphaBetaInstance.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.YVelocity = (-11f - TextAlphaBetaInstance.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red, secondsToTake);
                    break;
                case  VariableState.MoneySubscript:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (10f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (10f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (0f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (0f - SpriteObject.Y) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeXVelocity = (16f - TextAlphaBetaInstance.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.XVelocity = (16f - TextAlphaBetaInstance.X) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeYVelocity = (-11f - TextAlphaBetaInstance.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.YVelocity = (-11f - TextAlphaBetaInstance.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
                case  VariableState.MoneySubscriptSubtract:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (10f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (10f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (0f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (0f - SpriteObject.Y) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeXVelocity = (16f - TextAlphaBetaInstance.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.XVelocity = (16f - TextAlphaBetaInstance.X) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeYVelocity = (-11f - TextAlphaBetaInstance.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.YVelocity = (-11f - TextAlphaBetaInstance.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red, secondsToTake);
                    break;
                case  VariableState.ResearchSubscript:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (14f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (14f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (4f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (4f - SpriteObject.Y) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeXVelocity = (20f - TextAlphaBetaInstance.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.XVelocity = (20f - TextAlphaBetaInstance.X) / (float)secondsToTake;
                }
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeYVelocity = (-11f - TextAlphaBetaInstance.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    TextAlphaBetaInstance.YVelocity = (-11f - TextAlphaBetaInstance.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
                case  VariableState.Research:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (8f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (8f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (0f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (0f - SpriteObject.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
                case  VariableState.EnergyWithBar:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (42f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (42f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (-1f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (-1f - SpriteObject.Y) / (float)secondsToTake;
                }
                    break;
                case  VariableState.TimeWithBar:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (42f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (42f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (-1f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (-1f - SpriteObject.Y) / (float)secondsToTake;
                }
                    break;
                case  VariableState.BigTime:
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeXVelocity = (0f - SpriteObject.RelativeX) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.XVelocity = (0f - SpriteObject.X) / (float)secondsToTake;
                }
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeYVelocity = (-1f - SpriteObject.RelativeY) / (float)secondsToTake;
                }
                else
                {
                    SpriteObject.YVelocity = (-1f - SpriteObject.Y) / (float)secondsToTake;
                }
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
			}
			var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (VariableState stateToStop)
        {
			var oldState = stateToStop;
			switch(oldState)
			{
                case  VariableState.Money:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    break;
                case  VariableState.Energy:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.XVelocity = 0;
                    }
                    break;
                case  VariableState.EnergySubscript:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.XVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeYVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.YVelocity = 0;
                    }
                    break;
                case  VariableState.EnergySubscriptSubtract:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.XVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeYVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.YVelocity = 0;
                    }
                    break;
                case  VariableState.MoneySubscript:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.XVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeYVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.YVelocity = 0;
                    }
                    break;
                case  VariableState.MoneySubscriptSubtract:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.XVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeYVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.YVelocity = 0;
                    }
                    break;
                case  VariableState.ResearchSubscript:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.XVelocity = 0;
                    }
                    if(TextAlphaBetaInstance.Parent != null)
                    {
                        TextAlphaBetaInstance.RelativeYVelocity = 0;
                    }
                    else
                    {
                        TextAlphaBetaInstance.YVelocity = 0;
                    }
                    break;
                case  VariableState.Research:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    break;
                case  VariableState.EnergyWithBar:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    break;
                case  VariableState.TimeWithBar:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
                    }
                    break;
                case  VariableState.BigTime:
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeXVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.XVelocity = 0;
                    }
                    if(SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SpriteObject.YVelocity = 0;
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

            bool setSpriteObjectFromFirstState = true;
            float SpriteObjectXFirstValue = 0;
            float SpriteObjectXSecondValue = 0;
            bool setSpriteObjectFromSecondState = true;
            float SpriteObjectYFirstValue = 0;
            float SpriteObjectYSecondValue = 0;
            bool setTextAlphaBetaInstanceFromFirstState = true;
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
            bool setTextAlphaBetaInstanceFromSecondState = true;
            float TextAlphaBetaInstanceXFirstValue = 0;
            float TextAlphaBetaInstanceXSecondValue = 0;
            bool setTextAlphaBetaInstanceFromThirdState = true;
            float TextAlphaBetaInstanceYFirstValue = 0;
            float TextAlphaBetaInstanceYSecondValue = 0;
			switch(firstState)
			{
                case  VariableState.Money:
                    SpriteObjectXFirstValue = 10f;
                    SpriteObjectYFirstValue = 0f;
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Coin";
                    }
                    break;
                case  VariableState.Energy:
                    SpriteObjectYFirstValue = 0f;
                    TextAlphaBetaInstanceXFirstValue = 30f;
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Energy";
                    }
                    break;
                case  VariableState.EnergySubscript:
                    SpriteObjectYFirstValue = 0f;
                    TextAlphaBetaInstanceXFirstValue = 20f;
                    TextAlphaBetaInstanceYFirstValue = -11f;
                    if(interpolationValue < 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                    }
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Energy";
                    }
                    break;
                case  VariableState.EnergySubscriptSubtract:
                    SpriteObjectYFirstValue = 0f;
                    TextAlphaBetaInstanceXFirstValue = 20f;
                    TextAlphaBetaInstanceYFirstValue = -11f;
                    if(interpolationValue < 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("-");
                    }
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Energy";
                    }
                    break;
                case  VariableState.MoneySubscript:
                    SpriteObjectXFirstValue = 10f;
                    SpriteObjectYFirstValue = 0f;
                    TextAlphaBetaInstanceXFirstValue = 16f;
                    TextAlphaBetaInstanceYFirstValue = -11f;
                    if(interpolationValue < 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                    }
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Coin";
                    }
                    break;
                case  VariableState.MoneySubscriptSubtract:
                    SpriteObjectXFirstValue = 10f;
                    SpriteObjectYFirstValue = 0f;
                    TextAlphaBetaInstanceXFirstValue = 16f;
                    TextAlphaBetaInstanceYFirstValue = -11f;
                    if(interpolationValue < 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("-");
                    }
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Coin";
                    }
                    break;
                case  VariableState.ResearchSubscript:
                    SpriteObjectXFirstValue = 14f;
                    SpriteObjectYFirstValue = 4f;
                    TextAlphaBetaInstanceXFirstValue = 20f;
                    TextAlphaBetaInstanceYFirstValue = -11f;
                    if(interpolationValue < 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                    }
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Research";
                    }
                    break;
                case  VariableState.Research:
                    SpriteObjectXFirstValue = 8f;
                    SpriteObjectYFirstValue = 0f;
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "Research";
                    }
                    break;
                case  VariableState.EnergyWithBar:
                    SpriteObjectXFirstValue = 42f;
                    SpriteObjectYFirstValue = -1f;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "EnergyWithBar";
                    }
                    break;
                case  VariableState.TimeWithBar:
                    SpriteObjectXFirstValue = 42f;
                    SpriteObjectYFirstValue = -1f;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "TimeWithBar";
                    }
                    break;
                case  VariableState.BigTime:
                    SpriteObjectXFirstValue = 0f;
                    SpriteObjectYFirstValue = -1f;
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue < 1)
                    {
                        this.CurrentAnimation = "BigTime";
                    }
                    break;
			}
			switch(secondState)
			{
                case  VariableState.Money:
                    SpriteObjectXSecondValue = 10f;
                    SpriteObjectYSecondValue = 0f;
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Coin";
                    }
                    break;
                case  VariableState.Energy:
                    SpriteObjectYSecondValue = 0f;
                    TextAlphaBetaInstanceXSecondValue = 30f;
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Energy";
                    }
                    break;
                case  VariableState.EnergySubscript:
                    SpriteObjectYSecondValue = 0f;
                    TextAlphaBetaInstanceXSecondValue = 20f;
                    TextAlphaBetaInstanceYSecondValue = -11f;
                    if(interpolationValue >= 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                    }
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Energy";
                    }
                    break;
                case  VariableState.EnergySubscriptSubtract:
                    SpriteObjectYSecondValue = 0f;
                    TextAlphaBetaInstanceXSecondValue = 20f;
                    TextAlphaBetaInstanceYSecondValue = -11f;
                    if(interpolationValue >= 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("-");
                    }
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Energy";
                    }
                    break;
                case  VariableState.MoneySubscript:
                    SpriteObjectXSecondValue = 10f;
                    SpriteObjectYSecondValue = 0f;
                    TextAlphaBetaInstanceXSecondValue = 16f;
                    TextAlphaBetaInstanceYSecondValue = -11f;
                    if(interpolationValue >= 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                    }
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Coin";
                    }
                    break;
                case  VariableState.MoneySubscriptSubtract:
                    SpriteObjectXSecondValue = 10f;
                    SpriteObjectYSecondValue = 0f;
                    TextAlphaBetaInstanceXSecondValue = 16f;
                    TextAlphaBetaInstanceYSecondValue = -11f;
                    if(interpolationValue >= 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("-");
                    }
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Coin";
                    }
                    break;
                case  VariableState.ResearchSubscript:
                    SpriteObjectXSecondValue = 14f;
                    SpriteObjectYSecondValue = 4f;
                    TextAlphaBetaInstanceXSecondValue = 20f;
                    TextAlphaBetaInstanceYSecondValue = -11f;
                    if(interpolationValue >= 1)
                    {
                        this.Text = FlatRedBall.Localization.LocalizationManager.Translate("+");
                    }
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Research";
                    }
                    break;
                case  VariableState.Research:
                    SpriteObjectXSecondValue = 8f;
                    SpriteObjectYSecondValue = 0f;
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "Research";
                    }
                    break;
                case  VariableState.EnergyWithBar:
                    SpriteObjectXSecondValue = 42f;
                    SpriteObjectYSecondValue = -1f;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "EnergyWithBar";
                    }
                    break;
                case  VariableState.TimeWithBar:
                    SpriteObjectXSecondValue = 42f;
                    SpriteObjectYSecondValue = -1f;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "TimeWithBar";
                    }
                    break;
                case  VariableState.BigTime:
                    SpriteObjectXSecondValue = 0f;
                    SpriteObjectYSecondValue = -1f;
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    if(interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "BigTime";
                    }
                    break;
			}
            if (setSpriteObjectFromFirstState && setSpriteObjectFromSecondState)
            {
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeX =  SpriteObjectXFirstValue * (1 - interpolationValue) + SpriteObjectXSecondValue * interpolationValue;
                }
                else
                {
                    this.SpriteObjectX =  SpriteObjectXFirstValue * (1 - interpolationValue) + SpriteObjectXSecondValue * interpolationValue;
                }
            }
            if (setSpriteObjectFromFirstState && setSpriteObjectFromSecondState )
            {
                if(SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeY =  SpriteObjectYFirstValue * (1 - interpolationValue) + SpriteObjectYSecondValue * interpolationValue;
                }
                else
                {
                    this.SpriteObjectY =  SpriteObjectYFirstValue * (1 - interpolationValue) + SpriteObjectYSecondValue * interpolationValue;
                }
            }
            if (setTextAlphaBetaInstanceFromFirstState && setTextAlphaBetaInstanceFromSecondState  )
            {
                this.TextAlphaBetaInstance.InterpolateBetween(TextAlphaBetaInstanceColorCategoryFirstState,TextAlphaBetaInstanceColorCategorySecondState, interpolationValue);
            }
            if (setTextAlphaBetaInstanceFromFirstState && setTextAlphaBetaInstanceFromSecondState  )
            {
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeX =  TextAlphaBetaInstanceXFirstValue * (1 - interpolationValue) + TextAlphaBetaInstanceXSecondValue * interpolationValue;
                }
                else
                {
                    this.TextAlphaBetaInstanceX =  TextAlphaBetaInstanceXFirstValue * (1 - interpolationValue) + TextAlphaBetaInstanceXSecondValue * interpolationValue;
                }
            }
            if (setTextAlphaBetaInstanceFromFirstState && setTextAlphaBetaInstanceFromSecondState && setTextAlphaBetaInstanceFromThirdState  )
            {
                if(TextAlphaBetaInstance.Parent != null)
                {
                    TextAlphaBetaInstance.RelativeY =  TextAlphaBetaInstanceYFirstValue * (1 - interpolationValue) + TextAlphaBetaInstanceYSecondValue * interpolationValue;
                }
                else
                {
                    this.TextAlphaBetaInstanceY =  TextAlphaBetaInstanceYFirstValue * (1 - interpolationValue) + TextAlphaBetaInstanceYSecondValue * interpolationValue;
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
    
        public FlatRedBall.Instructions.Instruction InterpolateToState (TextColorCategory stateToInterpolateTo, double secondsToTake)
        {
			switch(stateToInterpolateTo)
			{
                case  TextColorCategory.White:
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White, secondsToTake);
                    break;
                case  TextColorCategory.Red:
                    TextAlphaBetaInstance.InterpolateToState(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red, secondsToTake);
                    break;
			}
			var instruction = new DelegateInstruction<TextColorCategory>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (TextColorCategory stateToStop)
        {
			var oldState = stateToStop;
			switch(oldState)
			{
                case  TextColorCategory.White:
                    break;
                case  TextColorCategory.Red:
                    break;
			}
			CurrentTextColorCategoryState = stateToStop;
		}
        public void InterpolateBetween (TextColorCategory firstState, TextColorCategory secondState, float interpolationValue)
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
    
            bool TextAlphaBetaInstanceFromFirstState = true;
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
			switch(firstState)
			{
                case  TextColorCategory.White:
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    break;
                case  TextColorCategory.Red:
                    TextAlphaBetaInstanceColorCategoryFirstState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                    break;
			}
			switch(secondState)
			{
                case  TextColorCategory.White:
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
                    break;
                case  TextColorCategory.Red:
                    TextAlphaBetaInstanceColorCategorySecondState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Red;
                    break;
			}
            if (TextAlphaBetaInstanceFromFirstState)
            {
                this.TextAlphaBetaInstance.InterpolateBetween(TextAlphaBetaInstanceColorCategoryFirstState,TextAlphaBetaInstanceColorCategorySecondState, interpolationValue);
            }
            if (interpolationValue < 1)
            {
                this.mCurrentTextColorCategoryState = (int)firstState;
            }
            else
            {
                this.mCurrentTextColorCategoryState = (int)secondState;
            }
        }
    
    public static void PreloadStateContent(VariableState state, string contentManagerName)
    {
        ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
        switch(state)
        {
            case VariableState.EnergySubscript:
                FlatRedBall.Localization.LocalizationManager.Translate("+");
                break;
            case VariableState.EnergySubscriptSubtract:
                FlatRedBall.Localization.LocalizationManager.Translate("-");
                break;
            case VariableState.MoneySubscript:
                FlatRedBall.Localization.LocalizationManager.Translate("+");
                break;
            case VariableState.MoneySubscriptSubtract:
                FlatRedBall.Localization.LocalizationManager.Translate("-");
                break;
            case VariableState.ResearchSubscript:
                FlatRedBall.Localization.LocalizationManager.Translate("+");
                break;
        }
    }
    public static void PreloadStateContent(TextColorCategory state, string contentManagerName)
    {
        ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
    }
    }
}
