/*
 * Builds the level-selection screen: it loads the tile animations and a CSV of animation rows,
 * creates seven layers and the child entities, and then runs their per-frame update and teardown.
 * Initialize loads static content and constructs everything without registering it. PostInitialize
 * then wires event handlers and pins most GUI entities to the main camera, and AddToManagers
 * registers layers and entities before ending with the default-value pass and CustomInitialize.
 * Activity updates every entity on unpaused frames and raises BackPushed on a Back press. Destroy
 * and RemoveFromManagers undo the registration, and the Tunnel methods re-raise child events as
 * screen events.
 */
using FlatRedBall;
using FlatRedBall.Math;
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall.Screens;
namespace NewBaron.Screens
{
	public partial class LevelSelectionScreen : Screen    
	{
				
		#region Fields

		#region World1NodeNetwork


		/// <summary>
		/// Backing field for World1NodeNetwork. It stays null until that property is first read,
		/// and it is reloaded when the static field below no longer names "LevelSelectionScreen".
		/// </summary>
		FlatRedBall.AI.Pathfinding.NodeNetwork mWorld1NodeNetwork;


		/// <summary>
		/// Static, so every screen instance shares it. It records which content manager loaded the
		/// cached network so the property knows when to reload.
		/// </summary>
		static string mLastContentManagerForWorld1NodeNetwork;
		#endregion

		#region World1 
		/// <summary>
		/// Backing field for World1, built from the .tilb file on first read. Destroy calls Destroy
		/// on it only if it was ever loaded.
		/// </summary>
		FlatRedBall.TileGraphics.LayeredTileMap mWorld1;




		/// <summary>
		/// Static record of the content manager that produced mWorld1, compared on each read of
		/// World1 exactly like the node-network pair above.
		/// </summary>
		static string mLastContentManagerForWorld1;


		#endregion

		#region TileAnimations

		/// <summary>
		/// Loaded in Initialize. EnvironmentInitialize passes it with World1AnimationInfo and the
		/// tile map to build the map's animation.
		/// </summary>
		protected FlatRedBall.Graphics.Animation.AnimationChainList TileAnimations;

		#endregion

		#region World1AnimationInfo

		/// <summary>
		/// Holds one TileAnimationInfo per row of world1animationinfo.csv, read in Initialize with
		/// a comma delimiter.
		/// </summary>
		protected List<NewBaron.DataTypes.TileAnimationInfo> World1AnimationInfo;

		#endregion


		#region Layers

		/// <summary>
		/// Every layer here is registered and switched to pixel coordinates in AddToManagers, and
		/// removed in both Destroy and RemoveFromManagers. AddToManagers decides which entity draws
		/// on which layer.
		/// </summary>
		FlatRedBall.Graphics.Layer Layer2D;
		FlatRedBall.Graphics.Layer MapLayerAbovePlayer;
		FlatRedBall.Graphics.Layer WoodenFrameLayer;
		FlatRedBall.Graphics.Layer HudLayer;
		FlatRedBall.Graphics.Layer EncyclopediaLayer;
		FlatRedBall.Graphics.Layer DialogBoxLayer;
		FlatRedBall.Graphics.Layer BackButtonLayer;

		#endregion

		/// <summary>
		/// Starts empty. PopulateOverworldLevelList adds one OverworldLevel for each node whose
		/// name does not start with "c".
		/// </summary>
		FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Overworld.OverworldLevel> OverworldLevelList;
		NewBaron.Entities.Overworld.OverworldCharacter OverworldCharacterInstance;
		NewBaron.Entities.RoomFilling.StartButton PlayButton;
		/// <summary>
		/// The empty network created in Initialize is replaced when OverworldInfo is assigned:
		/// OnAfterOverworldInfoSet stores a Clone of the loaded network. SetOverworldLevelStates
		/// later breaks links on this clone's nodes, not on the network returned by GetMember.
		/// </summary>
		FlatRedBall.AI.Pathfinding.NodeNetwork NodeNetwork;

		/// <summary>
		/// These m-prefixed fields are also exposed through the DialogBoxInstance and
		/// TutorialArrowInstance properties. Activity and Destroy go through the properties, while
		/// PostInitialize uses the fields; both refer to the same objects.
		/// </summary>
		NewBaron.Entities.GeneralGui.DialogBox mDialogBoxInstance;
		NewBaron.Entities.GameScreen.Hud.TutorialArrow mTutorialArrowInstance;
		NewBaron.Entities.GameScreen.Hud.TutorialArrow mTutorialArrowInstance2;
		NewBaron.Entities.GameScreen.Hud.TutorialArrow mTutorialArrowInstance3;
		NewBaron.Entities.Overworld.KnownUnitsScrollEntity KnownUnitsScrollEntityInstance;
		NewBaron.Entities.GeneralGui.MenuHeading MenuHeadingInstance;
		NewBaron.Entities.GeneralGui.BackButton BackButtonInstance;
		NewBaron.Entities.RoomFilling.EncyclopediaButton EncyclopediaButtonInstance;
		NewBaron.Entities.RoomFilling.EnemyEncyclopediaPopup EnemyEncyclopediaPopupInstance;
		NewBaron.Entities.RoomFilling.SmoothScrollingContainer CameraScrollingInstance;
		NewBaron.Entities.LevelSelection.ChallengeModeSelectionEntity ChallengeModeSelectionEntityInstance;
		NewBaron.Entities.GameScreen.InGameRankDisplay RankDisplayInstance;
		#endregion

		#region Events

		public event EventHandler BeforeOverworldInfoSet;
		public event EventHandler AfterOverworldInfoSet;

