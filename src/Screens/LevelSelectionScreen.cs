using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using FlatRedBall.Gui;
using FlatRedBall.Audio;
using NewBaron.Entities;
using NewBaron.Entities.Overworld;
using NewBaron.Entities.RoomFilling;
using NewBaron.DataTypes;
using NewBaron.Data;
using FlatRedBall.AI.Pathfinding;
using NewBaron.Graphics;
using NewBaron.Scenes;

using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.ScreenScripting;
using NewBaron.Screens.ScreenInterfaces;
using NewBaron.Entities.GeneralGui;
using NewBaron.Timing;
using System.Linq;
using Gui = FlatRedBall.Gui;
using TileGraphics = FlatRedBall.TileGraphics;
using Instructions = FlatRedBall.Instructions;

#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#endif
namespace NewBaron.Screens
{
	// Inside the namespace, so that it is found before the game's own NewBaron.Performance.
	using Performance = FlatRedBall.Performance;
	public partial class LevelSelectionScreen : Screen, IDialogBoxContainer, ITutorialArrowContainer, ITimedLogicScreen
	{
		#region Enums

		private enum AutomaticMovementState
		{
			NotStarted,
			WaitingForScriptToFinish,
			Executed
		}

		#endregion

		#region Fields/Properties

		List<string> levelNames;
		LevelSelectionSceneVisibilityController mVisibilityController;

		TileGraphics.LayeredTileMap mTileMap;
		bool mHasSent = false;

		TileGraphics.LayeredTileMapAnimation mLayeredTileMapAnimation;

		List<PositionedNode> mVisitedConnectors = new List<PositionedNode>();

		bool mFollowCharacter = true;

		LevelInfo mCurrentLevelInfo = GlobalContent.LevelInfo["1_1"];

		LevelSelectionScriptEngine mScript;

		public List<string> DismissedDialogIds { get; private set; }

		public double StoppedLogicTime { get; set; }

		bool mIsLogicTimeStopped;
		public bool IsLogicTimeStopped
		{
			get { return mIsLogicTimeStopped || this.IsPaused; }
			set { mIsLogicTimeStopped = value; }
		}

		public DelayContainer DelayContainer { get; private set; }

		LevelSelectionScreen.AutomaticMovementState CurrentAutomaticMovementState { get; set; }

		double ITimedLogicScreen.CurrentTime => SecondsSince(0);

		#endregion

		#region Event methods


		void OnSettleOnLevel(object sender, EventArgs e)
		{

		}

		void OnReachLevel(object sender, EventArgs e)
		{
			var hoveredNode = NodeNetwork.GetClosestNodeTo(ref OverworldCharacterInstance.Position);
			if(!IsConnection(hoveredNode))
			{
				CurrentLevelInfo = GlobalContent.LevelInfo[hoveredNode.Name];
			}
			
		}
	
		#endregion






		#region Initialize

		void CustomInitialize()
		{
			InitializeCamera();
			OverworldInfo = GlobalContent.OverworldInfo[GlobalData.LevelDataManager.CurrentWorldMap];
			PopulateOverworldLevelList();
			CreateProfileIfNecessary();
			SetOverworldLevelStates();
            ScriptInitialize();

            InitializeOverworldCharacter();

            CameraScrollingInstance.Position = OverworldCharacterInstance.Position;

            AdjustSceneVisibility();

            KnownUnitsScrollEntityInstance.CreepIconClick += HandleCreepIconClick;

			EnvironmentInitialize();
			InitializeUi();

			SpriteManager.SortTexturesSecondary();

			DebugInitialize();
		}

		void InitializeUi()
		{
			GuiManager.SortZAndLayerBased();
			RankDisplayInstance.UpdateToProfile();
		}

		void CreateProfileIfNecessary()
		{
			if(GlobalData.ProfileManager.PlayerSave == null)
			{
				TitleScreen.CreateNewProfile(0);
			}
        
        }

		private void DebugInitialize()
		{
		}

