/*
 * Builds the minimap strip as a GUI window. The constructor loads the shared animations, creates
 * the background sprite and the marker list, and attaches the sprite, sized from the static strip
 * edges; it can then add everything to the managers and run the custom setup. Activity clears the
 * pause flag and hands over to the custom per-frame work. Destroy and RemoveFromManagers destroy
 * the markers counting down from the end of the list. HasCursorOver decides whether a push lands
 * on the map, and the drag scrolling relies on that.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen.Hud.MiniMap
{
	/// <summary>
	/// The strip at the bottom of the HUD that shows every creep around the camera as a green
	/// (player) or red (enemy) marker; dragging along it scrolls the camera.
	/// </summary>
	public partial class MiniMap : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IWindow
	{
		#region Fields

		public static string ContentManagerName { get; set; }

		private static object mLockObject = new object();
		/// <summary>
		/// Content managers that already have UnloadStaticContent registered, so it is added at
		/// most once per manager.
		/// </summary>
		private static List<string> mRegisteredUnloads = new List<string>();
		/// <summary>
		/// Names for which the animation file has already been loaded.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Shared by all maps; SetDefaults gives its Background chain to the sprite.
		/// </summary>
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;

		private FlatRedBall.Sprite BackgroundSprite;
		/// <summary>
		/// Holds one marker per creep; the map destroys them along with itself.
		/// </summary>
		private FlatRedBall.Math.PositionedObjectList<MiniMapMarker> MiniMapMarkerList;

		/// <summary>
		/// Null means the default layer, both for drawing and for the cursor checks.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		protected bool mIsPaused;
		protected bool mVisible = true;

		#endregion

		#region Properties

		public virtual bool Visible
		{
			get
			{
				return mVisible;
			}
			set
			{
				mVisible = value;
			}
		}

		public bool IgnoresParentVisibility { get; set; }

		public bool AbsoluteVisible
		{
			get
			{
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is FlatRedBall.Graphics.IVisible == false || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
			}
		}

		FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
		{
			get
			{
				if (this.Parent != null && this.Parent is FlatRedBall.Graphics.IVisible)
				{
					return this.Parent as FlatRedBall.Graphics.IVisible;
				}
				else
				{
					return null;
				}
			}
		}

		#endregion

		#region Window Events

		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Constructors

		public MiniMap(string contentManagerName, bool addToManagers)
			: base()
		{
			// The argument is ignored; every map uses the global content manager.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			// Has to run before PostInitialize, because SetDefaults reads AnimationChainListFile.
			LoadStaticContent(ContentManagerName);
			BackgroundSprite = new FlatRedBall.Sprite();
			BackgroundSprite.Name = "BackgroundSprite";
			MiniMapMarkerList = new FlatRedBall.Math.PositionedObjectList<MiniMapMarker>();
			MiniMapMarkerList.Name = "MiniMapMarkerList";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
			FlatRedBall.Gui.GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
			// CustomInitialize runs last, once the map is in every manager.
			CustomInitialize();
		}

		public virtual void Activity()
		{
			// Pausing only holds the map until its owner runs it again.
			mIsPaused = false;
			CustomActivity();
		}

		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			if (BackgroundSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BackgroundSprite);
			}
			// MakeOneWay stops a marker's Destroy from removing it from this list while the loop
			// counts down; MakeTwoWay restores the link afterwards.
			MiniMapMarkerList.MakeOneWay();
			for (int i = MiniMapMarkerList.Count - 1; i > -1; i--)
			{
				MiniMapMarkerList[i].Destroy();
			}
			MiniMapMarkerList.MakeTwoWay();

			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (BackgroundSprite.Parent == null)
			{
				BackgroundSprite.CopyAbsoluteToRelative();
				BackgroundSprite.AttachTo(this, false);
			}
			SetDefaults();
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		/// <summary>
		/// The background spans the strip between LeftRelativeX and RightRelativeX.
		/// </summary>
		private void SetDefaults()
		{
			BackgroundSprite.AnimationChains = AnimationChainListFile;
			BackgroundSprite.CurrentChainName = "Background";
			// With edges -200 and 200, the background sits at RelativeX 0 with ScaleX 200, so it
			// is 400 units wide and covers exactly the strip.
			BackgroundSprite.RelativeX = (LeftRelativeX + RightRelativeX) / 2;
			BackgroundSprite.ScaleX = (RightRelativeX - LeftRelativeX) / 2;
			// A ScaleY of 12 makes the strip 24 units tall.
			BackgroundSprite.ScaleY = 12f;
			// A RelativeZ of -0.01 puts the background behind the markers, which sit at +0.01.
			BackgroundSprite.RelativeZ = -0.01f;
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(BackgroundSprite);
			// Counts down so that markers leaving the list during Destroy do not shift the indices
			// still to be visited.
			for (int i = MiniMapMarkerList.Count - 1; i > -1; i--)
			{
				MiniMapMarkerList[i].Destroy();
			}
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			SetDefaults();
			// Enabled is set back to true each time the map is added to the managers.
			Enabled = true;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BackgroundSprite);
			for (int i = 0; i < MiniMapMarkerList.Count; i++)
			{
				MiniMapMarkerList[i].ConvertToManuallyUpdated();
			}
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// The argument is replaced by the global name, so the markers' content below is also
			// loaded through the global content manager.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// Only the first call loads the map's file, but the markers' static content is
			// requested on every call.
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MiniMapStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				AnimationChainListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/hud/minimap/minimap/animationchainlistfile.achx", ContentManagerName);
			}
			// Loaded here so that markers created later find their content ready.
			MiniMapMarker.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			// Set after the base pause; HasCursorOver returns false until Activity clears it.
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BackgroundSprite);
			// Only markers already in the list when this runs are exempted from pausing.
			for (int i = 0; i < MiniMapMarkerList.Count; i++)
			{
				MiniMapMarkerList[i].SetToIgnorePausing();
			}
		}

		#endregion

		#region IWindow

		/// <summary>
		/// A disabled map, like a hidden or paused one, is not under the cursor, so a drag over it
		/// scrolls the battlefield as anywhere else.
		/// </summary>
		public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
		{
			if (mIsPaused || Enabled == false)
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
			// A null layer asks the cursor about the default layer.
			if (!cursor.IsOn(LayerProvidedByContainer))
			{
				return false;
			}
			// The hit area is the background sprite, 400 by 24 units with the default edges.
			return cursor.IsOn3D(BackgroundSprite, LayerProvidedByContainer);
		}

		public void CallClick()
		{
			if (Click != null)
			{
				Click(this);
			}
		}

		public void CallClickNoSlide()
		{
			if (ClickNoSlide != null)
			{
				// Only raises the event; the map stays as it is.
				ClickNoSlide(this);
			}
		}

		public void CallPush()
		{
			if (Push != null)
			{
				Push(this);
			}
		}

		public void CallLosePush()
		{
			if (LosePush != null)
			{
				LosePush(this);
			}
		}

		public void CallRollOn()
		{
			if (RollOn != null)
			{
				RollOn(this);
			}
		}

		#endregion
	}
}