		NewBaron.DataTypes.OverworldInfo mOverworldInfo;
		/// <summary>
		/// Assigning this property is what loads a world. The After event runs
		/// OnAfterOverworldInfoSet, which adds the named tile map to the managers and clones the
		/// named node network. Assigning the same value again raises both events and repeats that
		/// work. Both events pass null EventArgs.
		/// </summary>
		public NewBaron.DataTypes.OverworldInfo OverworldInfo
		{
			get { return mOverworldInfo;}
			set
			{
				if(BeforeOverworldInfoSet != null)
					BeforeOverworldInfoSet(this, null);
				mOverworldInfo = value;
				if(AfterOverworldInfoSet != null)
					AfterOverworldInfoSet(this, null);
			}
		}
		public event EventHandler BeforeCurrentLevelInfoSet;
		public event EventHandler AfterCurrentLevelInfoSet;

		/// <summary>
		/// The backing field lives in the other part of the class and starts as level "1_1". After
		/// each assignment, OnAfterCurrentLevelInfoSet pushes the level to the known-units scroll
		/// and sets the heading to its translated DisplayName.
		/// </summary>
		public NewBaron.DataTypes.LevelInfo CurrentLevelInfo
		{
			get { return mCurrentLevelInfo;}
			set
			{
				if(BeforeCurrentLevelInfoSet != null)
					BeforeCurrentLevelInfoSet(this, null);
				mCurrentLevelInfo = value;
				if(AfterCurrentLevelInfoSet != null)
					AfterCurrentLevelInfoSet(this, null);
			}
		}
		/// <summary>
		/// CameraMovementActivity sets the scroll container's velocity to this factor times its
		/// distance from the character. With 2, a character 100 units to the right gives an
		/// XVelocity of 200. While the character stands still, the gap halves roughly every 0.35
		/// seconds (ln 2 / 2).
		/// </summary>
		public float CameraFollowCoefficient = 2f;
		/// <summary>
		/// MoveLayersAbovePlayerAsNecessary computes layersBelow = MapLayers.Count - this value,
		/// and adds -layersBelow + 0.5 to every map layer's RelativeZ. With 5 map layers and a
		/// value of 2, layersBelow is 3, so each layer moves by -2.5. AssignCustomVariables resets
		/// this value to 2 before that method runs.
		/// </summary>
		public int NumberOfLayersAbovePlayer = 2;
				
		/// <summary>
		/// Screen-level copies of child events, raised by the Tunnel methods after the screen's own
		/// handler for the same click has run.
		/// </summary>
		public event FlatRedBall.Gui.WindowEvent PlayButtonClick;
		/// <summary>
		/// Raised by Activity on a Back press and by OnBackButtonClick. PostInitialize subscribes
		/// OnBackPushed, so there is always at least one handler after initialization.
		/// </summary>
		public event Action BackPushed;
		public event FlatRedBall.Gui.WindowEvent BackButtonClick;
		public event FlatRedBall.Gui.WindowEvent EncyclopediaButtonClick;
		public event FlatRedBall.Gui.WindowEvent Challenge2Click;
		public event FlatRedBall.Gui.WindowEvent Challenge1Click;
		public event FlatRedBall.Gui.WindowEvent RegularModeClick;
		public event EventHandler ChallengeModeSelectionEntityInstanceAfterVisibleSet;
		public event EventHandler EnemyEncyclopediaPopupInstanceAfterVisibleSet;

		#endregion

		/// <summary>
		/// The name passed to the base is this screen's content manager name. The World1 and
		/// World1NodeNetwork properties load into a manager with the same name.
		/// </summary>
		public LevelSelectionScreen () 
			: base ("LevelSelectionScreen")
		{
		}

        /// <summary>
        /// With addToManagers false, everything is constructed and wired but nothing is registered
        /// with the engine's managers until AddToManagers is called.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            // Must run before any entity is constructed, so each entity type's shared content is
            // already in this content manager. It throws ArgumentException if ContentManagerName
            // is null or empty.
            LoadStaticContent(ContentManagerName);
			
			#region World1NodeNetwork Initialize

						FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/levelselectionscreen/tileanimations.achx", ContentManagerName);
						// Loads into this screen's content manager, so the chain list is released
						// with the other content of that manager.
						TileAnimations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/levelselectionscreen/tileanimations.achx", ContentManagerName);
			{
				// CsvFileManager.Delimiter is static and shared. It is saved, forced to a comma
				// for this one read, and then put back so other CSV reads keep their delimiter.
				char delimiter = FlatRedBall.IO.Csv.CsvFileManager.Delimiter;
				FlatRedBall.IO.Csv.CsvFileManager.Delimiter = ',';
				List<NewBaron.DataTypes.TileAnimationInfo> extraCsvList = new List<NewBaron.DataTypes.TileAnimationInfo>();
				FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(NewBaron.DataTypes.TileAnimationInfo), @"content/screens/levelselectionscreen/world1animationinfo.csv", extraCsvList);
				FlatRedBall.IO.Csv.CsvFileManager.Delimiter = delimiter;
				World1AnimationInfo = extraCsvList;
			}