		void AdjustSceneVisibility()
		{
			mVisibilityController = new LevelSelectionSceneVisibilityController(this.mTileMap);
			mVisibilityController.SetVisibility(this.OverworldLevelList);
		}

		void CustomActivity (bool firstTimeCalled)
		{
			Performance.Measurement.Section.GetAndStartContextAndTime("LevelSelectionScreen Script");
			if (!firstTimeCalled && !mHasSent)
			{
				mHasSent = true;
			}
			ScriptActivity();
			Performance.Measurement.Section.EndContextAndTime();

			Performance.Measurement.Section.GetAndStartContextAndTime("LevelSelectionScreen Camera Movement");
			CameraMovementActivity();
			Performance.Measurement.Section.EndContextAndTime();

			Performance.Measurement.Section.GetAndStartContextAndTime("LevelSelectionScreen Environment Activity");
			EnvironmentActivity();
			Performance.Measurement.Section.EndContextAndTime();

		}

		void CameraMovementActivity()
		{
			CameraScrollingInstance.ScrollingInputEnabled =
				!mFollowCharacter && 
				(!GuiManager.Cursor.PrimaryDown || !KnownUnitsScrollEntityInstance.HasCursorOver(GuiManager.Cursor)) &&
				!EnemyEncyclopediaPopupInstance.Visible;

			if (mFollowCharacter)
			{




				if (GuiManager.Cursor.PrimaryDown == false || GuiManager.Cursor.WindowOver == null)
				{

					CameraScrollingInstance.ScrollingInputEnabled = false;
					CameraScrollingInstance.XVelocity = this.CameraFollowCoefficient * (OverworldCharacterInstance.X - CameraScrollingInstance.X);
					CameraScrollingInstance.YVelocity = this.CameraFollowCoefficient * (OverworldCharacterInstance.Y - CameraScrollingInstance.Y);


					if (GuiManager.Cursor.PrimaryPush && DialogBoxInstance.AbsoluteVisible == false)
					{
						mFollowCharacter = false;
						CameraScrollingInstance.ForcePush();
					}
				}
			}
		}

		void CustomDestroy()
		{
			NodeNetwork.Visible = false;

			if (this.NextScreen != typeof(TitleScreen).FullName)
			{
				var song = AudioManager.CurrentSong;
				if (song != null)
				{
					AudioManager.StopSong();
					song.Dispose();
				}
			}

			SpriteManager.Camera.ClearBorders();
			SpriteManager.Camera.ClearMinimumsAndMaximums();
			SpriteManager.Camera.Detach();
			SpriteManager.Camera.X = 0;
			SpriteManager.Camera.Y = 0;
			SpriteManager.Camera.XVelocity = 0;
			SpriteManager.Camera.YVelocity = 0;


			GlobalData.ProfileManager.Save();
		}

		static void CustomLoadStaticContent(string contentManagerName)
		{


		}

		void InitializeCamera()
		{
			CameraController.MakeCamera2D(SpriteManager.Camera);
			SpriteManager.Camera.AttachTo(CameraScrollingInstance, true);
		}

		void PopulateOverworldLevelList()
		{
			foreach(var node in NodeNetwork.Nodes)
			{
				if(!IsConnection(node))
				{
					OverworldLevel overworldLevel = new OverworldLevel(this.ContentManagerName, true);
					overworldLevel.Position = node.Position;
					overworldLevel.Z = .1f;
					overworldLevel.LevelInfo = GlobalContent.LevelInfo[node.Name];
					overworldLevel.PositionedNode = node;
					overworldLevel.Name = node.Name;

					this.OverworldLevelList.Add(overworldLevel);
				}
			}
		}

