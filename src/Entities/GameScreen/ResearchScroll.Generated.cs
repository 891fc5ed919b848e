using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Localization;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;

namespace NewBaron.Entities.GameScreen
{
	public partial class ResearchScroll
	{
		/// <summary>
		/// New instances hold 0 and so report Uninitialized. NewResearch is 2 and NoNewResearch is
		/// 3 when stored as ints.
		/// </summary>
		public enum ResearchAcquired
		{
			Uninitialized = 0,
			Unknown = 1,
			NewResearch,
			NoNewResearch
		}
		#region Fields

		protected static FlatRedBall.Graphics.Animation.AnimationChainList GeneralUiAnimations;

		protected static Microsoft.Xna.Framework.Graphics.Texture2D masterUI;

		private PositionedObjectList<ResearchDisplay> ResearchDisplayList;
		private NewBaron.Entities.RoomFilling.SmoothScrollingContainer SmoothScrollingContainerInstance;
		private FlatRedBall.Sprite MainSprite;
		private NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash NoResearchText;
		private FlatRedBall.Sprite NoResearchAboveBar;
		private FlatRedBall.Sprite NoResearchBelowBar;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance;
		
		/// <summary>
		/// Written as a raw int by the state setter and InterpolateBetween, and read back through
		/// CurrentResearchAcquiredState.
		/// </summary>
		protected int mCurrentResearchAcquiredState;

		/// <summary>
		/// Null until a layer is given to AddToManagers or MoveToLayer. MoveToLayer removes sprites
		/// from it before switching.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		#endregion

		#region Properties

		/// <summary>
		/// Determines whether the NoResearchAboveBar Sprite is visible.
		/// </summary>
		public bool NoResearchAboveBarVisible
		{
			// These three properties forward to the notice parts that the ResearchAcquired states
			// toggle.
			get { return NoResearchAboveBar.Visible; }
			set { NoResearchAboveBar.Visible = value; }
		}

		/// <summary>
		/// Determines whether the NoResearchBelowBar Sprite is visible.
		/// </summary>
		public bool NoResearchBelowBarVisible
		{
			get { return NoResearchBelowBar.Visible; }
			set { NoResearchBelowBar.Visible = value; }
		}

		/// <summary>
		/// Determines whether the NoResearchText Text's drawing is visible.
		/// </summary>
		public bool NoResearchTextVisible
		{
			get { return NoResearchText.Visible; }
			set { NoResearchText.Visible = value; }
		}


		#endregion

		private static void CustomLoadStaticContent (string contentManagerName)
		{
		}

		/// <summary>
		/// Unloads the static content that was loaded by the static Load method.
		/// </summary>
		public static void UnloadStaticContent ()
		{
		}

		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			// Returns null for any name it does not list.
			switch(memberName)
			{
				case "GeneralUiAnimations":
					return GeneralUiAnimations;
				case "masterUI":
					return masterUI;
			}
			return null;
		}

		/// <summary>
		/// Lets Glue get the value of a property or field.
		/// </summary>
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case "GeneralUiAnimations":
					return GeneralUiAnimations;
				case "masterUI":
					return masterUI;
			}
			return null;
		}

		private object GetMember (string memberName)
		{
			switch(memberName)
			{
				case "GeneralUiAnimations":
					return GeneralUiAnimations;
				case "masterUI":
					return masterUI;
			}
			return null;
		}

		/// <summary>
		/// Determines whether the argument cursor is on any part of the ResearchScroll.
		/// </summary>
		/// <param name="cursor">The cursor to test for collision with.</param>
		/// <returns>Whether the cursor is over the ResearchScroll.</returns>
		public virtual bool HasCursorOver (FlatRedBall.Gui.Cursor cursor)
		{
			// Cheap rejections come first. A paused instance reports nothing until its next
			// Activity clears mIsPaused.
			if (mIsPaused)
			{
				return false;
			}
			if (!AbsoluteVisible)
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
			if (SmoothScrollingContainerInstance.HasCursorOver(cursor))
			{
				return true;
			}
			// Sprites that are invisible or have zero alpha never count as under the cursor.
			if (MainSprite.Alpha != 0 && MainSprite.AbsoluteVisible && cursor.IsOn3D(MainSprite, LayerProvidedByContainer))
			{
				return true;
			}
			if (NoResearchText.HasCursorOver(cursor))
			{
				return true;
			}
			if (NoResearchAboveBar.Alpha != 0 && NoResearchAboveBar.AbsoluteVisible && cursor.IsOn3D(NoResearchAboveBar, LayerProvidedByContainer))
			{
				return true;
			}
			if (NoResearchBelowBar.Alpha != 0 && NoResearchBelowBar.AbsoluteVisible && cursor.IsOn3D(NoResearchBelowBar, LayerProvidedByContainer))
			{
				return true;
			}
			if (TextAlphaBetaInstance.HasCursorOver(cursor))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether the ResearchScroll is clicked by the cursor. The ResearchScroll must be Visible.
		/// </summary>
		/// <param name="cursor">The cursor to check for a click on the Objects.</param>
		/// <returns>Whether the cursor clicks the Objects.</returns>
		public virtual bool WasClickedThisFrame (FlatRedBall.Gui.Cursor cursor)
		{
			return cursor.PrimaryClick && HasCursorOver(cursor);
		}

		/// <summary>
		/// Pauses the ResearchScroll, so it no longer reports the cursor over it until its next Activity.
		/// </summary>
		/// <param name="instructions">The instructions to pause with.</param>
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		/// <summary>
		/// Sets the ResearchScroll to be ignored by pausing.
		/// </summary>
		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			SmoothScrollingContainerInstance.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(MainSprite);
			NoResearchText.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(NoResearchAboveBar);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(NoResearchBelowBar);
			TextAlphaBetaInstance.SetToIgnorePausing();
		}

		/// <summary>
		/// Moves the ResearchScroll to the argument layer.
		/// </summary>
		/// <param name="layerToMoveTo">The Layer the ResearchScroll will be moved onto.</param>
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			// Old-layer removals use LayerProvidedByContainer before it is replaced at the end.
			// Entries in ResearchDisplayList are not moved by this method.
			SmoothScrollingContainerInstance.MoveToLayer(layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(MainSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(MainSprite, layerToMoveTo);
			NoResearchText.MoveToLayer(layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(NoResearchAboveBar);
			}
			FlatRedBall.SpriteManager.AddToLayer(NoResearchAboveBar, layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(NoResearchBelowBar);
			}
			FlatRedBall.SpriteManager.AddToLayer(NoResearchBelowBar, layerToMoveTo);
			TextAlphaBetaInstance.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
	}
}
