using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.RoomFilling;
using NewBaron.ScreenScripting;
using NewBaron.Screens.ScreenInterfaces;
using NewBaron.Timing;

namespace NewBaron.Screens
{
    /// <summary>
    /// Before a battle the player fills the rooms of his buildings (Barracks, Armory and
    /// MilitarySchool) with the units and abilities he has unlocked: he picks a building by
    /// touching its frame, picks the unit or ability tab, drags an icon from the list into the
    /// building's rooms and drags it out of them again; touching an icon shows its encyclopedia
    /// entry. The choices are kept in the profile's InGameData, where the battle reads them. The
    /// level's room-filling script runs its tutorials here, and Start moves on to the GameScreen.
    /// </summary>
    public partial class RoomFillingScreen : IDialogBoxContainer, ITutorialArrowContainer, ITimedLogicScreen
    {
        #region Fields

        // The list panel in world units, and the grid of its icons.
        const float ListCenterX = -120;
        const float ListCenterY = -2;
        const float ListHalfWidth = 260;
        const float ListHalfHeight = 102;
        const int ListColumns = 8;
        const float ListFirstX = -337;
        const float ListFirstY = 70;
        const float ListCellSize = 62;

        // Half the size of a building frame's background.
        const float FrameHalfWidth = 120;
        const float FrameHalfHeight = 60;

        // The top left of the encyclopedia entry's description panel.
        const float DescriptionLeft = -50;
        const float DescriptionTop = -150;

        RoomFillingScriptEngine mScript;

        string mCurrentBuilding = BuildingInfo.BuildingOrder[0];

        /// <summary>
        /// The unit or ability shown in the encyclopedia entry; its rooms are marked.
        /// </summary>
        string mSelectedKey;

        /// <summary>
        /// The unit or ability pushed on in the list or in a room of the current building, until
        /// the cursor is released.
        /// </summary>
        string mDraggedKey;

        /// <summary>
        /// The frame the dragged icon was taken from; null when it came from the list.
        /// </summary>
        BuildMenuSelectionFrame mDragSourceFrame;

        bool mIsLeaving;

        bool mIsLogicTimeStopped;

        List<EnemyInfo> mUnitsForBattle = new List<EnemyInfo>();

        #endregion

        #region Properties

        /// <summary>
        /// A script's tutorial, kept while the skip popup asks whether to watch it again.
        /// </summary>
        public Action TutorialMethod { get; set; }

        /// <summary>
        /// Run, once, instead of starting when the player presses Start with no ability in his
        /// buildings.
        /// </summary>
        public Action RequiredAbilitiesAction { get; set; }

        /// <summary>
        /// True in the frame the current building changed.
        /// </summary>
        public bool ChangedRoomsThisFrame { get; private set; }

        public List<string> DismissedDialogIds { get; private set; }

        public double StoppedLogicTime { get; set; }

        public bool IsLogicTimeStopped
        {
            get { return mIsLogicTimeStopped || this.IsPaused; }
            set { mIsLogicTimeStopped = value; }
        }

        public DelayContainer DelayContainer { get; private set; }

        double ITimedLogicScreen.CurrentTime
        {
            get { return SecondsSince(0); }
        }

        /// <summary>
        /// The popups, a dialog waiting for a click, and the slide out all keep the player's
        /// touches from the rest of the screen.
        /// </summary>
        bool IsPlayerInputAllowed
        {
            get
            {
                return !mIsLeaving && !SkipTutorialPopUp.Visible && !EnemyEncyclopediaPopupInstance.Visible &&
                    !(DialogBoxInstance.Visible && !DialogBoxInstance.IsPersistent);
            }
        }

        InGameData InGameData
        {
            get { return GlobalData.ProfileManager.PlayerSave.InGameData; }
        }

        #endregion

        #region Initialize