		void SetOverworldLevelStates()
		{
			PlayerSave save = GlobalData.ProfileManager.PlayerSave;

			List<OverworldLevel> openLevels = new List<OverworldLevel>();
			mVisitedConnectors.Clear();

			for (int i = 0; i < this.OverworldLevelList.Count; i++)
			{
				OverworldLevel level = this.OverworldLevelList[i];

				level.CurrentState = OverworldLevel.VariableState.Locked;

				if (level.LevelInfo.IsStartingNode || save.HasCompletedRegular(level.LevelInfo.Name))
				{
					openLevels.Add(level);

				}
			}


			while(openLevels.Count != 0)
			{
				var level = openLevels[0];
				level.CurrentState = OverworldLevel.VariableState.Available;

				bool shouldContinueToNextLevelLinks = false;


				if(!string.IsNullOrEmpty(level.LevelInfo.WorldLinkingTo))
				{
					shouldContinueToNextLevelLinks = true;
				}
				else if(save.HasCompletedRegular(level.Name))
				{
					shouldContinueToNextLevelLinks = true;
				}


				if (shouldContinueToNextLevelLinks)
				{
					var overworldLevelLinks = level.PositionedNode.Links;
					{
						AddLockedLinkedLevelsRecursively(overworldLevelLinks, openLevels);					
					}

					var levelPlayStatus = save.GetLevelStatus(level.Name);
					if(levelPlayStatus != null)
					{
						level.SetStateFromLevelPlayStatus(levelPlayStatus);
					}
				}
				

				openLevels.RemoveAt(0);
			}

			for (int i = 0; i < this.OverworldLevelList.Count; i++)
			{
				var level = this.OverworldLevelList[i];
				if (level.CurrentState == OverworldLevel.VariableState.Locked)
				{
					var node = level.PositionedNode;
					for(int j = node.Links.Count - 1; j > -1; j--)
					{
						node.BreakLinkBetween(node.Links[j].NodeLinkingTo);
					}
				}
			}




		}

		private void AddLockedLinkedLevelsRecursively(ICollection<Link> links, List<OverworldLevel> openLevels)
		{
			foreach(var link in links)
			{
				var linkNode = link.NodeLinkingTo;
				var linkNodeName = linkNode.Name;
				var linkLevel = this.OverworldLevelList.FindByName(linkNodeName);

				if (linkLevel != null && linkLevel.CurrentState == OverworldLevel.VariableState.Locked)
				{
					openLevels.Add(linkLevel);

				}
				else if (IsConnection(linkNode) && !mVisitedConnectors.Contains(linkNode))
				{
					mVisitedConnectors.Add(linkNode);
					AddLockedLinkedLevelsRecursively(linkNode.Links, openLevels);
				}
			}
		}

		bool IsConnection(PositionedNode node)
		{
			return node.Name.ToLower().StartsWith("c");
		}

		void InitializeOverworldCharacter()
		{

			if (string.IsNullOrEmpty(GlobalData.LevelDataManager.LastWorldMap))
			{
				if(GlobalData.LevelDataManager.CurrentLevel != null)
                { 

                    var levelNode = NodeNetwork.FindByName(GlobalData.LevelDataManager.CurrentLevel.Name);
                    if(levelNode == null)
                    {
                        this.OverworldCharacterInstance.X = OverworldLevelList[0].Position.X;
						this.OverworldCharacterInstance.Y = OverworldLevelList[0].Position.Y;
					}
                    else
					{
						this.OverworldCharacterInstance.X = levelNode.Position.X;
						this.OverworldCharacterInstance.Y = levelNode.Position.Y;
					}
				}
                else
                {
                    this.OverworldCharacterInstance.X = OverworldLevelList[0].Position.X;
                    this.OverworldCharacterInstance.Y = OverworldLevelList[0].Position.Y;
                }
			}
			else
			{
				OverworldLevel level = this.OverworldLevelList.FindByName(GlobalData.LevelDataManager.LastWorldMap);
				if (level == null)
				{
					throw new Exception("Could not find a node for " + GlobalData.LevelDataManager.LastWorldMap + " in the NodeNetwork for the world " + GlobalData.LevelDataManager.CurrentWorldMap);
				}

				this.OverworldCharacterInstance.Position.X = level.X;
				this.OverworldCharacterInstance.Position.Y = level.Y;

			}

			this.OverworldCharacterInstance.NodeNetwork = this.NodeNetwork;

			this.OverworldCharacterInstance.ReachLevel += OnReachLevel;

			this.OverworldCharacterInstance.SettleOnLevel += OnSettleOnLevel;
			SpriteManager.Camera.X = OverworldCharacterInstance.X;
			SpriteManager.Camera.Y = OverworldCharacterInstance.Y;
			this.OnReachLevel(null, null);

			if (CurrentAutomaticMovementState != AutomaticMovementState.WaitingForScriptToFinish &&
				!string.IsNullOrEmpty(GlobalData.LevelDataManager.LevelToMoveTo))
			{
				FlatRedBall.Instructions.InstructionManager.Add(
					new FlatRedBall.Instructions.DelegateInstruction(BeginMovingToNextLevel)
					{
						TimeToExecute = TimeManager.CurrentTime + 1
					});
			}
		}

