/*
 * Runs the level selection menu: the player picks a world, then a level within it, then a
 * difficulty mode, and starts play or goes back to the title screen. Start-up runs Initialize,
 * then PostInitialize, then AddToManagers, and CustomInitialize runs last of all. CustomInitialize
 * reads the level data manager's current level and mode and uses them to select the matching
 * world, level row and difficulty button. Level rows are rebuilt on each world change: the old
 * rows fade out and are destroyed, then delayed calls create new rows inside the smooth scrolling
 * container. Clicks on worlds, levels and difficulties flow through the OnHandle methods, which
 * keep one item selected in each group and push the chosen level and mode to the known-units list
 * and the level preview. The Play click writes the chosen level and mode back to the level data
 * manager before the camera slides out and the next screen loads.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Audio;
using FlatRedBall.Localization;
using FlatRedBall.Graphics;
using FlatRedBall.Screens;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using StateInterpolationPlugin;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using NewBaron.Entities.LevelSelection;
using NewBaron.Entities.Overworld;
using System.Linq;
using FlatRedBall.Gui;
using NewBaron.Entities.RoomFilling;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GeneralGui;
using NewBaron.Data.LevelSelection;
using NewBaron.DataTypes;
using NewBaron.RemoteServices;
using System.Collections.Generic;
using NewBaron.Entities;
using NewBaron.Entities.GameScreen;
namespace NewBaron.Screens
{
	/// <summary>
	/// Besides being a screen, the class exposes a dialog box and three tutorial arrows through the
	/// two container interfaces, so that tutorial scripts can drive them.
	/// </summary>
	public class LevelSelectionMenuScreen : Screen, NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer, NewBaron.Screens.ScreenInterfaces.ITutorialArrowContainer
	{
        #region Properties
        /// <summary>
        /// True when the level keyed "2_10" has no NextLevel. RemoveUnavailableWorlds then keeps
        /// World3 hidden.
        /// </summary>
        private bool ShouldNotShowWorld3
        {
            get
            {
                return(GlobalContent.LevelInfo["2_10"].NextLevel == null);
            }
        }

        /// <summary>
        /// Set on any world click that gets past the encyclopedia check, even when the clicked
        /// world was already selected. It is never reset on this screen.
        /// </summary>
        bool mPlayerClickedWorld = false;
        /// <summary>
        /// Mode index of the last difficulty button handled by OnHandleDifficultyClick. The
        /// SelectedMode setter does not change it, so it stays 0 until a difficulty click or a
        /// fallback selection happens.
        /// </summary>
        public int LastDifficultyClicked
        {
            get { return mLastDifficultyClicked; }
        }
        public bool DidPlayerClickWorld
        {
            get { return mPlayerClickedWorld; }
        }
        /// <summary>
        /// The selected level is not stored anywhere. It is read from whichever LevelSelectItem is
        /// in the Selected state, and setting it rewrites every row's state, refreshes the mode
        /// buttons, scrolls and updates both previews.
        /// </summary>
        LevelInfo SelectedLevelInfo
        {
            get
            {
                LevelInfo infoToReturn = null;

                // Returns the first selected row's level, or null when no row is selected, for
                // example just after a world change has rebuilt the rows.
                for (int i = 0; i < LevelSelectItemList.Count; i++)
                {
                    LevelSelectItem levelItem = LevelSelectItemList[i];
                    if (levelItem.CurrentSelectedCategoryState == LevelSelectItem.SelectedCategory.Selected)
                    {
                        infoToReturn = levelItem.LevelInfo;
                        break;
                    }
                }


                return infoToReturn;
            }
            set
            {
                LevelSelectItem itemToScrollTo = null;
                // Every row whose LevelInfo matches is selected and all others are cleared, so
                // null clears the whole selection. If several rows match, the scroll target is the
                // last one.
                for (int i = 0; i < LevelSelectItemList.Count; i++)
                {
                    LevelSelectItem levelItem = LevelSelectItemList[i];
                    if (levelItem.LevelInfo == value)
                    {
                        levelItem.CurrentSelectedCategoryState = LevelSelectItem.SelectedCategory.Selected;
                        itemToScrollTo = levelItem;
                    }
                    else
                    {
                        levelItem.CurrentSelectedCategoryState = LevelSelectItem.SelectedCategory.Unselected;
                    }
                }

                // Must run after the row states change because it reads SelectedLevelInfo back to
                // decide which mode buttons fade in.
                SetLevelModeItemVisibility();


                // Lowest Y a row's bottom edge may have while still visible. With ScaleY 135 and a
                // captured reset Y of 18 this is -117.
                float minimumSmoothScrollingY = -SmoothScrollingContainerInstance.ScaleY + SmoothScrollingContainerInstanceYReset;

                if (itemToScrollTo != null)
                {
                    // Let's pull the level selection down to match it:
                    itemToScrollTo.ForceUpdateDependenciesDeep();
                    float minY = itemToScrollTo.Y - itemToScrollTo.ScaleY;

                    // Only pushes the container upward. Example: a row with Y -180 and ScaleY 30
                    // has minY -210, so the container moves up by -117 - (-210) = 93. Rows above
                    // the visible area are not scrolled to.
                    if (minY < minimumSmoothScrollingY)
                    {
                        float verticalPixelsToShiftBy = minimumSmoothScrollingY - minY;
                        SmoothScrollingContainerInstance.Y += verticalPixelsToShiftBy;
                    }



                }

                // Both panels get the same level, including null when nothing is selected.
                KnownUnitsScrollEntityInstance.LevelInfo = value;
                LevelPreviewInstance.LevelInfo = value;
            }
        }
        /// <summary>
        /// 0 - based mode index.  0, story, 1, silver, 2, gold.
        /// </summary>
        int SelectedMode
        {
            // The value indexes DifficultySelectItemList, which PostInitialize fills as Story,
            // Silver, Gold. Values outside 0 to 2 fail at the list indexer. No click sound plays
            // and LastDifficultyClicked is left as it was.
            set
            {
                Story.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
                Silver.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
                Gold.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;

                DifficultySelectItemList[value].CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Selected;

                KnownUnitsScrollEntityInstance.GameMode = value;
            }
        }
        /// <summary>
        /// Replaced with a fresh empty list on every ScriptInitialize, so dismissed dialog ids last
        /// only for one visit to this screen.
        /// </summary>
        public List<string> DismissedDialogIds { get; private set; }

        private bool mIsLogicTimeStopped;

        private int mLastDifficultyClicked;

        /// <summary>
        /// Set only when the profile names a pending level selection tutorial. CustomActivity steps
        /// it each frame while it is non-null.
        /// </summary>
        private ScreenScripting.LevelSelectionScriptEngine mScript;

        /// <summary>
        /// Set by a world click and cleared by the next level click. This mutes the click sound on
        /// the automatic level-0 selection that follows a world change.
        /// </summary>
        public bool NewWorldWasClicked;

        #endregion

        
        
        
		/// <summary>
		/// Called at the end of AddToManagers, so every entity already exists, is positioned and is
		/// registered before the UI state is built. Unlocking logic runs first so the world and
		/// level visibility checks below see its results.
		/// </summary>
		private void CustomInitialize ()
		{
            KickstarterLogic.PerformUnlockingLogic();

            MediaPlayer.IsRepeating = true;

            InitializeCameraAndLayers();
            InitializeDebug();
            InitializeUi();
            ScriptInitialize();

            StartCameraInterpolation();

            // Menu2 is started here only when arriving from the game screen. From other screens
            // any music already playing is left alone, and IsRepeating set above makes the song
            // loop.
            if (GlobalData.NavigationInfo.PreviousScreenType != null &&
                GlobalData.NavigationInfo.PreviousScreenType == typeof(GameScreen))
            {
                var song = Menu2;
                FlatRedBall.Audio.AudioManager.PlaySong(Menu2, true, true);
            }

            RankDisplayInstance.AndroidLevelSelectMenuAdjustments();

            // Stretches the middle parchment by a quarter unit and nudges the bottom piece, the
            // unit list and the encyclopedia button by the same amount.
            this.MainParchmentMiddle.Height += .25f;
            this.MainParchmentBottom.Y += .25f;
            this.KnownUnitsScrollEntityInstance.Y -= .25f;
            this.EncyclopediaButtonInstance.Y -= .25f;

            #region Move Main Parchment Pieces Slightly
            PerformAndroidMainParchmentAdjustments();

            #endregion
        }
        # region Android Logic

        /// <summary>
        /// Moves all five parchment sprites a quarter unit left together, so the pieces stay
        /// aligned with one another.
        /// </summary>
        void PerformAndroidMainParchmentAdjustments()
        {
            this.MainParchmentTop.X -= .25f;
            this.MainParchmentRight.X -= .25f;
            this.MainParchmentMiddle.X -= .25f;
            this.MainParchmentLeft.X -= .25f;
            this.MainParchmentBottom.X -= .25f;
        }
        #endregion




        /// <summary>
        /// Detaches the camera from anything it follows and centers it at the origin, which the
        /// fixed pixel positions set in PostInitialize assume.
        /// </summary>
        private void InitializeCameraAndLayers()
        {
            Camera.Main.Detach();
            Camera.Main.X = 0;
            Camera.Main.Y = 0;
        }

        /// <summary>
        /// Reads the pending tutorial name from the player save, builds the engine from it and
        /// clears the name. Because the name is cleared, each tutorial runs on only one visit to
        /// this screen.
        /// </summary>
        private void ScriptInitialize()
        {
            DismissedDialogIds = new List<string>();
            // Check if we should play a script
            string scriptFileName = GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial;
            bool doesScriptFileExist = !string.IsNullOrEmpty(scriptFileName);

            if(doesScriptFileExist)
            {
                // The saved value must be a class name inside the NewBaron.Data.LevelSelection
                // namespace. If no such type resolves, Type.GetType returns null and
                // Activator.CreateInstance throws.
                scriptFileName = "NewBaron.Data.LevelSelection." + scriptFileName;
                mScript = (ScreenScripting.LevelSelectionScriptEngine)Activator.CreateInstance(
                    Type.GetType(scriptFileName));
                mScript.Initialize();

                // We played it, so set it to null.
                GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial = null;
            }

            // Dismissals are routed to the shared extension handler for dialog box containers. The
            // dialog box is also lifted a quarter unit to match the parchment shift.
            this.DialogBoxInstance.Dismiss += NewBaron.Screens.ScreenInterfaces.IDialogBoxExtensionMethods.OnDialogDismissed;
            this.DialogBoxInstance.Y += .25f;
        }


        private static void InitializeDebug()
        {
        }

        /// <summary>
        /// The scrolling level list and the unit list draw on their own layers, so they are
        /// registered with the sliding controller before the slide-in starts.
        /// </summary>
        private void StartCameraInterpolation()
        {
            this.CameraSlidingControllerInstance.LayersToModifyVisibilityOn.Add(LevelScrollingLayer);
            this.CameraSlidingControllerInstance.LayersToModifyVisibilityOn.Add(KnownUnitsScrollEntityInstance.ScrollableListLayer);
            this.CameraSlidingControllerInstance.InterpolateIn();
        }

        /// <summary>
        /// Order matters here. Handlers are wired first, then unavailable worlds are hidden, then a
        /// pending "next" request is applied to the current level, and only then is that level read
        /// to choose which world to fill and select.
        /// </summary>
        private void InitializeUi()
        {

            // this must use the same layer as the unit scroll list because it contains a reference to it.
            LevelPreviewInstance.MoveToLayer(KnownUnitsScrollEntityInstance.ScrollableListLayer);
            
            // perhaps the factories should assign these events to each other?

            foreach (WorldListItem listItem in this.WorldListItemList)
            {
                listItem.ClickNoSlide += this.OnHandleWorldClick;
            }

            foreach (var item in DifficultySelectItemList)
            {
                item.ClickNoSlide += this.OnHandleDifficultyClick;

                item.AndroidLevelSelectMenuAdjustments();
            }

            RemoveUnavailableWorlds();


            AdjustSelectedLevelOnInitialize();

            // With no current level, world 1 is shown. Otherwise the level's 1-based World number
            // picks the world, which must be 1 to 3 to index WorldListItemList.
            int worldToFill = 1;
            if (GlobalData.LevelDataManager.CurrentLevel != null)
            {
                worldToFill = GlobalData.LevelDataManager.CurrentLevel.World;
            }


            // The rows are created by a delayed call, so the current level can only be selected
            // from inside the callback, after they exist.
            this.FillLevelSelectItemsForWorld(worldToFill - 1, () =>
                {
                    this.SelectedLevelInfo = GlobalData.LevelDataManager.CurrentLevel;
                }
                );



            // All worlds are cleared, then only the filled one is marked. A level from a world
            // that RemoveUnavailableWorlds hid still gets its world marked here.
            foreach (WorldListItem world in this.WorldListItemList)
            {
                world.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;
                world.AndroidLevelSelectMenuAdjustments();
            }

            WorldListItemList[worldToFill - 1].CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Selected;

            // Restores the mode saved on the level data manager: 0 story, 1 silver, 2 gold.
            this.SelectedMode = GlobalData.LevelDataManager.CurrentLevelMode;

            RankDisplayInstance.UpdateToProfile();

        }

        /// <summary>
        /// Only the value "next" is acted on, and only when the current level has a non-empty
        /// NextLevel key. Whatever the value was, it is cleared afterwards so it affects one visit
        /// only. Example: current level "1_3" with NextLevel "1_4" and LevelToMoveTo "next" makes
        /// "1_4" the current level.
        /// </summary>
        private void AdjustSelectedLevelOnInitialize()
        {

            string levelToMoveTo = GlobalData.LevelDataManager.LevelToMoveTo;

            if (!string.IsNullOrEmpty(GlobalData.LevelDataManager.LevelToMoveTo)
                && levelToMoveTo == "next"
                && GlobalData.LevelDataManager.CurrentLevel != null
                && !string.IsNullOrEmpty(GlobalData.LevelDataManager.CurrentLevel.NextLevel))
            {
                LevelInfo nextLevelInfo = GlobalContent.LevelInfo[GlobalData.LevelDataManager.CurrentLevel.NextLevel];
                GlobalData.LevelDataManager.CurrentLevel = nextLevelInfo;
            }
            
            GlobalData.LevelDataManager.LevelToMoveTo = null;


        }

        /// <summary>
        /// Worlds 2 and 3 stay hidden while any world 1 level has not finished story mode, or when
        /// the public demo restriction is on. Otherwise World3 alone is hidden if any world 2 level
        /// is unfinished or level "2_10" has no next level. World1 is never hidden here.
        /// </summary>
        private void RemoveUnavailableWorlds()
        {
            // hides the other world items based upon the profile
            bool firstTutorialCompleted = GlobalContent.LevelInfo.Values.Any(item => item.World == 1 && !item.HasFinishedStoryMode);


            if (firstTutorialCompleted)
            {
                this.World2.Visible = false;
                this.World3.Visible = false;
            }
            else if (DebuggingVariables.RestrictToPublicDemo)
            {
                this.World2.Visible = false;
                this.World3.Visible = false;
            }
            else
            {
                bool WasCrossCompletedInStory = GlobalContent.LevelInfo.Values.Any(item => item.World == 2 && !item.HasFinishedStoryMode);

                // in the future, re-index the following when another world is added.
                if (WasCrossCompletedInStory || ShouldNotShowWorld3)
                {
                    this.World3.Visible = false;
                }
            }
        }

        /// <summary>
        /// Story is always offered once a level is selected. Silver and Gold follow the level's
        /// availability flags, and all three fade out when nothing is selected.
        /// </summary>
        private void SetLevelModeItemVisibility()
        {
            if (SelectedLevelInfo == null)
			{
                Story.FadeOut();
                Silver.FadeOut();
                Gold.FadeOut();
			}
            else
            {
                Story.FadeIn();

                if (SelectedLevelInfo.IsSilverAvailable)
                {
                    Silver.FadeIn();
                }
                else
                {
                    Silver.FadeOut();
                }
                if (SelectedLevelInfo.IsGoldAvailable)
                {
                    Gold.FadeIn();
                }
                else
                {
                    Gold.FadeOut();
                }

                
            }


            // select a valid category if nothing valid is selected
            if (Gold.CurrentSelectedCategoryState == global::NewBaron.Entities.LevelSelection.DifficultySelectItem.SelectedCategory.Selected &&
                Gold.InvisibleOrFadingOut)
            {
                OnHandleDifficultyClick(Silver);
            }

            if (Silver.CurrentSelectedCategoryState == global::NewBaron.Entities.LevelSelection.DifficultySelectItem.SelectedCategory.Selected &&
                Silver.InvisibleOrFadingOut)
            {
                OnHandleDifficultyClick(Story);
            }
		}

        /// <summary>
        /// Fades out and destroys the current rows, then creates the rows for world index0Based
        /// after the fade. Returns the total transition time: with existing rows it is 0.27 + 0.25
        /// + 0.01 = 0.53 seconds, and with no rows it is 0 + 0.25 + 0.01 = 0.26.
        /// </summary>
        private float FillLevelSelectItemsForWorld(int index0Based, Action selectionAction)
        {

            var fadeOutTime = FadeOutAndDestroy();

            var fadeInTime = .25f;
            // The new rows are built by a call scheduled for the moment the fade-out ends, so
            // everything in this block, including selectionAction, runs later than this method
            // returns.
            this.Call(() =>
            {
                List<LevelInfo> levels = GetAvailableLevelsForWorldIndex(index0Based);

                float bottommostY = 0;


                // reset the scroll here.  Resetting happens every time we change worlds.
                SmoothScrollingContainerInstance.Y = 0;
                SmoothScrollingContainerInstance.YVelocity = 0;



                for (int i = 0; i < levels.Count; i++)
                {
                    // Each row's Y depends on how many rows LevelSelectItemList holds at the
                    // moment, so the spacing assumes the old rows are already gone.
                    LevelSelectItem item = CreateLevelSelectItemInstance();
                    item.FadeIn(fadeInTime);

                    item.LevelInfo = levels[i];

                    #region Updates the bottommost y so that we can adjust the maximum upward scroll distance

                    // we add a spacer here
                    bottommostY = (item.Y - item.ScaleY) - 20;

                    #endregion

                    item.AndroidLevelSelectMenuAdjustments();
                }




                // Runs only after the new rows exist, so callers can select one of them here.
                if (selectionAction != null)
                {
                    selectionAction();
                }

                

                // Set the bottom-most item
                float maximumSmoothScrollingY = -SmoothScrollingContainerInstance.ScaleY - bottommostY;
                SmoothScrollingContainerInstance.MaxY = maximumSmoothScrollingY;


            }).After(fadeOutTime);

            return fadeOutTime + fadeInTime + .01f;
        }


        /// <summary>
        /// Takes a 0-based world index and returns that world's levels in playing order. It
        /// includes every level up to and including the first one whose story mode is not finished.
        /// Example: with A and B finished and C unfinished, the result is A, B, C, and D is left
        /// out because the last level added stays the unfinished C. An empty world returns an empty
        /// list.
        /// </summary>
        static List<LevelInfo> GetAvailableLevelsForWorldIndex(int index0Based)
        {
            List<LevelInfo> levels = new List<LevelInfo>();

            var worldIndex = index0Based + 1;

            // sorts the levels by their position in the ordered list
            var levelsOfWorld = GlobalContent.LevelInfo.Values.Where(item => item.World == worldIndex).OrderBy(item => LevelInfo.OrderedList.IndexOf(item.Name));



            foreach (LevelInfo levelInfo in levelsOfWorld)
            {
                // The first level of a world is always offered, finished or not.
                if (levels.Count == 0)
                {
                    levels.Add(levelInfo);
                }
                else
                {

                    // The last level in the list
                    LevelInfo lastLevelAdded = levels.Last();
                    if (lastLevelAdded.HasFinishedStoryMode)
                    {

                        levels.Add(levelInfo);

                    }
                }
            }

            // Even though our levels are by order, the "piracy" level may have the same index as "portugual", so we must sort again.
            levels.Sort((first, second) => LevelInfo.OrderedList.IndexOf(first.Name).CompareTo(LevelInfo.OrderedList.IndexOf(second.Name)));
            return levels;

        }

        /// <summary>
        /// Fades every current row over 0.25 seconds and destroys all of them 0.27 seconds from
        /// now, returning that delay. An empty list returns 0 and schedules nothing.
        /// </summary>
        private float FadeOutAndDestroy()
        {
            float timeToFadeOut = .25f;
            int count = LevelSelectItemList.Count;

            if (count == 0)
            {
                return 0;
            }

            for(int i = 0; i < LevelSelectItemList.Count; i++)
            {
                LevelSelectItemList[i].FadeOut(timeToFadeOut);
            }


            // The extra 0.02 seconds lets the fade finish before the rows are removed.
            timeToFadeOut += .02f;
            this.Call(() =>
                {
                    // destroy them
                    while (LevelSelectItemList.Count != 0)
                    {
                        LevelSelectItemList.Last.Destroy();
                    }


                }).After(timeToFadeOut);


            return timeToFadeOut;
        }

        /// <summary>
        /// Creates one row, registers it on the scrolling layer and adds it to LevelSelectItemList.
        /// Clicks on the row go to OnHandleLevelClick.
        /// </summary>
        private LevelSelectItem CreateLevelSelectItemInstance()
        {
            LevelSelectItem levelSelectItem = new LevelSelectItem(ContentManagerName, false);
            
            levelSelectItem.AddToManagers(LevelScrollingLayer);
            levelSelectItem.CurrentSelectedCategoryState = LevelSelectItem.SelectedCategory.Unselected;
            levelSelectItem.X = -202;
            levelSelectItem.ClickNoSlide += this.OnHandleLevelClick;

            // Rows stack downward 72 units apart starting at 108: the first at 108, the second at
            // 36, the third at -36.
            levelSelectItem.Y = 108 - (LevelSelectItemList.Count * 72);


            // this has a default Z attach to smoothscollingcontainer
            levelSelectItem.Z = 1;

            //Moved this attaching to the smooth scrolling container down here so that the smooth scrolling container does not modify its Z axis.

            levelSelectItem.AttachTo(SmoothScrollingContainerInstance, true);


            LevelSelectItemList.Add(levelSelectItem);
            return levelSelectItem;
        }


		/// <summary>
		/// The tutorial script is stepped whenever the screen's activity is not finished. This
		/// still happens while the screen is paused, when entity activity is skipped.
		/// </summary>
		private void CustomActivity (bool firstTimeCalled)
		{
            if (mScript != null)
            {
                mScript.Activity();
            }
        }


		/// <summary>
		/// Runs after every entity has been torn down in Destroy and writes the profile, including
		/// the tutorial name cleared during ScriptInitialize.
		/// </summary>
		private void CustomDestroy()
		{
            GlobalData.ProfileManager.Save();
		}


		private static void CustomLoadStaticContent (string contentManagerName)
		{
		}

        /// <summary>
        /// Ignored while the encyclopedia popup is showing. Clicking the world that is already
        /// selected changes nothing except mPlayerClickedWorld. The sender must be a WorldListItem.
        /// </summary>
        private void OnHandleWorldClick(FlatRedBall.Gui.IWindow value)
		{

            if (!EnemyEncyclopediaPopupInstance.Visible)
            {
                NewBaron.Entities.LevelSelection.WorldListItem WorldListItem = value as NewBaron.Entities.LevelSelection.WorldListItem;


                mPlayerClickedWorld = true;


                if (WorldListItem.CurrentSelectedCategoryState != NewBaron.Entities.LevelSelection.WorldListItem.SelectedCategory.Selected)
                {
                    // The world's position in WorldListItemList is the 0-based world index used to
                    // pick its levels.
                    int world = this.WorldListItemList.IndexOf(WorldListItem);

                    // The new rows all start unselected, so the callback selects row 0 after the
                    // fill. That selection is silenced by NewWorldWasClicked, set below, so only
                    // the book sound from this click plays.
                    this.FillLevelSelectItemsForWorld(world, this.SelectLevel0IfNothingIsSelected);

                    World1.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;
                    World2.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;
                    World3.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;

                    WorldListItem.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Selected;



                    if (AudioManager.AreSoundEffectsEnabled)
                    {
                        GlobalContent.BookClickInstance.Play();
                    }


                    // Stays true if the new world has no rows, in which case the next level click
                    // will also be silent.
                    NewWorldWasClicked = true;
                }
            }
		}

        /// <summary>
        /// Used as the callback after a world fill. It clicks the first row through the normal
        /// level click path, so the mode buttons, previews and scrolling all update.
        /// </summary>
        private void SelectLevel0IfNothingIsSelected()
        {
            if (this.SelectedLevelInfo == null && this.LevelSelectItemList.Count != 0)
            {
                this.OnHandleLevelClick(this.LevelSelectItemList[0]);
            }

        }

        /// <summary>
        /// Called for button clicks and also by SetLevelModeItemVisibility for fallback selection.
        /// Either way it does nothing while the encyclopedia popup is visible. The sender must be
        /// one of the three DifficultySelectItems.
        /// </summary>
        private void OnHandleDifficultyClick(FlatRedBall.Gui.IWindow value)
        {
            if (!EnemyEncyclopediaPopupInstance.Visible)
            {
                this.Story.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
                this.Silver.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
                this.Gold.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;


                DifficultySelectItem item = value as DifficultySelectItem;
                item.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Selected;


                // Now that the button instances are properly updated, adjust the LevelNode instances to match up with the selected difficulty.
                int mode = this.DifficultySelectItemList.IndexOf(item);
                mLastDifficultyClicked = mode;

                
                // Refill buildings to whatever level instance this mode is.
                this.KnownUnitsScrollEntityInstance.GameMode = mode;

                if (AudioManager.AreSoundEffectsEnabled)
                {
                    GlobalContent.BookClickInstance.Play();
                }

            }

        }

        private void OnHandelLevelListChange(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
		}

        /// <summary>
        /// Selecting through the property makes the clicked row the only selected one, fades the
        /// mode buttons to match the level and updates both previews. The sender must be a
        /// LevelSelectItem.
        /// </summary>
        private void OnHandleLevelClick(FlatRedBall.Gui.IWindow value)
        {
            if (!EnemyEncyclopediaPopupInstance.Visible)
            {

                NewBaron.Entities.LevelSelection.LevelSelectItem item = value as NewBaron.Entities.LevelSelection.LevelSelectItem;
                this.SelectedLevelInfo = item.LevelInfo;


                // Plays the click sound unless the click follows a world change, then clears the
                // flag in either case.
                if (!NewWorldWasClicked && AudioManager.AreSoundEffectsEnabled)
                {
                    GlobalContent.BookClickInstance.Play();
                }
                NewWorldWasClicked = false;

            }
        }

        /// <summary>
        /// Does nothing while the encyclopedia popup is showing or when no row is selected. The
        /// current level is written before the mode is known, so it changes even if no visible mode
        /// button is selected.
        /// </summary>
        private void OnPlayButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (!EnemyEncyclopediaPopupInstance.Visible)
            {

                LevelInfo info = this.SelectedLevelInfo;
                if (info != null)
                {

                    GlobalData.LevelDataManager.CurrentLevel = info;
                    bool didSetMode = false;

                    // set the mode value based upon the switch
                    if (Gold.Visible && Gold.CurrentSelectedCategoryState == DifficultySelectItem.SelectedCategory.Selected)
                    {
                        GlobalData.LevelDataManager.CurrentLevelMode = 2;
                        didSetMode = true;
                    }

                    if (Silver.Visible && Silver.CurrentSelectedCategoryState == DifficultySelectItem.SelectedCategory.Selected)
                    {
                        GlobalData.LevelDataManager.CurrentLevelMode = 1;
                        didSetMode = true;
                    }

                    if (Story.Visible && Story.CurrentSelectedCategoryState == DifficultySelectItem.SelectedCategory.Selected)
                    {
                        GlobalData.LevelDataManager.CurrentLevelMode = 0;
                        didSetMode = true;
                    }




                    if (didSetMode)
                    {
                        // The purchasing manager decides from the level and mode. If play is not
                        // allowed, the buy popup is shown and the screen stays.
                        bool canPlayLevel = Purchasing.PurchasingManager.Self.CanPlayLevel(GlobalData.LevelDataManager.CurrentLevel, GlobalData.LevelDataManager.CurrentLevelMode);

                        if (canPlayLevel)
                        {
                            // move to room filling
                            MoveToNextScreen();
                        }
                        else
                        {
                            // show a popup saying they can't play this level
                            BuyThisGamePopupInstance.Visible = true;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Slides the camera off to the right and switches screens once the slide time returned by
        /// the controller has passed. The level and mode are read again at that moment.
        /// </summary>
        private void MoveToNextScreen()
        {            

            var time = this.CameraSlidingControllerInstance.InterpolateOut(CameraSlidingController.VariableState.CameraToRight);

            this.Call(() =>
                {
                    LevelInfo info = GlobalData.LevelDataManager.CurrentLevel;


                    // Marks that the pre-level cutscene comes next, whichever screen is loaded.
                    GlobalData.LevelDataManager.CutsceneMode = CutsceneMode.Pre;

                    // Sees if this level should skip Room Filling
                    if (info.SkipsRoomFillingScreen.Count > GlobalData.LevelDataManager.CurrentLevelMode &&
                        info.SkipsRoomFillingScreen[GlobalData.LevelDataManager.CurrentLevelMode])
                    {
                        this.MoveToScreen(typeof(GameScreen));
                    }
                    else
                    {
                        this.MoveToScreen(typeof(RoomFillingScreen));
                    }
                }
                ).After(time);
        }



        /// <summary>
        /// Back first closes the encyclopedia in steps: from the right side it slides left, and
        /// from anywhere else it slides off. Only when the popup is hidden does the camera slide
        /// left and the title screen load after the slide.
        /// </summary>
        private void OnBackButtonInstanceClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.EnemyEncyclopediaPopupInstance.Visible)
            {
                // back and forth
                if (this.EnemyEncyclopediaPopupInstance.CurrentState == EnemyEncyclopediaPopup.VariableState.RightSide)
                {

                    this.EnemyEncyclopediaPopupInstance.SlideLeft();
                }
                else
                {
                    this.EnemyEncyclopediaPopupInstance.SlideOff();

                }
            }
            else
            {
                float time = this.CameraSlidingControllerInstance.InterpolateOut(CameraSlidingController.VariableState.CameraToLeft);

                this.Call(() =>
                {
                    this.MoveToScreen(typeof(TitleScreen));
                }).After(time);
            }
        }

        /// <summary>
        /// Opens the encyclopedia on the creep tab with no enemy chosen. Clicks while it is already
        /// visible are ignored.
        /// </summary>
        private void OnEncyclopediaButtonInstanceClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.EnemyEncyclopediaPopupInstance.Visible == false)
            {
                EnemyEncyclopediaPopupInstance.CreepOrAbility = NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.CreepOrAbility.Creep;
                EnemyEncyclopediaPopupInstance.SlideOn();

                EnemyEncyclopediaPopupInstance.EnemyInfo = null;

            }
        }

        /// <summary>
        /// The screen subscribes its own handlers to these events in PostInitialize. The four
        /// ClickNoSlide and list-change events are raised by the Tunnel methods, which pass on the
        /// underlying button and list events.
        /// </summary>
        public event Action<FlatRedBall.Gui.IWindow> HandleWorldClick;
        public event Action<FlatRedBall.Gui.IWindow> HandleDifficultyClick;
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler HandelLevelListChange;
        public event Action<FlatRedBall.Gui.IWindow> HandleLevelClick;
        public event FlatRedBall.Gui.WindowEvent PlayButtonClickNoSlide;
        public event FlatRedBall.Gui.WindowEvent BackButtonInstanceClickNoSlide;
        public event FlatRedBall.Gui.WindowEvent EncyclopediaButtonInstanceClickNoSlide;

        /// <summary>
        /// Loads the song from the "Global" content manager on first use and returns the cached
        /// copy afterwards. The marker string is always set to the same value, so only a null cache
        /// triggers a reload.
        /// </summary>
        public static Song Menu2
        {
            get
            {
                if(mMenu2 != null && mLastContentManagerForMenu2 == "LevelSelectionMenuScreen")
                {
                    return mMenu2;
                }
                else
                {
                    mLastContentManagerForMenu2 = "LevelSelectionMenuScreen";
                    mMenu2 = FlatRedBallServices.Load<Song>(@"content/screens/levelselectionmenuscreen/menu2", "Global");
                    return mMenu2;
                }
            }
        }

        /// <summary>
        /// The dialog box and the three tutorial arrows are exposed through the container
        /// interfaces. Their private setters are not called on this screen; the backing fields are
        /// assigned in Initialize.
        /// </summary>
        public NewBaron.Entities.GeneralGui.DialogBox DialogBoxInstance
        {
            get
            {
                return mDialogBoxInstance;
            }
            private set
            {
                mDialogBoxInstance = value;
            }
        }
        public TutorialArrow TutorialArrowInstance
        {
            get
            {
                return mTutorialArrowInstance;
            }
            private set
            {
                mTutorialArrowInstance = value;
            }
        }
        public TutorialArrow TutorialArrowInstance2
        {
            get
            {
                return mTutorialArrowInstance2;
            }
            private set
            {
                mTutorialArrowInstance2 = value;
            }
        }
        public TutorialArrow TutorialArrowInstance3
        {
            get
            {
                return mTutorialArrowInstance3;
            }
            private set
            {
                mTutorialArrowInstance3 = value;
            }
        }

        #region Generated Fields

        /// <summary>
        /// Static texture references copied from GlobalContent in LoadStaticContent. PostInitialize
        /// and AssignCustomVariables assign masterUI to the parchment sprites, so LoadStaticContent
        /// has to run first. Destroy sets both back to null.
        /// </summary>
        protected static Texture2D creatures_full;
        private static Song mMenu2;
        private static string mLastContentManagerForMenu2;
        protected static Texture2D masterUI;

        /// <summary>
        /// The level rows draw on LevelScrollingLayer, which AddToManagers clips to a window in the
        /// screen's center.
        /// </summary>
        private FlatRedBall.Graphics.Layer LevelScrollingLayer;
        private FlatRedBall.Graphics.Layer AboveScrollingList;
        private FlatRedBall.Graphics.Layer EncyclopediaLayer;
        private FlatRedBall.Graphics.Layer BackButtonLayer;
        private FlatRedBall.Graphics.Layer TopLayer;

        private PositionedObjectList<WorldListItem> WorldListItemList;
        private WorldListItem World1;
        private WorldListItem World2;
        private WorldListItem World3;
        /// <summary>
        /// Filled at run time by CreateLevelSelectItemInstance and emptied by FadeOutAndDestroy.
        /// WorldListItemList and DifficultySelectItemList keep their three members in the order
        /// they were added in PostInitialize.
        /// </summary>
        private PositionedObjectList<LevelSelectItem> LevelSelectItemList;
        private PositionedObjectList<DifficultySelectItem> DifficultySelectItemList;
        private DifficultySelectItem Story;
        private DifficultySelectItem Silver;
        private DifficultySelectItem Gold;
        private BackButton BackButtonInstance;
        private StartButton PlayButton;
        private InGameRankDisplay RankDisplayInstance;
        private KnownUnitsScrollEntity KnownUnitsScrollEntityInstance;
        private SmoothScrollingContainer SmoothScrollingContainerInstance;
        /// <summary>
        /// Static and captured at the end of Initialize from the container's Y, or its RelativeY
        /// when it has a parent. It sets the visible-bottom limit in SelectedLevelInfo and the
        /// starting Y in AssignCustomVariables.
        /// </summary>
        private static float SmoothScrollingContainerInstanceYReset;
        private WoodenBackground WoodenBackgroundInstance;
        private FlatRedBall.Sprite MainParchmentLeft;
        private FlatRedBall.Sprite MainParchmentRight;
        private FlatRedBall.Sprite MainParchmentTop;
        private FlatRedBall.Sprite MainParchmentBottom;
        private FlatRedBall.Sprite MainParchmentMiddle;
        private EncyclopediaButton EncyclopediaButtonInstance;
        private FlatRedBall.Sprite CurrentRankParchment;
        private EnemyEncyclopediaPopup EnemyEncyclopediaPopupInstance;
        private BuyThisGamePopup BuyThisGamePopupInstance;
        private CameraSlidingController CameraSlidingControllerInstance;
        private LevelPreview LevelPreviewInstance;
        private NewBaron.Entities.GeneralGui.DialogBox mDialogBoxInstance;
        private TutorialArrow mTutorialArrowInstance;
        private TutorialArrow mTutorialArrowInstance2;
        private TutorialArrow mTutorialArrowInstance3;

        #endregion

        #region Generated Methods

        /// <summary>
        /// Every entity on this screen is created with the "Global" content manager passed to the
        /// base screen.
        /// </summary>
        public LevelSelectionMenuScreen()
            : base("Global")
        {
        }

        /// <summary>
        /// Static content is loaded first so the textures exist when PostInitialize assigns them.
        /// The layers and entities are created next but not registered, because each entity gets
        /// false for addToManagers. PostInitialize then positions them, and the scroll container's
        /// Y is captured before AddToManagers optionally registers everything.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);

            LevelScrollingLayer = new FlatRedBall.Graphics.Layer();
            LevelScrollingLayer.Name = "LevelScrollingLayer";
            AboveScrollingList = new FlatRedBall.Graphics.Layer();
            AboveScrollingList.Name = "AboveScrollingList";
            EncyclopediaLayer = new FlatRedBall.Graphics.Layer();
            EncyclopediaLayer.Name = "EncyclopediaLayer";
            BackButtonLayer = new FlatRedBall.Graphics.Layer();
            BackButtonLayer.Name = "BackButtonLayer";
            TopLayer = new FlatRedBall.Graphics.Layer();
            TopLayer.Name = "TopLayer";

            WorldListItemList = new PositionedObjectList<WorldListItem>();
            WorldListItemList.Name = "WorldListItemList";
            World1 = new WorldListItem(ContentManagerName, false);
            World1.Name = "World1";
            World2 = new WorldListItem(ContentManagerName, false);
            World2.Name = "World2";
            World3 = new WorldListItem(ContentManagerName, false);
            World3.Name = "World3";
            LevelSelectItemList = new PositionedObjectList<LevelSelectItem>();
            LevelSelectItemList.Name = "LevelSelectItemList";
            DifficultySelectItemList = new PositionedObjectList<DifficultySelectItem>();
            DifficultySelectItemList.Name = "DifficultySelectItemList";
            Story = new DifficultySelectItem(ContentManagerName, false);
            Story.Name = "Story";
            Silver = new DifficultySelectItem(ContentManagerName, false);
            Silver.Name = "Silver";
            Gold = new DifficultySelectItem(ContentManagerName, false);
            Gold.Name = "Gold";
            BackButtonInstance = new BackButton(ContentManagerName, false);
            BackButtonInstance.Name = "BackButtonInstance";
            PlayButton = new StartButton(ContentManagerName, false);
            PlayButton.Name = "PlayButton";
            RankDisplayInstance = new InGameRankDisplay(ContentManagerName, false);
            RankDisplayInstance.Name = "RankDisplayInstance";
            KnownUnitsScrollEntityInstance = new KnownUnitsScrollEntity(ContentManagerName, false);
            KnownUnitsScrollEntityInstance.Name = "KnownUnitsScrollEntityInstance";
            SmoothScrollingContainerInstance = new SmoothScrollingContainer(ContentManagerName, false);
            SmoothScrollingContainerInstance.Name = "SmoothScrollingContainerInstance";
            WoodenBackgroundInstance = new WoodenBackground(ContentManagerName, false);
            WoodenBackgroundInstance.Name = "WoodenBackgroundInstance";
            MainParchmentLeft = new FlatRedBall.Sprite();
            MainParchmentLeft.Name = "MainParchmentLeft";
            MainParchmentRight = new FlatRedBall.Sprite();
            MainParchmentRight.Name = "MainParchmentRight";
            MainParchmentTop = new FlatRedBall.Sprite();
            MainParchmentTop.Name = "MainParchmentTop";
            MainParchmentBottom = new FlatRedBall.Sprite();
            MainParchmentBottom.Name = "MainParchmentBottom";
            MainParchmentMiddle = new FlatRedBall.Sprite();
            MainParchmentMiddle.Name = "MainParchmentMiddle";
            EncyclopediaButtonInstance = new EncyclopediaButton(ContentManagerName, false);
            EncyclopediaButtonInstance.Name = "EncyclopediaButtonInstance";
            CurrentRankParchment = new FlatRedBall.Sprite();
            CurrentRankParchment.Name = "CurrentRankParchment";
            EnemyEncyclopediaPopupInstance = new EnemyEncyclopediaPopup(ContentManagerName, false);
            EnemyEncyclopediaPopupInstance.Name = "EnemyEncyclopediaPopupInstance";
            BuyThisGamePopupInstance = new BuyThisGamePopup(ContentManagerName, false);
            BuyThisGamePopupInstance.Name = "BuyThisGamePopupInstance";
            CameraSlidingControllerInstance = new CameraSlidingController(ContentManagerName, false);
            CameraSlidingControllerInstance.Name = "CameraSlidingControllerInstance";
            LevelPreviewInstance = new LevelPreview(ContentManagerName, false);
            LevelPreviewInstance.Name = "LevelPreviewInstance";
            mDialogBoxInstance = new NewBaron.Entities.GeneralGui.DialogBox(ContentManagerName, false);
            mDialogBoxInstance.Name = "mDialogBoxInstance";
            mTutorialArrowInstance = new TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance.Name = "mTutorialArrowInstance";
            mTutorialArrowInstance2 = new TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance2.Name = "mTutorialArrowInstance2";
            mTutorialArrowInstance3 = new TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance3.Name = "mTutorialArrowInstance3";

            PostInitialize();
            base.Initialize(addToManagers);

            // Reads the container's position after PostInitialize has placed it, so with no parent
            // the captured value is 18.
            if (SmoothScrollingContainerInstance.Parent == null)
            {
                SmoothScrollingContainerInstanceYReset = SmoothScrollingContainerInstance.Y;
            }
            else
            {
                SmoothScrollingContainerInstanceYReset = SmoothScrollingContainerInstance.RelativeY;
            }

            if (addToManagers)
            {
                AddToManagers();
            }
        }

        /// <summary>
        /// Layers are added before the entities that draw on them. CustomInitialize runs last, so
        /// the custom UI setup only happens when the screen is added to the managers.
        /// </summary>
        public override void AddToManagers()
        {
            SpriteManager.AddLayer(LevelScrollingLayer);
            LevelScrollingLayer.UsePixelCoordinates();
            // The level list's layer draws into a sub-rectangle of the screen: x from 23.75% to
            // 78.75% and y from about 17.9% to 74.6%. Its orthographic size is 55% by about 56.7%
            // of the main camera's, so one unit stays one pixel. Example at 800 by 480: left 190,
            // right 630, top 86, bottom 358, and a width of 440, which equals 630 - 190.
            LevelScrollingLayer.LayerCameraSettings.LeftDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * 0.2375);
            LevelScrollingLayer.LayerCameraSettings.TopDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * 0.179167003631592);
            LevelScrollingLayer.LayerCameraSettings.BottomDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * 0.745833969116211);
            LevelScrollingLayer.LayerCameraSettings.RightDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * 0.7875);
            LevelScrollingLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth * 0.55f;
            LevelScrollingLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight * 0.56666696f;

            SpriteManager.AddLayer(AboveScrollingList);
            AboveScrollingList.UsePixelCoordinates();
            // The other four layers match the main camera's orthographic size only when that
            // camera is orthogonal.
            if (SpriteManager.Camera.Orthogonal)
            {
                AboveScrollingList.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                AboveScrollingList.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }

            SpriteManager.AddLayer(EncyclopediaLayer);
            EncyclopediaLayer.UsePixelCoordinates();
            if (SpriteManager.Camera.Orthogonal)
            {
                EncyclopediaLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                EncyclopediaLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }

            SpriteManager.AddLayer(BackButtonLayer);
            BackButtonLayer.UsePixelCoordinates();
            if (SpriteManager.Camera.Orthogonal)
            {
                BackButtonLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                BackButtonLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }

            SpriteManager.AddLayer(TopLayer);
            TopLayer.UsePixelCoordinates();
            if (SpriteManager.Camera.Orthogonal)
            {
                TopLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                TopLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }

            // Items with no layer of their own go on the screen's default layer mLayer. The back
            // button, dialog box and arrows share BackButtonLayer, while the buy popup, slide
            // controller and preview go on TopLayer.
            World1.AddToManagers(mLayer);
            World2.AddToManagers(mLayer);
            World3.AddToManagers(mLayer);
            Story.AddToManagers(mLayer);
            Silver.AddToManagers(mLayer);
            Gold.AddToManagers(mLayer);
            BackButtonInstance.AddToManagers(BackButtonLayer);
            PlayButton.AddToManagers(mLayer);
            RankDisplayInstance.AddToManagers(mLayer);
            KnownUnitsScrollEntityInstance.AddToManagers(AboveScrollingList);
            SmoothScrollingContainerInstance.AddToManagers(mLayer);
            WoodenBackgroundInstance.AddToManagers(mLayer);
            SpriteManager.AddSprite(MainParchmentLeft);
            SpriteManager.AddSprite(MainParchmentRight);
            SpriteManager.AddSprite(MainParchmentTop);
            SpriteManager.AddSprite(MainParchmentBottom);
            SpriteManager.AddSprite(MainParchmentMiddle);
            EncyclopediaButtonInstance.AddToManagers(mLayer);
            SpriteManager.AddSprite(CurrentRankParchment);
            EnemyEncyclopediaPopupInstance.AddToManagers(EncyclopediaLayer);
            BuyThisGamePopupInstance.AddToManagers(TopLayer);
            CameraSlidingControllerInstance.AddToManagers(TopLayer);
            LevelPreviewInstance.AddToManagers(TopLayer);
            mDialogBoxInstance.AddToManagers(BackButtonLayer);
            mTutorialArrowInstance.AddToManagers(BackButtonLayer);
            mTutorialArrowInstance2.AddToManagers(BackButtonLayer);
            mTutorialArrowInstance3.AddToManagers(BackButtonLayer);

            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }

        /// <summary>
        /// Entity activity is skipped while paused, but base activity always runs, and
        /// CustomActivity runs whenever the screen's activity is not finished.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                // Each list is walked from the end, with the index checked against Count every
                // pass, so an item may remove itself or later items during its Activity without
                // skipping or overrunning.
                for (int i = WorldListItemList.Count - 1; i > -1; i--)
                {
                    if (i < WorldListItemList.Count)
                    {
                        WorldListItemList[i].Activity();
                    }
                }
                for (int i = LevelSelectItemList.Count - 1; i > -1; i--)
                {
                    if (i < LevelSelectItemList.Count)
                    {
                        LevelSelectItemList[i].Activity();
                    }
                }
                for (int i = DifficultySelectItemList.Count - 1; i > -1; i--)
                {
                    if (i < DifficultySelectItemList.Count)
                    {
                        DifficultySelectItemList[i].Activity();
                    }
                }
                BackButtonInstance.Activity();
                PlayButton.Activity();
                RankDisplayInstance.Activity();
                KnownUnitsScrollEntityInstance.Activity();
                SmoothScrollingContainerInstance.Activity();
                WoodenBackgroundInstance.Activity();
                EncyclopediaButtonInstance.Activity();
                EnemyEncyclopediaPopupInstance.Activity();
                BuyThisGamePopupInstance.Activity();
                CameraSlidingControllerInstance.Activity();
                LevelPreviewInstance.Activity();
                DialogBoxInstance.Activity();
                TutorialArrowInstance.Activity();
                TutorialArrowInstance2.Activity();
                TutorialArrowInstance3.Activity();
            }

            base.Activity(firstTimeCalled);

            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
        }

        /// <summary>
        /// The three lists are made one-way during teardown so destroying their items does not also
        /// remove them from the lists while the loops run; they are made two-way again afterwards.
        /// The base destroy runs before CustomDestroy saves the profile.
        /// </summary>
        public override void Destroy()
        {
            creatures_full = null;
            masterUI = null;

            WorldListItemList.MakeOneWay();
            LevelSelectItemList.MakeOneWay();
            DifficultySelectItemList.MakeOneWay();

            if (LevelScrollingLayer != null)
            {
                SpriteManager.RemoveLayer(LevelScrollingLayer);
            }
            if (AboveScrollingList != null)
            {
                SpriteManager.RemoveLayer(AboveScrollingList);
            }
            if (EncyclopediaLayer != null)
            {
                SpriteManager.RemoveLayer(EncyclopediaLayer);
            }
            if (BackButtonLayer != null)
            {
                SpriteManager.RemoveLayer(BackButtonLayer);
            }
            if (TopLayer != null)
            {
                SpriteManager.RemoveLayer(TopLayer);
            }

            for (int i = WorldListItemList.Count - 1; i > -1; i--)
            {
                WorldListItemList[i].Destroy();
            }
            for (int i = LevelSelectItemList.Count - 1; i > -1; i--)
            {
                LevelSelectItemList[i].Destroy();
            }
            for (int i = DifficultySelectItemList.Count - 1; i > -1; i--)
            {
                DifficultySelectItemList[i].Destroy();
            }

            if (BackButtonInstance != null)
            {
                BackButtonInstance.Destroy();
                BackButtonInstance.Detach();
            }
            if (PlayButton != null)
            {
                PlayButton.Destroy();
                PlayButton.Detach();
            }
            if (RankDisplayInstance != null)
            {
                RankDisplayInstance.Destroy();
                RankDisplayInstance.Detach();
            }
            if (KnownUnitsScrollEntityInstance != null)
            {
                KnownUnitsScrollEntityInstance.Destroy();
                KnownUnitsScrollEntityInstance.Detach();
            }
            if (SmoothScrollingContainerInstance != null)
            {
                SmoothScrollingContainerInstance.Destroy();
                SmoothScrollingContainerInstance.Detach();
            }
            if (WoodenBackgroundInstance != null)
            {
                WoodenBackgroundInstance.Destroy();
                WoodenBackgroundInstance.Detach();
            }
            if (MainParchmentLeft != null)
            {
                SpriteManager.RemoveSprite(MainParchmentLeft);
            }
            if (MainParchmentRight != null)
            {
                SpriteManager.RemoveSprite(MainParchmentRight);
            }
            if (MainParchmentTop != null)
            {
                SpriteManager.RemoveSprite(MainParchmentTop);
            }
            if (MainParchmentBottom != null)
            {
                SpriteManager.RemoveSprite(MainParchmentBottom);
            }
            if (MainParchmentMiddle != null)
            {
                SpriteManager.RemoveSprite(MainParchmentMiddle);
            }
            if (EncyclopediaButtonInstance != null)
            {
                EncyclopediaButtonInstance.Destroy();
                EncyclopediaButtonInstance.Detach();
            }
            if (CurrentRankParchment != null)
            {
                SpriteManager.RemoveSprite(CurrentRankParchment);
            }
            if (EnemyEncyclopediaPopupInstance != null)
            {
                EnemyEncyclopediaPopupInstance.Destroy();
                EnemyEncyclopediaPopupInstance.Detach();
            }
            if (BuyThisGamePopupInstance != null)
            {
                BuyThisGamePopupInstance.Destroy();
                BuyThisGamePopupInstance.Detach();
            }
            if (CameraSlidingControllerInstance != null)
            {
                CameraSlidingControllerInstance.Destroy();
                CameraSlidingControllerInstance.Detach();
            }
            if (LevelPreviewInstance != null)
            {
                LevelPreviewInstance.Destroy();
                LevelPreviewInstance.Detach();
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

            WorldListItemList.MakeTwoWay();
            LevelSelectItemList.MakeTwoWay();
            DifficultySelectItemList.MakeTwoWay();

            base.Destroy();

            CustomDestroy();
        }

        /// <summary>
        /// Sets every entity's starting position, texture region and state, and wires the events.
        /// Items with a parent get the relative value, otherwise the absolute one. ShapeManager's
        /// suppress-add flag is held on while this runs and restored to its previous value at the
        /// end.
        /// </summary>
        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
            ShapeManager.SuppressAddingOnVisibilityTrue = true;

            HandleWorldClick += OnHandleWorldClick;
            HandleDifficultyClick += OnHandleDifficultyClick;
            LevelSelectItemList.CollectionChanged += OnHandelLevelListChange;
            LevelSelectItemList.CollectionChanged += OnHandelLevelListChangeTunnel;
            HandleLevelClick += OnHandleLevelClick;
            PlayButton.ClickNoSlide += OnPlayButtonClickNoSlide;
            PlayButton.ClickNoSlide += OnPlayButtonClickNoSlideTunnel;
            BackButtonInstance.ClickNoSlide += OnBackButtonInstanceClickNoSlide;
            BackButtonInstance.ClickNoSlide += OnBackButtonInstanceClickNoSlideTunnel;
            EncyclopediaButtonInstance.ClickNoSlide += OnEncyclopediaButtonInstanceClickNoSlide;
            EncyclopediaButtonInstance.ClickNoSlide += OnEncyclopediaButtonInstanceClickNoSlideTunnel;

            // Worlds and difficulty buttons are added to their lists in display order; the index
            // arithmetic for worlds and modes relies on that order.
            WorldListItemList.Add(World1);
            if (World1.Parent == null) World1.X = -386f; else World1.RelativeX = -386f;
            if (World1.Parent == null) World1.Y = 108f; else World1.RelativeY = 108f;
            if (World1.Parent == null) World1.Z = 1f; else World1.RelativeZ = 1f;
            World1.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Selected;

            WorldListItemList.Add(World2);
            World2.WorldText = LocalizationManager.Translate("T_World_2");
            if (World2.Parent == null) World2.X = -386f; else World2.RelativeX = -386f;
            if (World2.Parent == null) World2.Y = 18f; else World2.RelativeY = 18f;
            if (World2.Parent == null) World2.Z = 1f; else World2.RelativeZ = 1f;
            World2.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;

            WorldListItemList.Add(World3);
            World3.WorldText = LocalizationManager.Translate("T_World_3");
            if (World3.Parent == null) World3.X = -386f; else World3.RelativeX = -386f;
            if (World3.Parent == null) World3.Y = -80f; else World3.RelativeY = -80f;
            if (World3.Parent == null) World3.Z = 1f; else World3.RelativeZ = 1f;
            World3.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;

            DifficultySelectItemList.Add(Story);
            if (Story.Parent == null) Story.X = 204f; else Story.RelativeX = 204f;
            if (Story.Parent == null) Story.Y = 108f; else Story.RelativeY = 108f;
            if (Story.Parent == null) Story.Z = 1f; else Story.RelativeZ = 1f;
            Story.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Selected;
            Story.CurrentDifficultyCategoryState = DifficultySelectItem.DifficultyCategory.Story;

            DifficultySelectItemList.Add(Silver);
            if (Silver.Parent == null) Silver.X = 204f; else Silver.RelativeX = 204f;
            if (Silver.Parent == null) Silver.Y = 24f; else Silver.RelativeY = 24f;
            if (Silver.Parent == null) Silver.Z = 1f; else Silver.RelativeZ = 1f;
            Silver.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
            Silver.CurrentDifficultyCategoryState = DifficultySelectItem.DifficultyCategory.Silver;

            DifficultySelectItemList.Add(Gold);
            if (Gold.Parent == null) Gold.X = 204f; else Gold.RelativeX = 204f;
            if (Gold.Parent == null) Gold.Y = -70f; else Gold.RelativeY = -70f;
            if (Gold.Parent == null) Gold.Z = 1f; else Gold.RelativeZ = 1f;
            Gold.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
            Gold.CurrentDifficultyCategoryState = DifficultySelectItem.DifficultyCategory.Gold;

            if (PlayButton.Parent == null) PlayButton.X = 322.5f; else PlayButton.RelativeX = 322.5f;
            if (PlayButton.Parent == null) PlayButton.Y = -180f; else PlayButton.RelativeY = -180f;
            PlayButton.TextState = NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.VariableState.White;
            PlayButton.DisplayText = LocalizationManager.Translate("T_Start");
            PlayButton.SmallTextVisible = true;

            RankDisplayInstance.CurrentTextPositioningState = InGameRankDisplay.TextPositioning.TextToTheSide;
            if (RankDisplayInstance.Parent == null) RankDisplayInstance.X = 196f; else RankDisplayInstance.RelativeX = 196f;
            if (RankDisplayInstance.Parent == null) RankDisplayInstance.Y = 170f; else RankDisplayInstance.RelativeY = 170f;
            if (RankDisplayInstance.Parent == null) RankDisplayInstance.Z = 1f; else RankDisplayInstance.RelativeZ = 1f;

            SmoothScrollingContainerInstance.ScaleY = 135f;
            SmoothScrollingContainerInstance.MinY = 0f;
            if (SmoothScrollingContainerInstance.Parent == null) SmoothScrollingContainerInstance.X = 0f; else SmoothScrollingContainerInstance.RelativeX = 0f;
            if (SmoothScrollingContainerInstance.Parent == null) SmoothScrollingContainerInstance.Y = 18f; else SmoothScrollingContainerInstance.RelativeY = 18f;

            if (WoodenBackgroundInstance.Parent == null) WoodenBackgroundInstance.Z = -1f; else WoodenBackgroundInstance.RelativeZ = -1f;

            // The parchment pieces are cut from the masterUI sheet by texture pixel bounds. With
            // TextureScale 2 each piece is drawn at twice its pixel size.
            MainParchmentLeft.Texture = masterUI;
            MainParchmentLeft.TextureScale = 2f;
            if (MainParchmentLeft.Parent == null) MainParchmentLeft.X = -380f; else MainParchmentLeft.RelativeX = -380f;
            if (MainParchmentLeft.Parent == null) MainParchmentLeft.Y = 18f; else MainParchmentLeft.RelativeY = 18f;
            if (MainParchmentLeft.Parent == null) MainParchmentLeft.Z = 2f; else MainParchmentLeft.RelativeZ = 2f;
            MainParchmentLeft.BottomTexturePixel = 139f;
            MainParchmentLeft.LeftTexturePixel = 2040f;
            MainParchmentLeft.TopTexturePixel = 1f;
            MainParchmentLeft.RightTexturePixel = 2047f;

            MainParchmentRight.Texture = masterUI;
            MainParchmentRight.TextureScale = 2f;
            if (MainParchmentRight.Parent == null) MainParchmentRight.X = 380f; else MainParchmentRight.RelativeX = 380f;
            if (MainParchmentRight.Parent == null) MainParchmentRight.Y = 18f; else MainParchmentRight.RelativeY = 18f;
            if (MainParchmentRight.Parent == null) MainParchmentRight.Z = 2f; else MainParchmentRight.RelativeZ = 2f;
            MainParchmentRight.BottomTexturePixel = 139f;
            MainParchmentRight.LeftTexturePixel = 2030f;
            MainParchmentRight.TopTexturePixel = 1f;
            MainParchmentRight.RightTexturePixel = 2037f;

            MainParchmentTop.Texture = masterUI;
            MainParchmentTop.TextureScale = 2f;
            if (MainParchmentTop.Parent == null) MainParchmentTop.X = 0f; else MainParchmentTop.RelativeX = 0f;
            if (MainParchmentTop.Parent == null) MainParchmentTop.Y = 152.5f; else MainParchmentTop.RelativeY = 152.5f;
            if (MainParchmentTop.Parent == null) MainParchmentTop.Z = 3f; else MainParchmentTop.RelativeZ = 3f;
            MainParchmentTop.BottomTexturePixel = 717f;
            MainParchmentTop.LeftTexturePixel = 72f;
            MainParchmentTop.TopTexturePixel = 713f;
            MainParchmentTop.RightTexturePixel = 446f;

            MainParchmentBottom.Texture = masterUI;
            MainParchmentBottom.TextureScale = 2f;
            if (MainParchmentBottom.Parent == null) MainParchmentBottom.Y = -116f; else MainParchmentBottom.RelativeY = -116f;
            if (MainParchmentBottom.Parent == null) MainParchmentBottom.Z = 3f; else MainParchmentBottom.RelativeZ = 3f;
            MainParchmentBottom.BottomTexturePixel = 724f;
            MainParchmentBottom.LeftTexturePixel = 72f;
            MainParchmentBottom.TopTexturePixel = 720f;
            MainParchmentBottom.RightTexturePixel = 446f;

            MainParchmentMiddle.Texture = masterUI;
            MainParchmentMiddle.Height = 268f;
            // A TextureScale of 0 stops the sprite from sizing itself from its texture region, so
            // the explicit Width and Height stand. CustomInitialize later adds a quarter unit to
            // the height.
            MainParchmentMiddle.TextureScale = 0f;
            MainParchmentMiddle.Width = 768f;
            if (MainParchmentMiddle.Parent == null) MainParchmentMiddle.X = 0f; else MainParchmentMiddle.RelativeX = 0f;
            if (MainParchmentMiddle.Parent == null) MainParchmentMiddle.Y = 18f; else MainParchmentMiddle.RelativeY = 18f;
            MainParchmentMiddle.BottomTexturePixel = 710f;
            MainParchmentMiddle.LeftTexturePixel = 72f;
            MainParchmentMiddle.TopTexturePixel = 708f;
            MainParchmentMiddle.RightTexturePixel = 456f;

            if (EncyclopediaButtonInstance.Parent == null) EncyclopediaButtonInstance.X = -332f; else EncyclopediaButtonInstance.RelativeX = -332f;
            if (EncyclopediaButtonInstance.Parent == null) EncyclopediaButtonInstance.Y = -180f; else EncyclopediaButtonInstance.RelativeY = -180f;
            EncyclopediaButtonInstance.CurrentState = EncyclopediaButton.VariableState.Closed;

            CurrentRankParchment.Texture = masterUI;
            CurrentRankParchment.TextureScale = 2f;
            if (CurrentRankParchment.Parent == null) CurrentRankParchment.X = 272f; else CurrentRankParchment.RelativeX = 272f;
            if (CurrentRankParchment.Parent == null) CurrentRankParchment.Y = 198f; else CurrentRankParchment.RelativeY = 198f;
            CurrentRankParchment.BottomTexturePixel = 1994f;
            CurrentRankParchment.LeftTexturePixel = 1247f;
            CurrentRankParchment.TopTexturePixel = 1959f;
            CurrentRankParchment.RightTexturePixel = 1363f;

            // Only an unparented popup is pinned to the camera. Its absolute position becomes its
            // relative offset, pushed 40 units further along -Z, so it moves with the camera. The
            // tutorial arrows below are pinned the same way.
            if (EnemyEncyclopediaPopupInstance.Parent == null)
            {
                EnemyEncyclopediaPopupInstance.CopyAbsoluteToRelative();
                EnemyEncyclopediaPopupInstance.RelativeZ += -40f;
                EnemyEncyclopediaPopupInstance.AttachTo(Camera.Main, false);
            }
            EnemyEncyclopediaPopupInstance.Visible = false;

            BuyThisGamePopupInstance.Visible = false;

            if (LevelPreviewInstance.Parent == null) LevelPreviewInstance.X = -230f; else LevelPreviewInstance.RelativeX = -230f;
            if (LevelPreviewInstance.Parent == null) LevelPreviewInstance.Y = -140f; else LevelPreviewInstance.RelativeY = -140f;
            if (LevelPreviewInstance.Parent == null) LevelPreviewInstance.Z = -30f; else LevelPreviewInstance.RelativeZ = -30f;

            DialogBoxInstance.Visible = false;

            if (mTutorialArrowInstance.Parent == null)
            {
                mTutorialArrowInstance.CopyAbsoluteToRelative();
                mTutorialArrowInstance.RelativeZ += -40f;
                mTutorialArrowInstance.AttachTo(Camera.Main, false);
            }
            TutorialArrowInstance.Visible = false;

            if (mTutorialArrowInstance2.Parent == null)
            {
                mTutorialArrowInstance2.CopyAbsoluteToRelative();
                mTutorialArrowInstance2.RelativeZ += -40f;
                mTutorialArrowInstance2.AttachTo(Camera.Main, false);
            }
            TutorialArrowInstance2.Visible = false;

            if (mTutorialArrowInstance3.Parent == null)
            {
                mTutorialArrowInstance3.CopyAbsoluteToRelative();
                mTutorialArrowInstance3.RelativeZ += -40f;
                mTutorialArrowInstance3.AttachTo(Camera.Main, false);
            }
            TutorialArrowInstance3.Visible = false;

            ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Runs from AddToManagers before CustomInitialize. It resets the camera and re-applies the
        /// default variable values without recursing into child entities.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            CameraSetup.ResetCamera(SpriteManager.Camera);
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Removes layers and sprites from the managers and removes every entity except the three
        /// lists' items, which are destroyed.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            if (LevelScrollingLayer != null)
            {
                SpriteManager.RemoveLayer(LevelScrollingLayer);
            }
            if (AboveScrollingList != null)
            {
                SpriteManager.RemoveLayer(AboveScrollingList);
            }
            if (EncyclopediaLayer != null)
            {
                SpriteManager.RemoveLayer(EncyclopediaLayer);
            }
            if (BackButtonLayer != null)
            {
                SpriteManager.RemoveLayer(BackButtonLayer);
            }
            if (TopLayer != null)
            {
                SpriteManager.RemoveLayer(TopLayer);
            }

            for (int i = WorldListItemList.Count - 1; i > -1; i--)
            {
                WorldListItemList[i].Destroy();
            }
            for (int i = LevelSelectItemList.Count - 1; i > -1; i--)
            {
                LevelSelectItemList[i].Destroy();
            }
            for (int i = DifficultySelectItemList.Count - 1; i > -1; i--)
            {
                DifficultySelectItemList[i].Destroy();
            }

            BackButtonInstance.RemoveFromManagers();
            PlayButton.RemoveFromManagers();
            RankDisplayInstance.RemoveFromManagers();
            KnownUnitsScrollEntityInstance.RemoveFromManagers();
            SmoothScrollingContainerInstance.RemoveFromManagers();
            WoodenBackgroundInstance.RemoveFromManagers();
            if (MainParchmentLeft != null)
            {
                SpriteManager.RemoveSpriteOneWay(MainParchmentLeft);
            }
            if (MainParchmentRight != null)
            {
                SpriteManager.RemoveSpriteOneWay(MainParchmentRight);
            }
            if (MainParchmentTop != null)
            {
                SpriteManager.RemoveSpriteOneWay(MainParchmentTop);
            }
            if (MainParchmentBottom != null)
            {
                SpriteManager.RemoveSpriteOneWay(MainParchmentBottom);
            }
            if (MainParchmentMiddle != null)
            {
                SpriteManager.RemoveSpriteOneWay(MainParchmentMiddle);
            }
            EncyclopediaButtonInstance.RemoveFromManagers();
            if (CurrentRankParchment != null)
            {
                SpriteManager.RemoveSpriteOneWay(CurrentRankParchment);
            }
            EnemyEncyclopediaPopupInstance.RemoveFromManagers();
            BuyThisGamePopupInstance.RemoveFromManagers();
            CameraSlidingControllerInstance.RemoveFromManagers();
            LevelPreviewInstance.RemoveFromManagers();
            DialogBoxInstance.RemoveFromManagers();
            TutorialArrowInstance.RemoveFromManagers();
            TutorialArrowInstance2.RemoveFromManagers();
            TutorialArrowInstance3.RemoveFromManagers();
        }

        /// <summary>
        /// Re-applies the values PostInitialize set and resets the three popups and the dialog box
        /// and arrows to hidden. Passing true first resets every child entity the same way.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                World1.AssignCustomVariables(true);
                World2.AssignCustomVariables(true);
                World3.AssignCustomVariables(true);
                Story.AssignCustomVariables(true);
                Silver.AssignCustomVariables(true);
                Gold.AssignCustomVariables(true);
                BackButtonInstance.AssignCustomVariables(true);
                PlayButton.AssignCustomVariables(true);
                RankDisplayInstance.AssignCustomVariables(true);
                KnownUnitsScrollEntityInstance.AssignCustomVariables(true);
                SmoothScrollingContainerInstance.AssignCustomVariables(true);
                WoodenBackgroundInstance.AssignCustomVariables(true);
                EncyclopediaButtonInstance.AssignCustomVariables(true);
                EnemyEncyclopediaPopupInstance.AssignCustomVariables(true);
                BuyThisGamePopupInstance.AssignCustomVariables(true);
                CameraSlidingControllerInstance.AssignCustomVariables(true);
                LevelPreviewInstance.AssignCustomVariables(true);
                DialogBoxInstance.AssignCustomVariables(true);
                TutorialArrowInstance.AssignCustomVariables(true);
                TutorialArrowInstance2.AssignCustomVariables(true);
                TutorialArrowInstance3.AssignCustomVariables(true);
            }

            if (World1.Parent == null) World1.X = -386f; else World1.RelativeX = -386f;
            if (World1.Parent == null) World1.Y = 108f; else World1.RelativeY = 108f;
            if (World1.Parent == null) World1.Z = 1f; else World1.RelativeZ = 1f;
            World1.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Selected;

            World2.WorldText = LocalizationManager.Translate("T_World_2");
            if (World2.Parent == null) World2.X = -386f; else World2.RelativeX = -386f;
            if (World2.Parent == null) World2.Y = 18f; else World2.RelativeY = 18f;
            if (World2.Parent == null) World2.Z = 1f; else World2.RelativeZ = 1f;
            World2.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;

            World3.WorldText = LocalizationManager.Translate("T_World_3");
            if (World3.Parent == null) World3.X = -386f; else World3.RelativeX = -386f;
            if (World3.Parent == null) World3.Y = -80f; else World3.RelativeY = -80f;
            if (World3.Parent == null) World3.Z = 1f; else World3.RelativeZ = 1f;
            World3.CurrentSelectedCategoryState = WorldListItem.SelectedCategory.Unselected;

            if (Story.Parent == null) Story.X = 204f; else Story.RelativeX = 204f;
            if (Story.Parent == null) Story.Y = 108f; else Story.RelativeY = 108f;
            if (Story.Parent == null) Story.Z = 1f; else Story.RelativeZ = 1f;
            Story.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Selected;
            Story.CurrentDifficultyCategoryState = DifficultySelectItem.DifficultyCategory.Story;

            if (Silver.Parent == null) Silver.X = 204f; else Silver.RelativeX = 204f;
            if (Silver.Parent == null) Silver.Y = 24f; else Silver.RelativeY = 24f;
            if (Silver.Parent == null) Silver.Z = 1f; else Silver.RelativeZ = 1f;
            Silver.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
            Silver.CurrentDifficultyCategoryState = DifficultySelectItem.DifficultyCategory.Silver;

            if (Gold.Parent == null) Gold.X = 204f; else Gold.RelativeX = 204f;
            if (Gold.Parent == null) Gold.Y = -70f; else Gold.RelativeY = -70f;
            if (Gold.Parent == null) Gold.Z = 1f; else Gold.RelativeZ = 1f;
            Gold.CurrentSelectedCategoryState = DifficultySelectItem.SelectedCategory.Unselected;
            Gold.CurrentDifficultyCategoryState = DifficultySelectItem.DifficultyCategory.Gold;

            if (PlayButton.Parent == null) PlayButton.X = 322.5f; else PlayButton.RelativeX = 322.5f;
            if (PlayButton.Parent == null) PlayButton.Y = -180f; else PlayButton.RelativeY = -180f;
            PlayButton.TextState = NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.VariableState.White;
            PlayButton.DisplayText = LocalizationManager.Translate("T_Start");
            PlayButton.SmallTextVisible = true;

            RankDisplayInstance.CurrentTextPositioningState = InGameRankDisplay.TextPositioning.TextToTheSide;
            if (RankDisplayInstance.Parent == null) RankDisplayInstance.X = 196f; else RankDisplayInstance.RelativeX = 196f;
            if (RankDisplayInstance.Parent == null) RankDisplayInstance.Y = 170f; else RankDisplayInstance.RelativeY = 170f;
            if (RankDisplayInstance.Parent == null) RankDisplayInstance.Z = 1f; else RankDisplayInstance.RelativeZ = 1f;

            // Puts the container in its vertical scrolling state before its bounds are set.
            SmoothScrollingContainerInstance.CurrentState = SmoothScrollingContainer.VariableState.Vertical2D;
            SmoothScrollingContainerInstance.ScaleY = 135f;
            SmoothScrollingContainerInstance.MinY = 0f;
            if (SmoothScrollingContainerInstance.Parent == null) SmoothScrollingContainerInstance.X = 0f; else SmoothScrollingContainerInstance.RelativeX = 0f;
            if (SmoothScrollingContainerInstance.Parent == null) SmoothScrollingContainerInstance.Y = 18f; else SmoothScrollingContainerInstance.RelativeY = 18f;
            // Overrides the 18 just assigned with the value captured in Initialize, which is
            // normally 18 as well.
            if (SmoothScrollingContainerInstance.Parent == null) SmoothScrollingContainerInstance.Y = SmoothScrollingContainerInstanceYReset; else SmoothScrollingContainerInstance.RelativeY = SmoothScrollingContainerInstanceYReset;

            if (WoodenBackgroundInstance.Parent == null) WoodenBackgroundInstance.Z = -1f; else WoodenBackgroundInstance.RelativeZ = -1f;

            MainParchmentLeft.Texture = masterUI;
            MainParchmentLeft.TextureScale = 2f;
            if (MainParchmentLeft.Parent == null) MainParchmentLeft.X = -380f; else MainParchmentLeft.RelativeX = -380f;
            if (MainParchmentLeft.Parent == null) MainParchmentLeft.Y = 18f; else MainParchmentLeft.RelativeY = 18f;
            if (MainParchmentLeft.Parent == null) MainParchmentLeft.Z = 2f; else MainParchmentLeft.RelativeZ = 2f;
            MainParchmentLeft.BottomTexturePixel = 139f;
            MainParchmentLeft.LeftTexturePixel = 2040f;
            MainParchmentLeft.TopTexturePixel = 1f;
            MainParchmentLeft.RightTexturePixel = 2047f;

            MainParchmentRight.Texture = masterUI;
            MainParchmentRight.TextureScale = 2f;
            if (MainParchmentRight.Parent == null) MainParchmentRight.X = 380f; else MainParchmentRight.RelativeX = 380f;
            if (MainParchmentRight.Parent == null) MainParchmentRight.Y = 18f; else MainParchmentRight.RelativeY = 18f;
            if (MainParchmentRight.Parent == null) MainParchmentRight.Z = 2f; else MainParchmentRight.RelativeZ = 2f;
            MainParchmentRight.BottomTexturePixel = 139f;
            MainParchmentRight.LeftTexturePixel = 2030f;
            MainParchmentRight.TopTexturePixel = 1f;
            MainParchmentRight.RightTexturePixel = 2037f;

            MainParchmentTop.Texture = masterUI;
            MainParchmentTop.TextureScale = 2f;
            if (MainParchmentTop.Parent == null) MainParchmentTop.X = 0f; else MainParchmentTop.RelativeX = 0f;
            if (MainParchmentTop.Parent == null) MainParchmentTop.Y = 152.5f; else MainParchmentTop.RelativeY = 152.5f;
            if (MainParchmentTop.Parent == null) MainParchmentTop.Z = 3f; else MainParchmentTop.RelativeZ = 3f;
            MainParchmentTop.BottomTexturePixel = 717f;
            MainParchmentTop.LeftTexturePixel = 72f;
            MainParchmentTop.TopTexturePixel = 713f;
            MainParchmentTop.RightTexturePixel = 446f;

            MainParchmentBottom.Texture = masterUI;
            MainParchmentBottom.TextureScale = 2f;
            if (MainParchmentBottom.Parent == null) MainParchmentBottom.Y = -116f; else MainParchmentBottom.RelativeY = -116f;
            if (MainParchmentBottom.Parent == null) MainParchmentBottom.Z = 3f; else MainParchmentBottom.RelativeZ = 3f;
            MainParchmentBottom.BottomTexturePixel = 724f;
            MainParchmentBottom.LeftTexturePixel = 72f;
            MainParchmentBottom.TopTexturePixel = 720f;
            MainParchmentBottom.RightTexturePixel = 446f;

            MainParchmentMiddle.Texture = masterUI;
            MainParchmentMiddle.Height = 268f;
            MainParchmentMiddle.TextureScale = 0f;
            MainParchmentMiddle.Width = 768f;
            if (MainParchmentMiddle.Parent == null) MainParchmentMiddle.X = 0f; else MainParchmentMiddle.RelativeX = 0f;
            if (MainParchmentMiddle.Parent == null) MainParchmentMiddle.Y = 18f; else MainParchmentMiddle.RelativeY = 18f;
            MainParchmentMiddle.BottomTexturePixel = 710f;
            MainParchmentMiddle.LeftTexturePixel = 72f;
            MainParchmentMiddle.TopTexturePixel = 708f;
            MainParchmentMiddle.RightTexturePixel = 456f;

            if (EncyclopediaButtonInstance.Parent == null) EncyclopediaButtonInstance.X = -332f; else EncyclopediaButtonInstance.RelativeX = -332f;
            if (EncyclopediaButtonInstance.Parent == null) EncyclopediaButtonInstance.Y = -180f; else EncyclopediaButtonInstance.RelativeY = -180f;
            EncyclopediaButtonInstance.CurrentState = EncyclopediaButton.VariableState.Closed;

            CurrentRankParchment.Texture = masterUI;
            CurrentRankParchment.TextureScale = 2f;
            if (CurrentRankParchment.Parent == null) CurrentRankParchment.X = 272f; else CurrentRankParchment.RelativeX = 272f;
            if (CurrentRankParchment.Parent == null) CurrentRankParchment.Y = 198f; else CurrentRankParchment.RelativeY = 198f;
            CurrentRankParchment.BottomTexturePixel = 1994f;
            CurrentRankParchment.LeftTexturePixel = 1247f;
            CurrentRankParchment.TopTexturePixel = 1959f;
            CurrentRankParchment.RightTexturePixel = 1363f;

            EnemyEncyclopediaPopupInstance.Visible = false;
            BuyThisGamePopupInstance.Visible = false;

            if (LevelPreviewInstance.Parent == null) LevelPreviewInstance.X = -230f; else LevelPreviewInstance.RelativeX = -230f;
            if (LevelPreviewInstance.Parent == null) LevelPreviewInstance.Y = -140f; else LevelPreviewInstance.RelativeY = -140f;
            if (LevelPreviewInstance.Parent == null) LevelPreviewInstance.Z = -30f; else LevelPreviewInstance.RelativeZ = -30f;

            mDialogBoxInstance.Visible = false;
            mTutorialArrowInstance.Visible = false;
            mTutorialArrowInstance2.Visible = false;
            mTutorialArrowInstance3.Visible = false;
        }

        /// <summary>
        /// Switches every child entity and sprite to manual updating, so the managers no longer
        /// update them automatically each frame.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            for (int i = 0; i < WorldListItemList.Count; i++)
            {
                WorldListItemList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < LevelSelectItemList.Count; i++)
            {
                LevelSelectItemList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < DifficultySelectItemList.Count; i++)
            {
                DifficultySelectItemList[i].ConvertToManuallyUpdated();
            }
            BackButtonInstance.ConvertToManuallyUpdated();
            PlayButton.ConvertToManuallyUpdated();
            RankDisplayInstance.ConvertToManuallyUpdated();
            KnownUnitsScrollEntityInstance.ConvertToManuallyUpdated();
            SmoothScrollingContainerInstance.ConvertToManuallyUpdated();
            WoodenBackgroundInstance.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(MainParchmentLeft);
            SpriteManager.ConvertToManuallyUpdated(MainParchmentRight);
            SpriteManager.ConvertToManuallyUpdated(MainParchmentTop);
            SpriteManager.ConvertToManuallyUpdated(MainParchmentBottom);
            SpriteManager.ConvertToManuallyUpdated(MainParchmentMiddle);
            EncyclopediaButtonInstance.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(CurrentRankParchment);
            EnemyEncyclopediaPopupInstance.ConvertToManuallyUpdated();
            BuyThisGamePopupInstance.ConvertToManuallyUpdated();
            CameraSlidingControllerInstance.ConvertToManuallyUpdated();
            LevelPreviewInstance.ConvertToManuallyUpdated();
            DialogBoxInstance.ConvertToManuallyUpdated();
            TutorialArrowInstance.ConvertToManuallyUpdated();
            TutorialArrowInstance2.ConvertToManuallyUpdated();
            TutorialArrowInstance3.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// Must receive a non-empty content manager name. It takes the shared textures from
        /// GlobalContent and loads the static content of every entity type this screen creates.
        /// Menu2 is not loaded here; it loads on its first access.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }

            creatures_full = GlobalContent.creatures_full;
            masterUI = GlobalContent.masterUI;
            BackButton.LoadStaticContent(contentManagerName);
            StartButton.LoadStaticContent(contentManagerName);
            InGameRankDisplay.LoadStaticContent(contentManagerName);
            KnownUnitsScrollEntity.LoadStaticContent(contentManagerName);
            SmoothScrollingContainer.LoadStaticContent(contentManagerName);
            WoodenBackground.LoadStaticContent(contentManagerName);
            EncyclopediaButton.LoadStaticContent(contentManagerName);
            EnemyEncyclopediaPopup.LoadStaticContent(contentManagerName);
            BuyThisGamePopup.LoadStaticContent(contentManagerName);
            CameraSlidingController.LoadStaticContent(contentManagerName);
            LevelPreview.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.DialogBox.LoadStaticContent(contentManagerName);
            TutorialArrow.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Returns a static asset by its member name, or null for unknown names. Asking for "Menu2"
        /// loads the song if it is not already cached. GetFile and GetMember return the same
        /// results.
        /// </summary>
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "Menu2":
                    return Menu2;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "Menu2":
                    return Menu2;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "Menu2":
                    return Menu2;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// The tunnel methods pass an event from a button or from the level list on to the screen's
        /// matching public event, and do nothing when that event has no subscribers.
        /// </summary>
        void OnHandelLevelListChangeTunnel(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.HandelLevelListChange != null)
            {
                HandelLevelListChange(sender, e);
            }
        }

        void OnPlayButtonClickNoSlideTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.PlayButtonClickNoSlide != null)
            {
                PlayButtonClickNoSlide(callingWindow);
            }
        }

        void OnBackButtonInstanceClickNoSlideTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.BackButtonInstanceClickNoSlide != null)
            {
                BackButtonInstanceClickNoSlide(callingWindow);
            }
        }

        void OnEncyclopediaButtonInstanceClickNoSlideTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.EncyclopediaButtonInstanceClickNoSlide != null)
            {
                EncyclopediaButtonInstanceClickNoSlide(callingWindow);
            }
        }

        #endregion
    }
}