        private void CustomInitialize()
        {
            GlobalData.NavigationInfo.PreviousScreenType = this.GetType();

            // A battle left without finishing keeps the choices it set aside in the backup.
            InGameData.RestoreUnitsAndAbilitiesFromBackup();

            Tutorial.ClearEnabledTutorials();
            DelayContainer = new DelayContainer(this);
            DismissedDialogIds = new List<string>();
            DialogBoxInstance.Dismiss += IDialogBoxExtensionMethods.OnDialogDismissed;

            InitializeUi();
            ScriptInitialize();

            CameraSlidingControllerInstance.LayersToModifyVisibilityOn.Add(ScrollingListLayer);
            CameraSlidingControllerInstance.LayersToModifyVisibilityOn.Add(DescriptionLayer);
            CameraSlidingControllerInstance.InterpolateIn();

            EnemyInfoDisplayInstance.AndroidRoomFillingAdjustments();
            ColorStrengthPopupInstance.PerformAndroidAdjustments();
        }

        private void InitializeUi()
        {
            for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
            {
                BuildMenuSelectionFrameList[i].ShowBuilding(BuildingInfo.BuildingOrder[i], null);
            }
            UpdateAvailableUiToPlayerSave();
            SetCurrentBuilding(mCurrentBuilding);

            string firstKey = null;
            if (ListIconFrameList.Count != 0)
            {
                firstKey = GetKey(ListIconFrameList[0]);
            }
            SelectItem(firstKey);
        }

        /// <summary>
        /// Runs the level's room-filling script for the mode, a class of Data/RoomFilling named in
        /// LevelInfo.RoomFillingScript; "NONE" or nothing means no script.
        /// </summary>
        private void ScriptInitialize()
        {
            LevelInfo level = GlobalData.LevelDataManager.CurrentLevel;
            int mode = GlobalData.LevelDataManager.CurrentLevelMode;

            string scriptName = null;
            if (level.RoomFillingScript.Count > mode)
            {
                scriptName = level.RoomFillingScript[mode];
            }

            if (!string.IsNullOrEmpty(scriptName) && scriptName != "NONE")
            {
                mScript = (RoomFillingScriptEngine)Activator.CreateInstance(
                    Type.GetType("NewBaron.Data.RoomFilling." + scriptName));
                mScript.Initialize();
            }
        }

        #endregion

        #region Activity

        private void CustomActivity(bool firstTimeCalled)
        {
            this.LogicTimeActivity();

            DragActivity();

            FrameTouchActivity();

            ColorStrengthPopupActivity();

            UpdateColorPreview();

            if (mScript != null)
            {
                mScript.Activity();
            }

            ChangedRoomsThisFrame = false;
        }

        /// <summary>
        /// An icon pushed in the list and released over the rooms of the current building goes
        /// into them; one pushed in a room and released off its frame leaves the building. The
        /// dragged icon follows the cursor once it is off where it was pushed.
        /// </summary>
        private void DragActivity()
        {
            Cursor cursor = GuiManager.Cursor;

            if (cursor.PrimaryPush)
            {
                mDraggedKey = null;
                mDragSourceFrame = null;
                IconFrame pushedIcon = cursor.WindowOver as IconFrame;
                if (pushedIcon != null && IsPlayerInputAllowed)
                {
                    if (ListIconFrameList.Contains(pushedIcon))
                    {
                        mDraggedKey = GetKey(pushedIcon);
                    }
                    else
                    {
                        BuildMenuSelectionFrame currentFrame = GetFrameFor(mCurrentBuilding);
                        if (currentFrame.IconFrameList.Contains(pushedIcon) && GetKey(pushedIcon) != null)
                        {
                            mDraggedKey = GetKey(pushedIcon);
                            mDragSourceFrame = currentFrame;
                        }
                    }
                }
            }
            else if (mDraggedKey != null && cursor.PrimaryDown)
            {
                if (!DraggedIconFrame.Visible)
                {
                    bool isOffSource;
                    if (mDragSourceFrame == null)
                    {
                        isOffSource = !SmoothScrollingContainerInstance.HasCursorOver(cursor);
                    }
                    else
                    {
                        isOffSource = !IsCursorOverRooms(mDragSourceFrame, cursor);
                    }

                    if (isOffSource)
                    {
                        ShowIcon(DraggedIconFrame, mDraggedKey);
                        DraggedIconFrame.Visible = true;
                        if (mDragSourceFrame == null)
                        {
                            SmoothScrollingContainerInstance.StopScrollingUntilNextPush();
                        }
                    }
                }

                if (DraggedIconFrame.Visible)
                {
                    DraggedIconFrame.X = cursor.WorldXAt(0, TopLayer);
                    DraggedIconFrame.Y = cursor.WorldYAt(0, TopLayer);
                }
            }
            else if (mDraggedKey != null)
            {
                if (DraggedIconFrame.Visible)
                {
                    if (mDragSourceFrame == null)
                    {
                        BuildMenuSelectionFrame currentFrame = GetFrameFor(mCurrentBuilding);
                        if (IsCursorOverRooms(currentFrame, cursor))
                        {
                            AddToCurrentBuilding(mDraggedKey);
                        }
                    }
                    else if (!IsCursorOverRooms(mDragSourceFrame, cursor))
                    {
                        InGameData.RemoveIconFromBuilding(mDraggedKey, mDragSourceFrame.BuildingInfo.Name);
                        RefreshRooms();
                        SelectItem(mDraggedKey);
                    }
                }

                DraggedIconFrame.Visible = false;
                mDraggedKey = null;
                mDragSourceFrame = null;
            }
        }