		void BeginMovingToNextLevel()
		{
			CurrentAutomaticMovementState = AutomaticMovementState.Executed;
			if (GlobalData.LevelDataManager.LevelToMoveTo == "next" &&
				string.IsNullOrEmpty(CurrentLevelInfo.WorldLinkingTo))
			{
				var currentLevelNode = NodeNetwork.FindByName(
					GlobalData.LevelDataManager.CurrentLevel.Name);

				OverworldCharacterInstance.X = currentLevelNode.X;
				OverworldCharacterInstance.Y = currentLevelNode.Y;

				var thisLevelInfo = GlobalContent.LevelInfo[currentLevelNode.Name];

				var nextNode = NodeNetwork.FindByName(thisLevelInfo.NextLevel);

				if (nextNode != null)
				{
					var newTargetPosition = nextNode.Position;
					var path = NodeNetwork.GetPath(ref OverworldCharacterInstance.Position, ref newTargetPosition);

					OverworldCharacterInstance.NodePath = path;
				}
			}
			else if(!string.IsNullOrEmpty(GlobalData.LevelDataManager.LevelToMoveTo))
			{
				throw new NotImplementedException();
			}
		}

		OverworldLevel GetStartingOverworldLevel()
		{
			for (int i = 0; i < this.OverworldLevelList.Count; i++)
			{
				if (this.OverworldLevelList[i].LevelInfo.IsStartingNode)
				{
					return this.OverworldLevelList[i];
				}
			}
			return null;
		}

		public void EnvironmentInitialize()
		{

			var section = Performance.Measurement.Section.GetAndStartContextAndTime("Layered Tile Map Creation");

			MoveLayersAbovePlayerAsNecessary();


			bool mergeTiles = true;

			if (mergeTiles)
			{
				MergeMapIntoFewerDrawableBatches();
			}

			mLayeredTileMapAnimation = new TileGraphics.LayeredTileMapAnimation(
			this.World1AnimationInfo, this.TileAnimations, this.mTileMap, null);

			section.EndTimeAndContext();

		}

		private void MergeMapIntoFewerDrawableBatches()
		{
			var layersToMergeTogether = new List<TileGraphics.MapDrawableBatch>();
			var tileMap = mTileMap;
			var length = tileMap.MapLayers.Count;
			// we'll use layers 2 (the 3rd layer) to build the visibility
			// if we have other features on other layers, they'll have to move down here
			const int indexOfBaseMapLayer = 2;

			for(int i = indexOfBaseMapLayer + 1; i < length; i++)
			{
				layersToMergeTogether.Add(tileMap.MapLayers[i]);
			}

			tileMap.MapLayers[indexOfBaseMapLayer].MergeOntoThis(layersToMergeTogether);

			// remove and destroy those layers
			while(tileMap.MapLayers.Count > indexOfBaseMapLayer + 1)
			{
				SpriteManager.RemoveDrawableBatchOneWay(tileMap.MapLayers.Last());
				tileMap.MapLayers.Remove(tileMap.MapLayers.Last());
			}
		}

