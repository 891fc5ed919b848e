/*
 * Script engine for the level selection screen. Its Do and If properties return the engine itself,
 * so scripts call actions and decisions on one object. Actions are recorded through
 * CreateGeneralAction and run later, rather than when the script method is called. Decisions check
 * dialog state, tutorial completion and what the player pressed on the level selection menu.
 */
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Scripting;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using System;
namespace NewBaron.ScreenScripting
{
    class LevelSelectionScriptEngine :
        ScriptEngine,
        ILevelSelectionDo,
        ILevelSelectionIf
    {
        #region Properties

        /// <summary>
        /// Returns this engine through the action interface, so Do.X calls land on the same
        /// instance as If.Y.
        /// </summary>
        public ILevelSelectionDo Do
        {
            get { return this; }
        }

        public ILevelSelectionIf If
        {
            get { return this; }
        }

        public DialogBoxActionFactory DialogBox
        {
            get;
            private set;
        }

        public TutorialArrowActionFactory TutorialArrow
        {
            get;
            private set;
        }

        public ProfileActions Profile
        {
            get;
            private set;
        }

        #endregion

        #region Methods

        public LevelSelectionScriptEngine()
            : base()
        {
            // Dialog boxes created through this factory use the far-bottom screen position.
            this.DialogBox = new DialogBoxActionFactory(this, Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom);

            this.TutorialArrow = new TutorialArrowActionFactory(this);

            this.Profile = new ProfileActions(this);
        }

        /// <summary>
        /// Adds a decision that holds until the given number of seconds has passed.
        /// </summary>
        public void AtTime(double seconds)
        {
            var timeIntoLevelDecision = new TimeIntoLevelDecision();
            timeIntoLevelDecision.Time = seconds;
            AddDecision(timeIntoLevelDecision);
        }

        /// <summary>
        /// The profile field is written when the recorded action runs, not when this method is
        /// called.
        /// </summary>
        public void SetNextLevelSelectionScript(string tutorialName)
        {
            Action action = () =>
            {
                GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial = tutorialName;
            };
            CreateGeneralAction(action);
        }

        public void NotDismissedDialog(string messageId)
        {
            NotDialogDismissedDecision decision = new NotDialogDismissedDecision();
            decision.MessageId = messageId;
            AddDecision(decision);
        }

        public void DismissedDialog(string messageId)
        {
            DialogDismissedDecision decision = new DialogDismissedDecision();
            decision.MessageId = messageId;
            AddDecision(decision);
        }

        /// <summary>
        /// Adds the tutorial type to the shared EnabledTutorials collection when the action runs;
        /// the label names the tutorial for that action.
        /// </summary>
        public void EnableTutorial(TutorialType tutorialType)
        {
            System.Action action  = () =>
                {
                    Actions.LevelActions.Tutorial.EnabledTutorials.Add(tutorialType);

                };
            CreateGeneralAction(action, "Enable tutorial " + tutorialType.ToString());
        }

        public void IsTutorialFinished(TutorialType tutorialType)
        {
            var decision = new Actions.LevelActions.Tutorial(tutorialType);

            AddDecision(decision);
        }

        /// <summary>
        /// True only while the current screen is the level selection menu, the player has clicked a
        /// world, and the current world map matches the given name.
        /// </summary>
        public void DidPressWorldButton(string worldButtonName)
        {
            Func<bool> func =  () =>
            {
                var screens = FlatRedBall.Screens.ScreenManager.CurrentScreen;

                return (screens is NewBaron.Screens.LevelSelectionMenuScreen
                    && ((LevelSelectionMenuScreen)screens).DidPlayerClickWorld 
                    && GlobalData.LevelDataManager.CurrentWorldMap == worldButtonName);
            };
            CreateGeneralDecision(func);
        }

        /// <summary>
        /// Maps "Regular", "Silver" and "Gold" to 0, 1 and 2. Any other string keeps 0, so it is
        /// compared as Regular. The result is checked against the menu's last clicked difficulty.
        /// </summary>
        public void DidPressDifficultyButton(string levelDifficulty)
        {
            Func<bool> func = () =>
            {
                int difficultyValue = 0;

                switch (levelDifficulty)
                {
                    case "Regular":
                        difficultyValue = 0;
                        break;
                    case "Silver":
                        difficultyValue = 1;
                        break;
                    case "Gold":
                        difficultyValue = 2;
                        break;
                }

                var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen;

                return (screen is NewBaron.Screens.LevelSelectionMenuScreen
                    && ((LevelSelectionMenuScreen)screen).LastDifficultyClicked == difficultyValue);
            };
            CreateGeneralDecision(func);
        }

        /// <summary>
        /// Compares only the current level's name; unlike the other button checks, it does not test
        /// which screen is shown.
        /// </summary>
        public void DidPressLevelButton(string levelButtonName)
        {
            Func<bool> func = () =>
            {
                return GlobalData.LevelDataManager.CurrentLevel.Name == levelButtonName;
            };
            CreateGeneralDecision(func);
        }

        #endregion
    }
}