        /// <summary>
        /// Touching the frame of another building, anywhere on it, makes that building the
        /// current one.
        /// </summary>
        private void FrameTouchActivity()
        {
            Cursor cursor = GuiManager.Cursor;

            if (cursor.PrimaryClickNoSlide && IsPlayerInputAllowed)
            {
                float cursorX = cursor.WorldXAt(0);
                float cursorY = cursor.WorldYAt(0);
                for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
                {
                    BuildMenuSelectionFrame frame = BuildMenuSelectionFrameList[i];
                    if (frame.AbsoluteVisible && frame.BuildingInfo.Name != mCurrentBuilding &&
                        Math.Abs(cursorX - frame.X) <= FrameHalfWidth && Math.Abs(cursorY - frame.Y) <= FrameHalfHeight)
                    {
                        SetCurrentBuilding(frame.BuildingInfo.Name);
                    }
                }
            }
        }

        /// <summary>
        /// While the player holds a bar of the colour preview, the popup shows what that colour
        /// is strong and weak against; it fades itself out when he lets go.
        /// </summary>
        private void ColorStrengthPopupActivity()
        {
            Cursor cursor = GuiManager.Cursor;

            if (cursor.PrimaryDown && mDraggedKey == null && IsPlayerInputAllowed)
            {
                ColorPreviewBar.ColorCategory color = ColorPreviewerInstance.GetColorOver(cursor);
                if (color != ColorPreviewBar.ColorCategory.Unknown)
                {
                    ColorStrengthPopup.VariableState state = GetColorStrengthPopupState(color);
                    if (ColorStrengthPopupInstance.CurrentState != state)
                    {
                        ColorStrengthPopupInstance.CurrentState = state;
                    }
                    ColorStrengthPopupInstance.FadeIn();
                }
            }
        }

        /// <summary>
        /// The preview shows the colours of the units that go into the battle.
        /// </summary>
        private void UpdateColorPreview()
        {
            mUnitsForBattle.Clear();
            for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
            {
                BuildMenuSelectionFrame frame = BuildMenuSelectionFrameList[i];
                if (IsUsedInBattle(frame))
                {
                    string lastKey = null;
                    foreach (string key in InGameData.SelectedUnitsAndAbilities[frame.BuildingInfo.Name])
                    {
                        // A unit taking several rooms fills them in a row and counts once.
                        if (!string.IsNullOrEmpty(key) && key != lastKey && GlobalContent.EnemyInfo.ContainsKey(key))
                        {
                            mUnitsForBattle.Add(GlobalContent.EnemyInfo[key]);
                        }
                        lastKey = key;
                    }
                }
            }
            ColorPreviewerInstance.ShowColorsOf(mUnitsForBattle);
        }

        #endregion