		private void MoveLayersAbovePlayerAsNecessary()
		{
			int layersBelow = mTileMap.MapLayers.Count - NumberOfLayersAbovePlayer;

			float moveAmount = -layersBelow + .5f;

			for (int i = 0; i < mTileMap.MapLayers.Count; i++)
			{
				var mapLayer = mTileMap.MapLayers[i];
				mapLayer.RelativeZ += moveAmount;
			}
		}

		public void EnvironmentActivity()
		{
			mLayeredTileMapAnimation.Activity();
		}


		private void OnAfterCurrentLevelInfoSet(object sender, EventArgs e)
		{
			KnownUnitsScrollEntityInstance.LevelInfo = CurrentLevelInfo;
			MenuHeadingInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(CurrentLevelInfo.DisplayName);
		}




		private void OnPlayButtonClick(FlatRedBall.Gui.IWindow callingWindow)
		{
			// open mode selection if necessary.
			LevelInfo currentLevelInfo = this.CurrentLevelInfo;
			var saveForThisLevel = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(currentLevelInfo);
			bool everCompletedRegular = false;

			if (saveForThisLevel.ModesCompleted[0] || everCompletedRegular)
			{
				ChallengeModeSelectionEntityInstance.Visible = true;
				if (saveForThisLevel.ModesCompleted[2] || everCompletedRegular)
				{
					ChallengeModeSelectionEntityInstance.CurrentProgressState =
						NewBaron.Entities.LevelSelection.ChallengeModeSelectionEntity.Progress.Challenge2Complete;
				}
				else if (saveForThisLevel.ModesCompleted[1])
				{
					ChallengeModeSelectionEntityInstance.CurrentProgressState =
						NewBaron.Entities.LevelSelection.ChallengeModeSelectionEntity.Progress.Challenge1Complete;
				}
				else
				{
					ChallengeModeSelectionEntityInstance.CurrentProgressState =
						NewBaron.Entities.LevelSelection.ChallengeModeSelectionEntity.Progress.RegularComplete;
				}
			}
			else
			{
				GlobalData.LevelDataManager.CurrentLevelMode = LevelModes.Regular;
				AcceptLevelAndTransition();
			}
		}

		private void AcceptLevelAndTransition()
		{
			string script;
			var modeValue = (int)GlobalData.LevelDataManager.CurrentLevelMode;
			script = CurrentLevelInfo.Script[modeValue];

			if (!string.IsNullOrEmpty(script))
			{
				int autoRoomCount = CurrentLevelInfo.AutomaticRoomContents.Count;

				GlobalData.LevelDataManager.CurrentLevel = CurrentLevelInfo;


				this.UnloadsContentManagerWhenDestroyed = true;

				string screenToMoveTo = null;
				bool skipRoomFilling = false;
				if (CurrentLevelInfo.SkipsRoomFillingScreen.Count > modeValue)
				{
					skipRoomFilling = CurrentLevelInfo.SkipsRoomFillingScreen[modeValue];
				}


				if (skipRoomFilling)
				{
					screenToMoveTo = typeof(GameScreen).FullName;
					GlobalData.ProfileManager.PlayerSave.InGameData.BackupSelectedUnitsAndAbilitiesIfNoBackupExists();
				}
				else
				{
					screenToMoveTo = typeof(RoomFillingScreen).FullName;
				}

				LoadingScreen.TransitionToScreen(screenToMoveTo);


				ScriptDestroy();

			}
			else if (!string.IsNullOrEmpty(CurrentLevelInfo.WorldLinkingTo))
			{
				GlobalData.LevelDataManager.CurrentWorldMap = CurrentLevelInfo.WorldLinkingTo;
				this.UnloadsContentManagerWhenDestroyed = false;
				this.MoveToScreen(typeof(LevelSelectionScreen).FullName);

			}

			GlobalData.LevelDataManager.LevelToMoveTo = null;
		}