						// Layers are only created here. Registration with the SpriteManager
						// happens in AddToManagers, so Initialize(false) leaves them unregistered.
						Layer2D = new FlatRedBall.Graphics.Layer();
			Layer2D.Name = "Layer2D";
			MapLayerAbovePlayer = new FlatRedBall.Graphics.Layer();
			MapLayerAbovePlayer.Name = "MapLayerAbovePlayer";
			WoodenFrameLayer = new FlatRedBall.Graphics.Layer();
			WoodenFrameLayer.Name = "WoodenFrameLayer";
			HudLayer = new FlatRedBall.Graphics.Layer();
			HudLayer.Name = "HudLayer";
			EncyclopediaLayer = new FlatRedBall.Graphics.Layer();
			EncyclopediaLayer.Name = "EncyclopediaLayer";
			DialogBoxLayer = new FlatRedBall.Graphics.Layer();
			DialogBoxLayer.Name = "DialogBoxLayer";
			BackButtonLayer = new FlatRedBall.Graphics.Layer();
			BackButtonLayer.Name = "BackButtonLayer";
			OverworldLevelList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Overworld.OverworldLevel>();
			OverworldLevelList.Name = "OverworldLevelList";
			// Each entity is built with addToManagers false and placed on a specific layer later
			// in AddToManagers.
			OverworldCharacterInstance = new NewBaron.Entities.Overworld.OverworldCharacter(ContentManagerName, false);
			OverworldCharacterInstance.Name = "OverworldCharacterInstance";
			PlayButton = new NewBaron.Entities.RoomFilling.StartButton(ContentManagerName, false);
			PlayButton.Name = "PlayButton";
			NodeNetwork = new FlatRedBall.AI.Pathfinding.NodeNetwork();
			NodeNetwork.Name = "NodeNetwork";
			mDialogBoxInstance = new NewBaron.Entities.GeneralGui.DialogBox(ContentManagerName, false);
			mDialogBoxInstance.Name = "mDialogBoxInstance";
			mTutorialArrowInstance = new NewBaron.Entities.GameScreen.Hud.TutorialArrow(ContentManagerName, false);
			mTutorialArrowInstance.Name = "mTutorialArrowInstance";
			mTutorialArrowInstance2 = new NewBaron.Entities.GameScreen.Hud.TutorialArrow(ContentManagerName, false);
			mTutorialArrowInstance2.Name = "mTutorialArrowInstance2";
			mTutorialArrowInstance3 = new NewBaron.Entities.GameScreen.Hud.TutorialArrow(ContentManagerName, false);
			mTutorialArrowInstance3.Name = "mTutorialArrowInstance3";
			KnownUnitsScrollEntityInstance = new NewBaron.Entities.Overworld.KnownUnitsScrollEntity(ContentManagerName, false);
			KnownUnitsScrollEntityInstance.Name = "KnownUnitsScrollEntityInstance";
			MenuHeadingInstance = new NewBaron.Entities.GeneralGui.MenuHeading(ContentManagerName, false);
			MenuHeadingInstance.Name = "MenuHeadingInstance";
			BackButtonInstance = new NewBaron.Entities.GeneralGui.BackButton(ContentManagerName, false);
			BackButtonInstance.Name = "BackButtonInstance";
			EncyclopediaButtonInstance = new NewBaron.Entities.RoomFilling.EncyclopediaButton(ContentManagerName, false);
			EncyclopediaButtonInstance.Name = "EncyclopediaButtonInstance";
			EnemyEncyclopediaPopupInstance = new NewBaron.Entities.RoomFilling.EnemyEncyclopediaPopup(ContentManagerName, false);
			EnemyEncyclopediaPopupInstance.Name = "EnemyEncyclopediaPopupInstance";
			CameraScrollingInstance = new NewBaron.Entities.RoomFilling.SmoothScrollingContainer(ContentManagerName, false);
			CameraScrollingInstance.Name = "CameraScrollingInstance";
			ChallengeModeSelectionEntityInstance = new NewBaron.Entities.LevelSelection.ChallengeModeSelectionEntity(ContentManagerName, false);
			ChallengeModeSelectionEntityInstance.Name = "ChallengeModeSelectionEntityInstance";
			RankDisplayInstance = new NewBaron.Entities.GameScreen.InGameRankDisplay(ContentManagerName, false);
			RankDisplayInstance.Name = "RankDisplayInstance";
			
			#endregion