        #region Destroy

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes the building of that name the one whose rooms the list fills, and shows its
        /// units or abilities.
        /// </summary>
        public void SetCurrentBuilding(string buildingName)
        {
            if (buildingName != mCurrentBuilding)
            {
                mCurrentBuilding = buildingName;
                ChangedRoomsThisFrame = true;
            }

            for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
            {
                BuildMenuSelectionFrame frame = BuildMenuSelectionFrameList[i];
                if (frame.BuildingInfo.Name == mCurrentBuilding)
                {
                    frame.CurrentState = BuildMenuSelectionFrame.VariableState.RA_Selected;
                }
                else
                {
                    frame.CurrentState = BuildMenuSelectionFrame.VariableState.RA_Deselected;
                }
            }

            RefreshScrollingList();
        }

        /// <summary>
        /// Takes away the frames of the buildings the profile has not unlocked (the Armory
        /// without UnlockedHatchery, the MilitarySchool without UnlockedDen), as the scripts'
        /// DisableRoomFillFrameInstance does, and shows the rooms as the profile holds them.
        /// </summary>
        public void UpdateAvailableUiToPlayerSave()
        {
            PlayerSave playerSave = GlobalData.ProfileManager.PlayerSave;

            if (!playerSave.HasStateEverBeenEnabled(PlayerSave.UnlockedHatchery))
            {
                DisableFrame(BuildMenuSelectionFrameList[1]);
            }
            if (!playerSave.HasStateEverBeenEnabled(PlayerSave.UnlockedDen))
            {
                DisableFrame(BuildMenuSelectionFrameList[2]);
            }

            RefreshRooms();
        }

        /// <summary>
        /// Fills the list again with the current building's unlocked units or abilities, as the
        /// tab says, scrolled to its top.
        /// </summary>
        public void RefreshScrollingList()
        {
            while (ListIconFrameList.Count != 0)
            {
                ListIconFrameList.Last.Destroy();
            }

            SmoothScrollingContainerInstance.Y = 0;
            SmoothScrollingContainerInstance.YVelocity = 0;

            List<string> keys = GetListKeys();
            for (int i = 0; i < keys.Count; i++)
            {
                IconFrame icon = new IconFrame(ContentManagerName, false);
                icon.AddToManagers(ScrollingListLayer);
                ShowIcon(icon, keys[i]);
                icon.X = ListFirstX + (i % ListColumns) * ListCellSize;
                icon.Y = ListFirstY - (i / ListColumns) * ListCellSize;
                icon.Z = 1;
                icon.AttachTo(SmoothScrollingContainerInstance, true);
                icon.ClickNoSlide += OnListIconClickNoSlide;
                ListIconFrameList.Add(icon);
            }

            // The list may be dragged up until its last row is in the panel.
            int rows = (keys.Count + ListColumns - 1) / ListColumns;
            float bottom = ListFirstY - (rows - 1) * ListCellSize - ListCellSize / 2;
            SmoothScrollingContainerInstance.MaxY = Math.Max(0, ListCenterY - ListHalfHeight - bottom);

            UpdateListIconStates();
        }

        public double SecondsSince(double time)
        {
            return TimeManager.SecondsSince(time) - mTimeScreenWasCreated - StoppedLogicTime;
        }

        #endregion

        #region Event Methods

        private void OnListIconClickNoSlide(IWindow callingWindow)
        {
            if (IsPlayerInputAllowed)
            {
                SelectItem(GetKey((IconFrame)callingWindow));
            }
        }

        /// <summary>
        /// A room of another building makes it the current one; a room holding a unit or ability
        /// shows it in the encyclopedia entry.
        /// </summary>
        private void OnRoomClick(int frameIndex, IconFrame room)
        {
            if (IsPlayerInputAllowed)
            {
                BuildMenuSelectionFrame frame = BuildMenuSelectionFrameList[frameIndex];
                if (frame.BuildingInfo.Name != mCurrentBuilding)
                {
                    SetCurrentBuilding(frame.BuildingInfo.Name);
                }

                string key = GetKey(room);
                if (key != null)
                {
                    SelectItem(key);
                }
            }
        }

        private void OnTabClickNoSlide(IWindow callingWindow)
        {
            if (IsPlayerInputAllowed)
            {
                Tab tab = Tab.Unit;
                if (callingWindow == AbilityTab)
                {
                    tab = Tab.Ability;
                }

                if (tab != CurrentTabState)
                {
                    CurrentTabState = tab;
                    RefreshScrollingList();
                }
            }
        }