		void OnAfterOverworldInfoSet(object sender, EventArgs e)
		{
			mTileMap = (TileGraphics.LayeredTileMap)GetMember(OverworldInfo.SceneName);
			mTileMap.AddToManagers();

			NodeNetwork = ((NodeNetwork)GetMember(OverworldInfo.NodeNetworkName)).Clone();
			NodeNetwork.Visible = Entities.DebuggingVariables.ShowLevelSelectionNodeNetwork;
		}

		private void OnBackPushed()
		{
			if (EnemyEncyclopediaPopupInstance.Visible)
			{
				EnemyEncyclopediaPopupInstance.Visible = false;
			}
			else if (ChallengeModeSelectionEntityInstance.Visible)
			{
				ChallengeModeSelectionEntityInstance.Visible = false;
			}
			else
			{
				this.IsActivityFinished = true;
				this.NextScreen = typeof(TitleScreen).FullName;
			}
		}


		private void OnClearLevelClick(FlatRedBall.Gui.IWindow callingWindow)
		{
			if (this.CurrentLevelInfo != null)
			{
				PlayerSave save = GlobalData.ProfileManager.PlayerSave;

				var levelStatus = save.GetLevelStatus(this.CurrentLevelInfo.Name);

				if (levelStatus != null && !levelStatus.ModesCompleted[(int)GlobalData.LevelDataManager.CurrentLevelMode])
				{
					levelStatus.ModesCompleted[(int)GlobalData.LevelDataManager.CurrentLevelMode] = true;

					GlobalData.ProfileManager.Save();
				}
				MoveToScreen(typeof(LevelSelectionScreen).FullName);
			}
		}
		private void OnBackButtonClick(Gui.IWindow callingWindow)
		{
			BackPushed();

		}

		private void OnEncyclopediaButtonClick(Gui.IWindow callingWindow)
		{
			EnemyEncyclopediaPopupInstance.CreepOrAbility = Entities.GeneralGui.BuildMenu.IconFrame.CreepOrAbility.Creep;
			EnemyEncyclopediaPopupInstance.Visible = true;
			EnemyEncyclopediaPopupInstance.EnemyInfo = null;
		}

		void HandleCreepIconClick(Gui.IWindow window)
		{
			var iconFrame = window as Entities.GeneralGui.BuildMenu.IconFrame;

			if (iconFrame.ShowQuestionMark == false)
			{
				var enemyInfo = iconFrame.EnemyInfo;

				EnemyEncyclopediaPopupInstance.CreepOrAbility = Entities.GeneralGui.BuildMenu.IconFrame.CreepOrAbility.Creep;
				EnemyEncyclopediaPopupInstance.Visible = true;
				EnemyEncyclopediaPopupInstance.EnemyInfo = enemyInfo;

				EnemyEncyclopediaPopupInstance.CurrentState = EnemyEncyclopediaPopup.VariableState.RightSide;
			}

		}



		private void OnOverworldLevelClick(Gui.IWindow window)
		{
			if (this.EnemyEncyclopediaPopupInstance.AbsoluteVisible == false && 
				this.OverworldCharacterInstance.Velocity.X == 0 && this.OverworldCharacterInstance.Velocity.Y == 0)
			{
				var overworldLevel = (OverworldLevel)window;

				var path = NodeNetwork.GetPath(ref OverworldCharacterInstance.Position, ref overworldLevel.Position);
				OverworldCharacterInstance.NodePath = path;
				mFollowCharacter = true;
				
				
				GuiManager.Cursor.IgnoreNextClick = true;
			}


		}

		void OnChallenge2Click(Gui.IWindow callingWindow)
		{
			GlobalData.LevelDataManager.CurrentLevelMode = LevelModes.Challenge2;
			AcceptLevelAndTransition();
		}

		private void OnChallenge1Click(Gui.IWindow callingWindow)
		{
			GlobalData.LevelDataManager.CurrentLevelMode = LevelModes.Challenge1;
			AcceptLevelAndTransition();
		}

		private void OnRegularModeClick(Gui.IWindow callingWindow)
		{
			GlobalData.LevelDataManager.CurrentLevelMode = LevelModes.Regular;
			AcceptLevelAndTransition();
		}