			// PostInitialize must come before AddToManagers. CustomInitialize, reached through
			// AddToManagers, assigns OverworldInfo, and that only loads the map because
			// PostInitialize has already subscribed OnAfterOverworldInfoSet.
			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
				AddToManagers();
			}
		}
        
        public override void AddToManagers ()
        {
			// Layers are registered in this order. Each is set to pixel coordinates, and when the
			// main camera is orthogonal, it copies the camera's orthogonal width and height so the
			// layer spans the same view as the camera.
			SpriteManager.AddLayer(Layer2D);
			Layer2D.UsePixelCoordinates();
			if(FlatRedBall.Camera.Main.Orthogonal)
			{
				Layer2D.LayerCameraSettings.OrthogonalWidth = FlatRedBall.Camera.Main.OrthogonalWidth;
				Layer2D.LayerCameraSettings.OrthogonalHeight = FlatRedBall.Camera.Main.OrthogonalHeight;
			}

			SpriteManager.AddLayer(MapLayerAbovePlayer);
			MapLayerAbovePlayer.UsePixelCoordinates();
			if(FlatRedBall.Camera.Main.Orthogonal)
			{
				MapLayerAbovePlayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.Camera.Main.OrthogonalWidth;
				MapLayerAbovePlayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.Camera.Main.OrthogonalHeight;
			}

			SpriteManager.AddLayer(WoodenFrameLayer);
			WoodenFrameLayer.UsePixelCoordinates();
			if(FlatRedBall.Camera.Main.Orthogonal)
			{
				WoodenFrameLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.Camera.Main.OrthogonalWidth;
				WoodenFrameLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.Camera.Main.OrthogonalHeight;
			}

			SpriteManager.AddLayer(HudLayer);
			HudLayer.UsePixelCoordinates();
			if(FlatRedBall.Camera.Main.Orthogonal)
			{
				HudLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.Camera.Main.OrthogonalWidth;
				HudLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.Camera.Main.OrthogonalHeight;
			}

			SpriteManager.AddLayer(EncyclopediaLayer);
			EncyclopediaLayer.UsePixelCoordinates();
			if(FlatRedBall.Camera.Main.Orthogonal)
			{
				EncyclopediaLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.Camera.Main.OrthogonalWidth;
				EncyclopediaLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.Camera.Main.OrthogonalHeight;
			}

			SpriteManager.AddLayer(DialogBoxLayer);
			DialogBoxLayer.UsePixelCoordinates();
			if(FlatRedBall.Camera.Main.Orthogonal)
			{
				DialogBoxLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.Camera.Main.OrthogonalWidth;
				DialogBoxLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.Camera.Main.OrthogonalHeight;
			}

			SpriteManager.AddLayer(BackButtonLayer);
			BackButtonLayer.UsePixelCoordinates();
			if(FlatRedBall.Camera.Main.Orthogonal)
			{
				BackButtonLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.Camera.Main.OrthogonalWidth;
				BackButtonLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.Camera.Main.OrthogonalHeight;
			}

			// The character draws on Layer2D and most HUD pieces on HudLayer. The dialog box and
			// the challenge-mode chooser share DialogBoxLayer, the popup uses EncyclopediaLayer,
			// the back button uses its own layer and the rank display uses WoodenFrameLayer.
			OverworldCharacterInstance.AddToManagers(Layer2D);
			PlayButton.AddToManagers(HudLayer);
			mDialogBoxInstance.AddToManagers(DialogBoxLayer);
			mTutorialArrowInstance.AddToManagers(HudLayer);
			mTutorialArrowInstance2.AddToManagers(HudLayer);
			mTutorialArrowInstance3.AddToManagers(HudLayer);
			KnownUnitsScrollEntityInstance.AddToManagers(HudLayer);
			MenuHeadingInstance.AddToManagers(HudLayer);
			BackButtonInstance.AddToManagers(BackButtonLayer);
			EncyclopediaButtonInstance.AddToManagers(HudLayer);
			EnemyEncyclopediaPopupInstance.AddToManagers(EncyclopediaLayer);
			// The scroll container goes on mLayer rather than on one of the seven layers created
			// in Initialize.
			CameraScrollingInstance.AddToManagers(mLayer);
			ChallengeModeSelectionEntityInstance.AddToManagers(DialogBoxLayer);
			RankDisplayInstance.AddToManagers(WoodenFrameLayer);


			// CustomInitialize runs last, after the camera reset and default-value pass in
			// AddToManagersBottomUp. As a result, its camera attachment, world load and character
			// placement are the values left in place.
			base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
        }
        
        /// <summary>
        /// The per-frame update. Entity updates and Back-key detection are skipped while paused.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
			// When paused, only base.Activity and CustomActivity still run, so camera following
			// and the tile animation continue.
			if (!IsPaused)
			{
				
				for (int i = OverworldLevelList.Count - 1; i > -1; i--)
				{
					if (i < OverworldLevelList.Count)
					{
						// This is done so that if an object is destroyed, we can continue through the list.
						OverworldLevelList[i].Activity();
					}
				}
				OverworldCharacterInstance.Activity();
				PlayButton.Activity();
				DialogBoxInstance.Activity();
				TutorialArrowInstance.Activity();
				TutorialArrowInstance2.Activity();
				TutorialArrowInstance3.Activity();
				KnownUnitsScrollEntityInstance.Activity();
				MenuHeadingInstance.Activity();
				BackButtonInstance.Activity();
				EncyclopediaButtonInstance.Activity();
				EnemyEncyclopediaPopupInstance.Activity();
				CameraScrollingInstance.Activity();
				ChallengeModeSelectionEntityInstance.Activity();
				RankDisplayInstance.Activity();
				

				// Only gamepad index 0 is read; Keys.Back is the keyboard's Backspace key. Both
				// checks are "pushed" tests, so holding the key raises BackPushed once.
				if(FlatRedBall.Input.InputManager.Xbox360GamePads[0].ButtonPushed(FlatRedBall.Input.Xbox360GamePad.Button.Back) || FlatRedBall.Input.InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Back))
				{
					if(BackPushed != null)
					{
						BackPushed();
					}
				}
				
			}
            
			base.Activity(firstTimeCalled);
			
			// OnBackPushed can set IsActivityFinished during this frame, for example when leaving
			// for TitleScreen, and then the custom activity is skipped.
			if (!IsActivityFinished)
			{
				
				CustomActivity(firstTimeCalled);
				
			}
			
        }

		public override void Destroy()
		{
			// The lazily loaded node network is only hidden, while the lazily loaded tile map is
			// destroyed.
			if (mWorld1NodeNetwork != null)
			{
				mWorld1NodeNetwork.Visible = false;
			}
			if (mWorld1 != null)
			{
				mWorld1.Destroy();
			}

			// The list is switched to one-way while its levels are destroyed below, and switched
			// back to two-way by MakeTwoWay before base.Destroy.
			OverworldLevelList.MakeOneWay();
			if (Layer2D != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(Layer2D);
			}
			if (MapLayerAbovePlayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(MapLayerAbovePlayer);
			}
			if (WoodenFrameLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(WoodenFrameLayer);
			}
			if (HudLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(HudLayer);
			}
			if (EncyclopediaLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(EncyclopediaLayer);
			}
			if (DialogBoxLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(DialogBoxLayer);
			}
			if (BackButtonLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(BackButtonLayer);
			}
			// Destroys the levels from the last index down to 0.
			for (int i = OverworldLevelList.Count - 1; i > -1; i--)
			{
				OverworldLevelList[i].Destroy();
			}
			// Each entity is destroyed and then detached, and each step is skipped if the field is
			// null.
			if (OverworldCharacterInstance != null)
			{
				OverworldCharacterInstance.Destroy();
				OverworldCharacterInstance.Detach();
			}
			if (PlayButton != null)
			{
				PlayButton.Destroy();
				PlayButton.Detach();
			}
			// The working node-network clone is hidden, not destroyed.
			if (NodeNetwork != null)
			{
				NodeNetwork.Visible = false;
			}
			if (DialogBoxInstance != null)
			{
				DialogBoxInstance.Destroy();
				DialogBoxInstance.Detach();
			}
			if (TutorialArrowInstance != null)
			{
				TutorialArrowInstance.Destroy();
				TutorialArrowInstance.Detach();
			}
			if (TutorialArrowInstance2 != null)
			{
				TutorialArrowInstance2.Destroy();
				TutorialArrowInstance2.Detach();
			}
			if (TutorialArrowInstance3 != null)
			{
				TutorialArrowInstance3.Destroy();
				TutorialArrowInstance3.Detach();
			}
			if (KnownUnitsScrollEntityInstance != null)
			{
				KnownUnitsScrollEntityInstance.Destroy();
				KnownUnitsScrollEntityInstance.Detach();
			}
			if (MenuHeadingInstance != null)
			{
				MenuHeadingInstance.Destroy();
				MenuHeadingInstance.Detach();
			}
			if (BackButtonInstance != null)
			{
				BackButtonInstance.Destroy();
				BackButtonInstance.Detach();
			}
			if (EncyclopediaButtonInstance != null)
			{
				EncyclopediaButtonInstance.Destroy();
				EncyclopediaButtonInstance.Detach();
			}
			if (EnemyEncyclopediaPopupInstance != null)
			{
				EnemyEncyclopediaPopupInstance.Destroy();
				EnemyEncyclopediaPopupInstance.Detach();
			}
			if (CameraScrollingInstance != null)
			{
				CameraScrollingInstance.Destroy();
				CameraScrollingInstance.Detach();
			}
			if (ChallengeModeSelectionEntityInstance != null)
			{
				ChallengeModeSelectionEntityInstance.Destroy();
				ChallengeModeSelectionEntityInstance.Detach();
			}
			if (RankDisplayInstance != null)
			{
				RankDisplayInstance.Destroy();
				RankDisplayInstance.Detach();
			}
			
			OverworldLevelList.MakeTwoWay();
            // base.Destroy runs before CustomDestroy. CustomDestroy stops and disposes the current
            // song unless the next screen is TitleScreen, resets the camera and saves the profile.
            base.Destroy();
			CustomDestroy();
		}
        
        /// <summary>
        /// Wires every handler and applies the starting layout. It runs once from Initialize,
        /// before anything is added to managers.
        /// </summary>
        public virtual void PostInitialize ()
        {
            // The ShapeManager flag is saved, forced to true for all the assignments below, and
            // restored on the last line of this method.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Each child event gets two handlers in sequence: the screen's own handler first, then
            // the Tunnel that re-raises it. Delegates run in subscription order, so outside
            // subscribers always hear the event after the screen has reacted.
            AfterCurrentLevelInfoSet += OnAfterCurrentLevelInfoSet;
            PlayButton.Click += OnPlayButtonClick;
			PlayButton.Click += OnPlayButtonClickTunnel;
            AfterOverworldInfoSet += OnAfterOverworldInfoSet;
            BackPushed += OnBackPushed;
            BackButtonInstance.ClickNoSlide += OnBackButtonClick;
			BackButtonInstance.ClickNoSlide += OnBackButtonClickTunnel;
            EncyclopediaButtonInstance.ClickNoSlide += OnEncyclopediaButtonClick;
			EncyclopediaButtonInstance.ClickNoSlide += OnEncyclopediaButtonClickTunnel;
            ChallengeModeSelectionEntityInstance.TopButtonClick += OnChallenge2Click;
			ChallengeModeSelectionEntityInstance.TopButtonClick += OnChallenge2ClickTunnel;
            ChallengeModeSelectionEntityInstance.MiddleButtonClick += OnChallenge1Click;
			ChallengeModeSelectionEntityInstance.MiddleButtonClick += OnChallenge1ClickTunnel;
            ChallengeModeSelectionEntityInstance.BottomButtonClick += OnRegularModeClick;
			ChallengeModeSelectionEntityInstance.BottomButtonClick += OnRegularModeClickTunnel;
            ChallengeModeSelectionEntityInstance.AfterVisibleSet += OnChallengeModeSelectionEntityInstanceAfterVisibleSet;
			ChallengeModeSelectionEntityInstance.AfterVisibleSet += OnChallengeModeSelectionEntityInstanceAfterVisibleSetTunnel;
            EnemyEncyclopediaPopupInstance.AfterVisibleSet += OnEnemyEncyclopediaPopupInstanceAfterVisibleSet;
			EnemyEncyclopediaPopupInstance.AfterVisibleSet += OnEnemyEncyclopediaPopupInstanceAfterVisibleSetTunnel;
			// Pattern used for each GUI entity: if it has no parent, its absolute position becomes
			// relative, its RelativeZ drops by 40, and it is attached to the main camera so it
			// stays fixed on screen as the camera scrolls.
			if (PlayButton.Parent == null)
			{
				PlayButton.CopyAbsoluteToRelative();
				PlayButton.RelativeZ += -40f;
				PlayButton.AttachTo(FlatRedBall.Camera.Main, false);
			}
			// Parent is now the camera, whether from the attach above or from before. So the
			// assignment that takes effect is RelativeX = 330, measured from the camera, and
			// likewise RelativeY = -182 below.
			if (PlayButton.Parent == null)
			{
				PlayButton.X = 330f;
			}
			else
			{
				PlayButton.RelativeX = 330f;
			}
			if (PlayButton.Parent == null)
			{
				PlayButton.Y = -182f;
			}
			else
			{
				PlayButton.RelativeY = -182f;
			}
			// Translated from the key "Start" by the LocalizationManager.
			PlayButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Start");
			if (mDialogBoxInstance.Parent == null)
			{
				mDialogBoxInstance.CopyAbsoluteToRelative();
				mDialogBoxInstance.RelativeZ += -40f;
				mDialogBoxInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			// The dialog box and the three tutorial arrows start hidden.
			DialogBoxInstance.Visible = false;
			if (mTutorialArrowInstance.Parent == null)
			{
				mTutorialArrowInstance.CopyAbsoluteToRelative();
				mTutorialArrowInstance.RelativeZ += -40f;
				mTutorialArrowInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			TutorialArrowInstance.Visible = false;
			if (mTutorialArrowInstance2.Parent == null)
			{
				mTutorialArrowInstance2.CopyAbsoluteToRelative();
				mTutorialArrowInstance2.RelativeZ += -40f;
				mTutorialArrowInstance2.AttachTo(FlatRedBall.Camera.Main, false);
			}
			TutorialArrowInstance2.Visible = false;
			if (mTutorialArrowInstance3.Parent == null)
			{
				mTutorialArrowInstance3.CopyAbsoluteToRelative();
				mTutorialArrowInstance3.RelativeZ += -40f;
				mTutorialArrowInstance3.AttachTo(FlatRedBall.Camera.Main, false);
			}
			TutorialArrowInstance3.Visible = false;
			if (KnownUnitsScrollEntityInstance.Parent == null)
			{
				KnownUnitsScrollEntityInstance.CopyAbsoluteToRelative();
				KnownUnitsScrollEntityInstance.RelativeZ += -40f;
				KnownUnitsScrollEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			if (MenuHeadingInstance.Parent == null)
			{
				MenuHeadingInstance.CopyAbsoluteToRelative();
				MenuHeadingInstance.RelativeZ += -40f;
				MenuHeadingInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			if (MenuHeadingInstance.Parent == null)
			{
				MenuHeadingInstance.Y = 190f;
			}
			else
			{
				MenuHeadingInstance.RelativeY = 190f;
			}
			// "T_1_1" is only a starting heading. OnAfterCurrentLevelInfoSet replaces it with the
			// current level's translated DisplayName.
			MenuHeadingInstance.TextState = NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.VariableState.PineGreen;
			MenuHeadingInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_1_1");
			if (BackButtonInstance.Parent == null)
			{
				BackButtonInstance.CopyAbsoluteToRelative();
				BackButtonInstance.RelativeZ += -40f;
				BackButtonInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			if (EncyclopediaButtonInstance.Parent == null)
			{
				EncyclopediaButtonInstance.CopyAbsoluteToRelative();
				EncyclopediaButtonInstance.RelativeZ += -40f;
				EncyclopediaButtonInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			if (EncyclopediaButtonInstance.Parent == null)
			{
				EncyclopediaButtonInstance.X = -324f;
			}
			else
			{
				EncyclopediaButtonInstance.RelativeX = -324f;
			}
			if (EncyclopediaButtonInstance.Parent == null)
			{
				EncyclopediaButtonInstance.Y = -174f;
			}
			else
			{
				EncyclopediaButtonInstance.RelativeY = -174f;
			}
			EncyclopediaButtonInstance.CurrentState = NewBaron.Entities.RoomFilling.EncyclopediaButton.VariableState.Closed;
			if (EnemyEncyclopediaPopupInstance.Parent == null)
			{
				EnemyEncyclopediaPopupInstance.CopyAbsoluteToRelative();
				EnemyEncyclopediaPopupInstance.RelativeZ += -40f;
				EnemyEncyclopediaPopupInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			EnemyEncyclopediaPopupInstance.Visible = false;
			// The scroll container is not attached to the camera; instead, InitializeCamera
			// attaches the camera to it. Its position is limited to X 400..4200 and Y -1850..-240,
			// with both drag axes inverted.
			CameraScrollingInstance.DraggableAreaVisible = false;
			CameraScrollingInstance.DebugCircleVisible = false;
			CameraScrollingInstance.ScaleX = 99999f;
			CameraScrollingInstance.ScaleY = 99999f;
			CameraScrollingInstance.MinX = 400f;
			CameraScrollingInstance.MaxX = 4200f;
			CameraScrollingInstance.MinY = -1850f;
			CameraScrollingInstance.MaxY = -240f;
			CameraScrollingInstance.InvertX = true;
			CameraScrollingInstance.InvertY = true;
			if (ChallengeModeSelectionEntityInstance.Parent == null)
			{
				ChallengeModeSelectionEntityInstance.CopyAbsoluteToRelative();
				ChallengeModeSelectionEntityInstance.RelativeZ += -40f;
				ChallengeModeSelectionEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			ChallengeModeSelectionEntityInstance.Visible = false;
			if (RankDisplayInstance.Parent == null)
			{
				RankDisplayInstance.CopyAbsoluteToRelative();
				RankDisplayInstance.RelativeZ += -40f;
				RankDisplayInstance.AttachTo(FlatRedBall.Camera.Main, false);
			}
			if (RankDisplayInstance.Parent == null)
			{
				RankDisplayInstance.X = 260f;
			}
			else
			{
				RankDisplayInstance.RelativeX = 260f;
			}
			if (RankDisplayInstance.Parent == null)
			{
				RankDisplayInstance.Y = 150f;
			}
			else
			{
				RankDisplayInstance.RelativeY = 150f;
			}
			// Restores the ShapeManager flag saved at the start of the method.
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		/// <summary>
		/// Resets the camera, then applies this screen's defaults with false, so the child entities
		/// do not reassign their own variables here.
		/// </summary>
		public virtual void AddToManagersBottomUp ()
		{
			CameraSetup.ResetCamera(SpriteManager.Camera);
			AssignCustomVariables(false);
		}
		/// <summary>
		/// Unlike Destroy, this removes the child entities from the managers without destroying or
		/// detaching them. The overworld levels, however, are destroyed.
		/// </summary>
		public virtual void RemoveFromManagers ()
		{
			if (Layer2D != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(Layer2D);
			}
			if (MapLayerAbovePlayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(MapLayerAbovePlayer);
			}
			if (WoodenFrameLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(WoodenFrameLayer);
			}
			if (HudLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(HudLayer);
			}
			if (EncyclopediaLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(EncyclopediaLayer);
			}
			if (DialogBoxLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(DialogBoxLayer);
			}
			if (BackButtonLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(BackButtonLayer);
			}
			for (int i = OverworldLevelList.Count - 1; i > -1; i--)
			{
				OverworldLevelList[i].Destroy();
			}
			OverworldCharacterInstance.RemoveFromManagers();
			PlayButton.RemoveFromManagers();
			if (NodeNetwork != null)
			{
				NodeNetwork.Visible = false;
			}
			DialogBoxInstance.RemoveFromManagers();
			TutorialArrowInstance.RemoveFromManagers();
			TutorialArrowInstance2.RemoveFromManagers();
			TutorialArrowInstance3.RemoveFromManagers();
			KnownUnitsScrollEntityInstance.RemoveFromManagers();
			MenuHeadingInstance.RemoveFromManagers();
			BackButtonInstance.RemoveFromManagers();
			EncyclopediaButtonInstance.RemoveFromManagers();
			EnemyEncyclopediaPopupInstance.RemoveFromManagers();
			CameraScrollingInstance.RemoveFromManagers();
			ChallengeModeSelectionEntityInstance.RemoveFromManagers();
			RankDisplayInstance.RemoveFromManagers();
		}
        
        /// <summary>
        /// Reapplies the layout PostInitialize set, plus values PostInitialize does not set: the
        /// scroll container's AllDirections2D state, CurrentLevelInfo and the two tunables. With
        /// true, each child first reassigns its own variables.
        /// </summary>
        public virtual void AssignCustomVariables (bool callOnContainedElements)
        {
			if (callOnContainedElements)
			{
				OverworldCharacterInstance.AssignCustomVariables(true);
				PlayButton.AssignCustomVariables(true);
				DialogBoxInstance.AssignCustomVariables(true);
				TutorialArrowInstance.AssignCustomVariables(true);
				TutorialArrowInstance2.AssignCustomVariables(true);
				TutorialArrowInstance3.AssignCustomVariables(true);
				KnownUnitsScrollEntityInstance.AssignCustomVariables(true);
				MenuHeadingInstance.AssignCustomVariables(true);
				BackButtonInstance.AssignCustomVariables(true);
				EncyclopediaButtonInstance.AssignCustomVariables(true);
				EnemyEncyclopediaPopupInstance.AssignCustomVariables(true);
				CameraScrollingInstance.AssignCustomVariables(true);
				ChallengeModeSelectionEntityInstance.AssignCustomVariables(true);
				RankDisplayInstance.AssignCustomVariables(true);
			}
			if (PlayButton.Parent == null)
			{
				PlayButton.X = 330f;
			}
			else
			{
				PlayButton.RelativeX = 330f;
			}
			if (PlayButton.Parent == null)
			{
				PlayButton.Y = -182f;
			}
			else
			{
				PlayButton.RelativeY = -182f;
			}
			PlayButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Start");
			mDialogBoxInstance.Visible = false;
			mTutorialArrowInstance.Visible = false;
			mTutorialArrowInstance2.Visible = false;
			mTutorialArrowInstance3.Visible = false;
			if (MenuHeadingInstance.Parent == null)
			{
				MenuHeadingInstance.Y = 190f;
			}
			else
			{
				MenuHeadingInstance.RelativeY = 190f;
			}
			MenuHeadingInstance.TextState = NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.VariableState.PineGreen;
			MenuHeadingInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_1_1");
			if (EncyclopediaButtonInstance.Parent == null)
			{
				EncyclopediaButtonInstance.X = -324f;
			}
			else
			{
				EncyclopediaButtonInstance.RelativeX = -324f;
			}
			if (EncyclopediaButtonInstance.Parent == null)
			{
				EncyclopediaButtonInstance.Y = -174f;
			}
			else
			{
				EncyclopediaButtonInstance.RelativeY = -174f;
			}
			EncyclopediaButtonInstance.CurrentState = NewBaron.Entities.RoomFilling.EncyclopediaButton.VariableState.Closed;
			EnemyEncyclopediaPopupInstance.Visible = false;
			CameraScrollingInstance.CurrentState = NewBaron.Entities.RoomFilling.SmoothScrollingContainer.VariableState.AllDirections2D;
			CameraScrollingInstance.DraggableAreaVisible = false;
			CameraScrollingInstance.DebugCircleVisible = false;
			CameraScrollingInstance.ScaleX = 99999f;
			CameraScrollingInstance.ScaleY = 99999f;
			CameraScrollingInstance.MinX = 400f;
			CameraScrollingInstance.MaxX = 4200f;
			CameraScrollingInstance.MinY = -1850f;
			CameraScrollingInstance.MaxY = -240f;
			CameraScrollingInstance.InvertX = true;
			CameraScrollingInstance.InvertY = true;
			ChallengeModeSelectionEntityInstance.Visible = false;
			if (RankDisplayInstance.Parent == null)
			{
				RankDisplayInstance.X = 260f;
			}
			else
			{
				RankDisplayInstance.RelativeX = 260f;
			}
			if (RankDisplayInstance.Parent == null)
			{
				RankDisplayInstance.Y = 150f;
			}
			else
			{
				RankDisplayInstance.RelativeY = 150f;
			}
			
			// This assignment raises AfterCurrentLevelInfoSet, so the heading text set a few lines
			// above is immediately replaced with level "1_1"'s translated DisplayName.
			CurrentLevelInfo = GlobalContent.LevelInfo["1_1"];
			// These resets mean values set before AddToManagers are overwritten.
			// NumberOfLayersAbovePlayer is read later by EnvironmentInitialize in
			// CustomInitialize, so it is 2 there unless changed after this point.
			CameraFollowCoefficient = 2f;
			NumberOfLayersAbovePlayer = 2;
		}
		/// <summary>
		/// Forwards the conversion to each overworld level and to each child entity.
		/// </summary>
		public virtual void ConvertToManuallyUpdated ()
		{
			for (int i = 0; i < OverworldLevelList.Count; i++)
			{
				OverworldLevelList[i].ConvertToManuallyUpdated();
			}
			OverworldCharacterInstance.ConvertToManuallyUpdated();
			PlayButton.ConvertToManuallyUpdated();
			DialogBoxInstance.ConvertToManuallyUpdated();
			TutorialArrowInstance.ConvertToManuallyUpdated();
			TutorialArrowInstance2.ConvertToManuallyUpdated();
			TutorialArrowInstance3.ConvertToManuallyUpdated();
			KnownUnitsScrollEntityInstance.ConvertToManuallyUpdated();
			MenuHeadingInstance.ConvertToManuallyUpdated();
			BackButtonInstance.ConvertToManuallyUpdated();
			EncyclopediaButtonInstance.ConvertToManuallyUpdated();
			EnemyEncyclopediaPopupInstance.ConvertToManuallyUpdated();
			CameraScrollingInstance.ConvertToManuallyUpdated();
			ChallengeModeSelectionEntityInstance.ConvertToManuallyUpdated();
			RankDisplayInstance.ConvertToManuallyUpdated();
		}
		/// <summary>
		/// Throws ArgumentException on a null or empty name, then loads each child entity type's
		/// shared content into the same manager before running the custom hook.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}


			NewBaron.Entities.Overworld.OverworldCharacter.LoadStaticContent(contentManagerName);
			NewBaron.Entities.RoomFilling.StartButton.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.DialogBox.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GameScreen.Hud.TutorialArrow.LoadStaticContent(contentManagerName);
			NewBaron.Entities.Overworld.KnownUnitsScrollEntity.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.MenuHeading.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.BackButton.LoadStaticContent(contentManagerName);
			NewBaron.Entities.RoomFilling.EncyclopediaButton.LoadStaticContent(contentManagerName);
			NewBaron.Entities.RoomFilling.EnemyEncyclopediaPopup.LoadStaticContent(contentManagerName);
			NewBaron.Entities.RoomFilling.SmoothScrollingContainer.LoadStaticContent(contentManagerName);
			NewBaron.Entities.LevelSelection.ChallengeModeSelectionEntity.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GameScreen.InGameRankDisplay.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);

		}
		/// <summary>
		/// Always returns null, whatever name is given.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
        {
            return null;
        }
		/// <summary>
		/// Hides the base member of the same name and returns null for every name.
		/// </summary>
		public static new object GetFile (string memberName)
		{
			return null;
		}
		/// <summary>
		/// Maps a content name to its lazily loaded property; any other name returns null.
		/// OnAfterOverworldInfoSet looks up OverworldInfo.SceneName and NodeNetworkName here, so
		/// the data must use "World1" and "World1NodeNetwork" exactly, since the match is
		/// case-sensitive.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "World1NodeNetwork":
					return World1NodeNetwork;
				case  "World1":
					return World1;
				case  "TileAnimations":
					return TileAnimations;
			}
			return null;
		}
		#region Tunnels

		/// <summary>
		/// Each Tunnel re-raises its child event unchanged, and does nothing when the screen-level
		/// event has no subscribers.
		/// </summary>
		void OnPlayButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
		{
			if (PlayButtonClick != null)
			{
				PlayButtonClick(callingWindow);
			}
		}
		void OnBackButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
		{
			if (BackButtonClick != null)
			{
				BackButtonClick(callingWindow);
			}
		}
		void OnEncyclopediaButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
		{
			if (EncyclopediaButtonClick != null)
			{
				EncyclopediaButtonClick(callingWindow);
			}
		}
		void OnChallenge2ClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
		{
			if (Challenge2Click != null)
			{
				Challenge2Click(callingWindow);
			}
		}
		void OnChallenge1ClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
		{
			if (Challenge1Click != null)
			{
				Challenge1Click(callingWindow);
			}
		}
		void OnRegularModeClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
		{
			if (RegularModeClick != null)
			{
				RegularModeClick(callingWindow);
			}
		}
		/// <summary>
		/// Passes the original sender and EventArgs through, so subscribers see the child entity as
		/// the sender, not the screen.
		/// </summary>
		void OnChallengeModeSelectionEntityInstanceAfterVisibleSetTunnel (object sender, EventArgs e)
		{
			if (ChallengeModeSelectionEntityInstanceAfterVisibleSet != null)
			{
				ChallengeModeSelectionEntityInstanceAfterVisibleSet(sender, e);
			}
		}
		void OnEnemyEncyclopediaPopupInstanceAfterVisibleSetTunnel (object sender, EventArgs e)
		{
			if (EnemyEncyclopediaPopupInstanceAfterVisibleSet != null)
			{
				EnemyEncyclopediaPopupInstanceAfterVisibleSet(sender, e);
			}
		}

		#endregion

	}
}