        /// <summary>
        /// Opens the encyclopedia on the index of the tab's kind.
        /// </summary>
        private void OnEnemyInfoDisplayInstanceButtonClick(IWindow callingWindow)
        {
            if (IsPlayerInputAllowed)
            {
                if (CurrentTabState == Tab.Ability)
                {
                    EnemyEncyclopediaPopupInstance.CreepOrAbility = IconFrame.CreepOrAbility.Ability;
                }
                else
                {
                    EnemyEncyclopediaPopupInstance.CreepOrAbility = IconFrame.CreepOrAbility.Creep;
                }
                EnemyEncyclopediaPopupInstance.SlideOn();
                EnemyEncyclopediaPopupInstance.EnemyInfo = null;
            }
        }

        /// <summary>
        /// A level that requires abilities first reminds the player to take one; otherwise the
        /// camera slides out to the right and the battle starts in the current cutscene mode.
        /// </summary>
        private void OnStartButtonInstanceClickNoSlide(IWindow callingWindow)
        {
            if (IsPlayerInputAllowed)
            {
                if (RequiredAbilitiesAction != null && !Tutorial.GetHasAnyAbilitiesInBuildings())
                {
                    Action requiredAbilitiesAction = RequiredAbilitiesAction;
                    RequiredAbilitiesAction = null;
                    requiredAbilitiesAction();
                }
                else
                {
                    EmptyTakenAwayBuildingsForBattle();

                    mIsLeaving = true;
                    float time = CameraSlidingControllerInstance.InterpolateOut(CameraSlidingController.VariableState.CameraToRight);
                    this.Call(() =>
                    {
                        this.MoveToScreen(typeof(GameScreen));
                    }).After(time);
                }
            }
        }

        /// <summary>
        /// While the encyclopedia is open, Back steps it back: from its entry page to its index,
        /// from the index off the screen. Otherwise the camera slides out to the left, back to the
        /// level menu.
        /// </summary>
        private void OnBackButtonInstanceClickNoSlide(IWindow callingWindow)
        {
            if (EnemyEncyclopediaPopupInstance.Visible)
            {
                if (EnemyEncyclopediaPopupInstance.CurrentState == EnemyEncyclopediaPopup.VariableState.RightSide)
                {
                    EnemyEncyclopediaPopupInstance.SlideLeft();
                }
                else
                {
                    EnemyEncyclopediaPopupInstance.SlideOff();
                }
            }
            else if (IsPlayerInputAllowed)
            {
                mIsLeaving = true;
                float time = CameraSlidingControllerInstance.InterpolateOut(CameraSlidingController.VariableState.CameraToLeft);
                this.Call(() =>
                {
                    this.MoveToScreen(typeof(LevelSelectionMenuScreen));
                }).After(time);
            }
        }

        /// <summary>
        /// OK skips the tutorial.
        /// </summary>
        private void OnSkipTutorialPopUpOkButtonInstanceClick(IWindow callingWindow)
        {
            SkipTutorialPopUp.Visible = false;
            TutorialMethod = null;
        }

