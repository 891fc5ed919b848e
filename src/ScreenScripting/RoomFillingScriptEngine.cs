/*
 * Script engine for the room-filling screen, running in Simple mode, that serves as its own
 * condition and action surface: If and Do both return the engine, typed as IRoomFillingIf and
 * IRoomFillingDo. Condition methods build decision objects and pass them to AddDecision. Action
 * methods wrap lambdas with CreateGeneralAction, so screen lookups and changes happen when the
 * action runs, not when it is added. The constructor binds the action factories to this engine,
 * and the protected helpers build ready-made step sequences.
 */
using System;
using System.Linq;
using FlatRedBall.Scripting;
using NewBaron.Actions.LevelActions;
using FlatRedBall.Instructions;
using NewBaron.Data;
using NewBaron.Entities.GeneralGui;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.ScreenScripting
{
    internal class RoomFillingScriptEngine : ScriptEngine, IRoomFillingIf, IRoomFillingDo
    {
        public IRoomFillingDo Do
        {
            get { return this; }
        }

        public IRoomFillingIf If
        {
            get { return this; }
        }

        public TutorialArrowActionFactory TutorialArrow
        {
            get;
            private set;
        }

        public DialogBoxActionFactory DialogBox
        {
            get;
            private set;
        }

        public ProfileActions Profile
        {
            get;
            private set;
        }

        public TimeActionFactory Time
        {
            get;
            private set;
        }

        public ColorPreviewActionFactory ColorPreview
        {
            get;
            private set;
        }

        public AudioActionFactory Audio { get; private set; }

        public RoomFillingScriptEngine()
            : base(ScriptEngine.Modes.Simple)
        {
            // Each factory receives this engine, and the dialog factory also gets the FarBottom
            // screen position.
            this.TutorialArrow = new TutorialArrowActionFactory(this);
            this.DialogBox = new DialogBoxActionFactory(this, NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom);
            this.Time = new TimeActionFactory(this);
            this.ColorPreview = new ColorPreviewActionFactory(this);
            this.Profile = new ProfileActions(this);
            this.Audio = new AudioActionFactory(this);

        }

        public void AtTime(double seconds)
        {
            var decision = new TimeIntoLevelDecision();
            decision.Time = seconds;
            AddDecision(decision);
        }

        public void DismissedDialog(string messageId)
        {
            var decision = new DialogDismissedDecision();
            decision.MessageId = messageId;
            AddDecision(decision);
        }

        
        /// <summary>
        /// An always-true condition, used before the one-off steps in
        /// DisableBuildingsAccordingToProfile.
        /// </summary>
        public void True()
        {
            Func<bool> func = () => true;
            CreateGeneralDecision(func);
        }

        public void IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType tutorialType)
        {
            var decision = new Tutorial(tutorialType);
            AddDecision(decision);
        }

        public void EnableTutorial(TutorialType tutorialType)
        {
            // Tutorial.EnabledTutorials changes only when the action runs, and the lambda captures
            // tutorialType.
            Action action = () => Tutorial.EnabledTutorials.Add(tutorialType);

            CreateGeneralAction(action);
        }


        /// <summary>
        /// These actions cast the current screen to RoomFillingScreen when they run, so they throw
        /// InvalidCastException if another screen is current.
        /// </summary>
        public void DisableEncyclopediaButton()
        {
            Action action = () => ((RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen).EnemyInfoDisplayInstance.Enabled = false;

            CreateGeneralAction(action);
        }

        public void EnableEncyclopediaButton()
        {
            Action action = () => ((RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen).EnemyInfoDisplayInstance.Enabled = true;

            CreateGeneralAction(action);
        }


        /// <summary>
        /// Hides frame i of BuildMenuSelectionFrameList and marks it DisabledByScript; i must be a
        /// valid index into that list when the action runs.
        /// </summary>
        public void DisableRoomFillFrameInstance(int i)
        {
            Action action = () =>
                {
                    var screen = ((RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen);
                    screen.BuildMenuSelectionFrameList[i].Visible = false;
                    screen.BuildMenuSelectionFrameList[i].CurrentBuildMenuCategoryState = Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame.BuildMenuCategory.DisabledByScript;
                };
            CreateGeneralAction(action);
        }
        /// <summary>
        /// Only makes the frame visible again; the DisabledByScript category set by the disable or
        /// clear actions is left unchanged.
        /// </summary>
        public void EnableRoomFillFrameInstance(int i)
        {
            Action action = () =>
            {
                var screen = ((RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen);
                screen.BuildMenuSelectionFrameList[i].Visible = true;
            };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// Stores scriptMethod on the screen when the action runs; the method is not called here.
        /// </summary>
        public void RequireAbilitiesInlevel(Action scriptMethod)
        {
            Action action = () =>
            {
                var screen = ((RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen);

                screen.RequiredAbilitiesAction = scriptMethod;
            };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// Deselects the frame's icons and marks it DisabledByScript without changing its
        /// visibility.
        /// </summary>
        public void ClearRoomFillFrameInstance(int i)
        {
            Action action = () =>
            {
                var screen = ((RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen);

                screen.BuildMenuSelectionFrameList[i].DeselectAllIcons();
                screen.BuildMenuSelectionFrameList[i].CurrentBuildMenuCategoryState = Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame.BuildMenuCategory.DisabledByScript;
            };
            CreateGeneralAction(action);
        }

        protected void InstructionScript()
        {
            // These locals shadow the If and Do properties with the same object, typed as the
            // interfaces.
            IRoomFillingIf If = this;
            IRoomFillingDo Do = this;

            If.AtTime(0);

            // This test runs while the steps are being built, so the remove-unit steps are added
            // only if the first building is already full at that moment.
            if (Tutorial.GetIsFirstBuildingFull())
            {
                Do.DialogBox.ShowPersistentDialogBottom("T_RemoveUnit");

                Do.EnableTutorial(TutorialType.RemoveUnitFromBuilding);

                Do.TutorialArrow.ShowSlidingTutorialArrow(1, -70, 120, -200, 60);

                If.IsTutorialFinished(TutorialType.RemoveUnitFromBuilding);
            }

            // Each group shows a persistent dialog, enables a tutorial type, places the arrow and
            // adds an IsTutorialFinished condition before the arrow is hidden.
            Do.DialogBox.ShowPersistentDialogBottom("T_AbilityEquipReminder1");
            Do.EnableTutorial(TutorialType.SelectAbilityTab);
            Do.TutorialArrow.ShowTutorialArrow(1, 200, 0);
            If.IsTutorialFinished(TutorialType.SelectAbilityTab);
            Do.TutorialArrow.HideTutorialArrow(1);

            
            Do.DialogBox.ShowPersistentDialogBottom("T_AbilityEquipReminder2");
            Do.EnableTutorial(TutorialType.AddAbilityToBuilding);
            Do.TutorialArrow.ShowSlidingTutorialArrow(1, -200, 60, -150, 140);
            If.IsTutorialFinished(TutorialType.AddAbilityToBuilding);
            Do.TutorialArrow.HideTutorialArrow(1);

            Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogBottom("better","T_AbilityEquipReminder3");
            
        }

        protected void DisableBuildingsAccordingToProfile()
        {
            // Reads ActiveStates now, while the steps are built, so a state that was moved to
            // RemovedStates counts as locked. Frame 1 is disabled when UnlockedHatchery is not
            // active, and frame 2 when UnlockedDen is not active.
            if (!GlobalData.ProfileManager.PlayerSave.ActiveStates.Contains(PlayerSave.UnlockedHatchery))
            {
                If.True();
                Do.DisableRoomFillFrameInstance(1);
            }

            if (!GlobalData.ProfileManager.PlayerSave.ActiveStates.Contains(PlayerSave.UnlockedDen))
            {
                If.True();
                Do.DisableRoomFillFrameInstance(2);
            }
        }

    }


}