		private void OnChallengeModeSelectionEntityInstanceAfterVisibleSet(object sender, EventArgs e)
		{
			if (ChallengeModeSelectionEntityInstance.Visible)
			{
				CameraScrollingInstance.BlockScrollingForObject(ChallengeModeSelectionEntityInstance);
			}
			else
			{
				CameraScrollingInstance.UnblockScrollingForObject(ChallengeModeSelectionEntityInstance);
			}
			GuiManager.SortZAndLayerBased();
		}

		private void OnEnemyEncyclopediaPopupInstanceAfterVisibleSet(object sender, EventArgs e)
		{
		}
		#endregion

		#region Script

		void ScriptInitialize()
		{
			DelayContainer = new DelayContainer(this);
			DismissedDialogIds = new List<string>();

			string scriptName = GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial;
			bool hasScript = !string.IsNullOrEmpty(scriptName);

			if (hasScript)
			{
				scriptName = "NewBaron.Data.LevelSelection." + scriptName;
				mScript = (LevelSelectionScriptEngine)Activator.CreateInstance(Type.GetType(scriptName));
				mScript.Initialize();
				CurrentAutomaticMovementState = AutomaticMovementState.WaitingForScriptToFinish;
				GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial = null;
			}
		}

		void ScriptActivity()
		{
			if (mScript != null)
			{
				mScript.Activity();
			}

			if (mScript != null && !mScript.IsAnyScriptLeft && !mDialogBoxInstance.Visible &&
				CurrentAutomaticMovementState == AutomaticMovementState.WaitingForScriptToFinish)
			{
				BeginMovingToNextLevel();
			}
		}

		public double SecondsSince(double time)
		{
			return TimeManager.SecondsSince(time) - mTimeScreenWasCreated - StoppedLogicTime;
		}

		void ScriptDestroy()
		{
			if (GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial != null)
			{
				GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial = null;
				GlobalData.ProfileManager.PlayerSave.Save();
			}
		}

		#endregion

    }

    public partial class LevelSelectionScreen
    {

		public NodeNetwork World1NodeNetwork
		{
			get
			{
				if (mWorld1NodeNetwork == null || mLastContentManagerForWorld1NodeNetwork != "LevelSelectionScreen")
				{
					mLastContentManagerForWorld1NodeNetwork = "LevelSelectionScreen";
					mWorld1NodeNetwork = FlatRedBallServices.Load<NodeNetwork>(@"content/screens/levelselectionscreen/world1/world1nodenetwork.nntx", "LevelSelectionScreen");
				}
				return mWorld1NodeNetwork;
			}
		}
		public FlatRedBall.TileGraphics.LayeredTileMap World1
		{
			get
			{
				if (mWorld1 == null || mLastContentManagerForWorld1 != "LevelSelectionScreen")
				{
					mLastContentManagerForWorld1 = "LevelSelectionScreen";
					mWorld1 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo(@"content/screens/levelselectionscreen/world1.tilb", "LevelSelectionScreen");
				}
				return mWorld1;
			}
		}

        public NewBaron.Entities.GeneralGui.DialogBox DialogBoxInstance
        {
            get { return mDialogBoxInstance; }
            private set { mDialogBoxInstance = value; }
        }
        public NewBaron.Entities.GameScreen.Hud.TutorialArrow TutorialArrowInstance
        {
            get { return mTutorialArrowInstance; }
            private set { mTutorialArrowInstance = value; }
        }
        public NewBaron.Entities.GameScreen.Hud.TutorialArrow TutorialArrowInstance2
        {
            get { return mTutorialArrowInstance2; }
            private set { mTutorialArrowInstance2 = value; }
        }
        public NewBaron.Entities.GameScreen.Hud.TutorialArrow TutorialArrowInstance3
        {
            get { return mTutorialArrowInstance3; }
            private set { mTutorialArrowInstance3 = value; }
        }
    }
}