        /// <summary>
        /// Cancel keeps the tutorial: its steps are added to the script now.
        /// </summary>
        private void OnSkipTutorialPopUpCancelButtonInstanceClick(IWindow callingWindow)
        {
            SkipTutorialPopUp.Visible = false;
            Action tutorialMethod = TutorialMethod;
            TutorialMethod = null;
            if (tutorialMethod != null)
            {
                tutorialMethod();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The current building's units the profile has unlocked, in the encyclopedia's order, or
        /// its abilities the profile has unlocked.
        /// </summary>
        private List<string> GetListKeys()
        {
            PlayerSave playerSave = GlobalData.ProfileManager.PlayerSave;

            if (CurrentTabState == Tab.Ability)
            {
                return GlobalContent.AbilityInfo.Values
                    .Where(item => item.AssociatedBuilding == mCurrentBuilding && playerSave.UnlockedAbilities.Contains(item.Name))
                    .OrderBy(item => AbilityInfo.OrderedList.IndexOf(item.Name))
                    .Select(item => item.Name)
                    .ToList();
            }
            else
            {
                return GlobalContent.EnemyInfo.Values
                    .Where(item => !item.IsNotPlayable && item.AssociatedBuilding == mCurrentBuilding && IsUnlocked(playerSave, item))
                    .OrderBy(item => item.ListOrderingValue)
                    .ThenBy(item => EnemyInfo.OrderedList.IndexOf(item.Name))
                    .Select(item => item.Name)
                    .ToList();
            }
        }

        private static bool IsUnlocked(PlayerSave playerSave, EnemyInfo enemyInfo)
        {
            CreepUnlockStatus unlockStatus = playerSave.GetCreepUnlockStatusFor(enemyInfo.Name);
            return unlockStatus != null && unlockStatus.IsUnlocked;
        }

        /// <summary>
        /// A unit or ability already in the current building is marked; one that no longer fits
        /// in its free rooms is dimmed.
        /// </summary>
        private void UpdateListIconStates()
        {
            string[] rooms = InGameData.SelectedUnitsAndAbilities[mCurrentBuilding];
            for (int i = 0; i < ListIconFrameList.Count; i++)
            {
                IconFrame icon = ListIconFrameList[i];
                string key = GetKey(icon);
                if (rooms.Contains(key))
                {
                    icon.CurrentState = IconFrame.VariableState.SelectedOpaque;
                }
                else if (InGameData.CanAddIcon(key, mCurrentBuilding))
                {
                    icon.CurrentState = IconFrame.VariableState.Owned;
                }
                else
                {
                    icon.CurrentState = IconFrame.VariableState.Unavailable;
                }
            }
        }

        /// <summary>
        /// A unit or ability goes once into the current building, after its other contents, if
        /// enough of its rooms are free.
        /// </summary>
        private void AddToCurrentBuilding(string key)
        {
            if (!InGameData.SelectedUnitsAndAbilities[mCurrentBuilding].Contains(key) &&
                InGameData.CanAddIcon(key, mCurrentBuilding))
            {
                InGameData.AddIconToBuilding(key, mCurrentBuilding);
                RefreshRooms();
            }
            SelectItem(key);
        }

        /// <summary>
        /// Shows the rooms of every building as the profile holds them.
        /// </summary>
        private void RefreshRooms()
        {
            for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
            {
                BuildMenuSelectionFrameList[i].UpdateIconsToPlayerSave();
            }
            UpdateRoomSelection();
            UpdateListIconStates();
        }

        /// <summary>
        /// Shows the unit or ability in the encyclopedia entry and marks the rooms holding it;
        /// null empties the entry.
        /// </summary>
        private void SelectItem(string key)
        {
            mSelectedKey = key;

            string descriptionKey = null;
            if (key == null)
            {
                EnemyInfoDisplayInstance.EnemyInfo = null;
            }
            else if (GlobalContent.EnemyInfo.ContainsKey(key))
            {
                EnemyInfo enemyInfo = GlobalContent.EnemyInfo[key];
                EnemyInfoDisplayInstance.EnemyInfo = enemyInfo;
                descriptionKey = enemyInfo.Description;
            }
            else
            {
                AbilityInfo abilityInfo = GlobalContent.AbilityInfo[key];
                EnemyInfoDisplayInstance.AbilityInfo = abilityInfo;
                descriptionKey = abilityInfo.Description;
            }

            if (descriptionKey == null)
            {
                ScrollingDescriptionInstance.DisplayText = null;
            }
            else
            {
                ScrollingDescriptionInstance.DisplayText = LocalizationManager.Translate(descriptionKey);
            }
            ScrollingDescriptionInstance.ScrollToTop();

            UpdateRoomSelection();
        }

        private void UpdateRoomSelection()
        {
            for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
            {
                BuildMenuSelectionFrame frame = BuildMenuSelectionFrameList[i];
                for (int j = 0; j < frame.IconFrameList.Count; j++)
                {
                    IconFrame room = frame.IconFrameList[j];
                    if (mSelectedKey != null && GetKey(room) == mSelectedKey)
                    {
                        room.CurrentState = IconFrame.VariableState.SelectedOpaque;
                    }
                    else
                    {
                        room.CurrentState = IconFrame.VariableState.Owned;
                    }
                }
            }
        }

        /// <summary>
        /// A building goes into the battle unless its frame was taken away: hidden and disabled
        /// by a script or by the profile.
        /// </summary>
        private static bool IsUsedInBattle(BuildMenuSelectionFrame frame)
        {
            return frame.Visible || frame.CurrentBuildMenuCategoryState != BuildMenuSelectionFrame.BuildMenuCategory.DisabledByScript;
        }

        /// <summary>
        /// The buildings whose frames were taken away go into the battle empty. The player's
        /// choices for all of them wait in the backup, which the GameScreen restores when the
        /// level ends (and this screen when it opens again); the backup is empty here, since this
        /// screen restored it when it opened.
        /// </summary>
        private void EmptyTakenAwayBuildingsForBattle()
        {
            bool isAnyTakenAway = false;
            for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
            {
                if (!IsUsedInBattle(BuildMenuSelectionFrameList[i]))
                {
                    isAnyTakenAway = true;
                }
            }

            if (isAnyTakenAway)
            {
                InGameData.BackupSelectedUnitsAndAbilitiesIfNoBackupExists();
                for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
                {
                    BuildMenuSelectionFrame frame = BuildMenuSelectionFrameList[i];
                    if (IsUsedInBattle(frame))
                    {
                        string buildingName = frame.BuildingInfo.Name;
                        InGameData.SelectedUnitsAndAbilitiesBackup[buildingName].CopyTo(InGameData.SelectedUnitsAndAbilities[buildingName], 0);
                    }
                }
            }
        }

        private static void DisableFrame(BuildMenuSelectionFrame frame)
        {
            frame.Visible = false;
            frame.CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.DisabledByScript;
        }

        private BuildMenuSelectionFrame GetFrameFor(string buildingName)
        {
            for (int i = 0; i < BuildMenuSelectionFrameList.Count; i++)
            {
                if (BuildMenuSelectionFrameList[i].BuildingInfo.Name == buildingName)
                {
                    return BuildMenuSelectionFrameList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// False for the rooms of a hidden frame, which take no cursor.
        /// </summary>
        private static bool IsCursorOverRooms(BuildMenuSelectionFrame frame, Cursor cursor)
        {
            for (int i = 0; i < frame.IconFrameList.Count; i++)
            {
                if (frame.IconFrameList[i].HasCursorOver(cursor))
                {
                    return true;
                }
            }
            return false;
        }

        private static void ShowIcon(IconFrame icon, string key)
        {
            if (GlobalContent.EnemyInfo.ContainsKey(key))
            {
                icon.EnemyInfo = GlobalContent.EnemyInfo[key];
            }
            else
            {
                icon.AbilityInfo = GlobalContent.AbilityInfo[key];
            }
        }

        /// <summary>
        /// The unit or ability an icon shows; null for an empty room.
        /// </summary>
        private static string GetKey(IconFrame icon)
        {
            if (icon.EnemyInfo != null)
            {
                return icon.EnemyInfo.Name;
            }
            else if (icon.AbilityInfo != null)
            {
                return icon.AbilityInfo.Name;
            }
            return null;
        }

        private static ColorStrengthPopup.VariableState GetColorStrengthPopupState(ColorPreviewBar.ColorCategory color)
        {
            switch (color)
            {
                case ColorPreviewBar.ColorCategory.Black:
                    return ColorStrengthPopup.VariableState.BlackSelected;
                case ColorPreviewBar.ColorCategory.Blue:
                    return ColorStrengthPopup.VariableState.BlueSelected;
                case ColorPreviewBar.ColorCategory.White:
                    return ColorStrengthPopup.VariableState.WhiteSelected;
                case ColorPreviewBar.ColorCategory.Green:
                    return ColorStrengthPopup.VariableState.GreenSelected;
                default:
                    return ColorStrengthPopup.VariableState.RedSelected;
            }
        }

        #endregion
    }
}
