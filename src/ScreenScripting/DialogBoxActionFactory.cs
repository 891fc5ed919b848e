/*
 * Builds script actions that show, style and dismiss dialog boxes on whatever screen is current.
 * Every Show method funnels into ShowDialogInternal, varying only four things: the position,
 * whether the dialog is persistent, whether the messages come already translated, and the
 * speakers. The action it creates shows the dialog when run. It reports complete once the screen
 * says a dialog with the same messageId was dismissed, so a script can wait on the dialog before
 * going on. Most lambdas need only IDialogBoxContainer, but DismissDialogAfter and ShowAllText
 * cast to GameScreen.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Scripting;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens.ScreenInterfaces;
using System;

namespace NewBaron.ScreenScripting
{
    class DialogBoxActionFactory
    {
        /// <summary>
        /// Typed as the base ScriptEngine rather than GameScreenScriptEngine, so any engine
        /// exposing CreateGeneralAction can be passed in.
        /// </summary>
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;
        /// <summary>
        /// Position used by every Bottom method, supplied by whoever creates the factory; the Top
        /// methods pass ScreenPosition.Top literally.
        /// </summary>
        NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition mBottomScreenPositionToUse;

        public DialogBoxActionFactory(FlatRedBall.Scripting.ScriptEngine scriptEngine, NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition bottomScreenPositionToUse)
        {
            mScriptEngine = scriptEngine;
            mBottomScreenPositionToUse = bottomScreenPositionToUse;
        }


        /// <summary>
        /// Builds the same action as the other Show methods but discards it. The position here
        /// comes from the caller rather than being fixed.
        /// </summary>
        public void ShowDialog(Entities.GeneralGui.DialogBox.ScreenPosition position, string messageId, params string[] messages)
        {
            ShowDialogInternal(position, messageId, messages, false, false, null);
        }

        public IScriptAction ShowDialogTop(string messageId, params string[] messages)
        {
            return ShowDialogInternal(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.Top, messageId, messages, false, false, null);
        }


        /// <summary>
        /// The PreTranslated variants pass true for areMessagesTranslated through to the screen's
        /// ShowDialog.
        /// </summary>
        public IScriptAction ShowPreTranslatedDialogTop(string messageId, params string[] messages)
        {
            return ShowDialogInternal(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.Top, messageId, messages, false, true, null);
        }



        /// <summary>
        /// Persistent variants take no message id and pass "unused", so their completion check
        /// looks for a dismissed dialog with that id.
        /// </summary>
        public IScriptAction ShowPersistentDialogTop(params string[] messages)
        {
            return ShowDialogInternal(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.Top, "unused", messages, true, false, null);
        }


        public IScriptAction ShowPreTranslatedPersistentDialogTop(string[] messages, string[] speakers)
        {
            return ShowDialogInternal(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.Top, "unused", messages, true, true, speakers);
        }


        public IScriptAction ShowDialogBottom(string messageId, params string[] messages)
        {
            return ShowDialogInternal(mBottomScreenPositionToUse, messageId, messages,
                false, false, null);
        }
        
        /// <summary>
        /// Unlike ShowDialogBottom, this method also takes a speakers array, which is passed along
        /// beside the messages.
        /// </summary>
        public IScriptAction ShowPreTranslatedDialogBottom(string messageId, string[] messages, string[] speakers)
        {
            return ShowDialogInternal(mBottomScreenPositionToUse, messageId, messages,
                false, true, speakers);
        }

        

        /// <summary>
        /// Returns nothing, so the created action isn't handed back. When run, it asks the current
        /// IDialogBoxContainer to dismiss its dialog.
        /// </summary>
        public void DismissCurrentDialog()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as IDialogBoxContainer;
                
                currentScreen.DismissDialog();
            };

            mScriptEngine.CreateGeneralAction(action);
        }


        public IScriptAction ShowPersistentDialogBottom(params string[] messages)
        {
            return ShowDialogInternal(mBottomScreenPositionToUse, "unused", messages, true, false, null);
        }

        public IScriptAction ShowPreTranslatedPersistentDialogBottom(string[] messages, string[] speakers)
        {
            return ShowDialogInternal(mBottomScreenPositionToUse, "unused", messages, true, true, speakers);
        }

        /// <summary>
        /// Every Show method ends here. The flags and arrays are captured now and only used when
        /// the engine runs the action.
        /// </summary>
        private IScriptAction ShowDialogInternal(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition position, string messageId, string[] messages, bool isPersistent, bool areMessagesTranslated, string[] speakers)
        {
            Action action = () =>
                {
                    var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer ;
                    var dialogBox = currentScreen.ShowDialog(isPersistent, messageId, areMessagesTranslated, messages, speakers);
                    // The position is set after ShowDialog returns the box, replacing whatever
                    // position the box had.
                    dialogBox.CurrentScreenPositionState = position;
                };

            var toReturn = mScriptEngine.CreateGeneralAction(action);
            // Completion is checked against whichever screen is current when polled, and matches
            // on messageId only.
            toReturn.IsCompleteFunction = () =>
                {
                    return (FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer).HasDismissedDialog(messageId);

                };

            // Builds a readable name. For example, messageId "Intro" with two messages gives "Show
            // Dialog Intro with 2 messages: " followed by the first message translated; an empty
            // messages array ends the name at "messages".
            string name = "Show Dialog " + messageId + " with " + messages.Length + " messages";
            if (messages.Length >= 1)
            {
                name += ": " + FlatRedBall.Localization.LocalizationManager.Translate(messages[0]);
            }
            toReturn.Name = name;

            return toReturn;
        }

        /// <summary>
        /// Picks BackgroundDimmed when whetherToDim is true and BackgroundNormal otherwise, on the
        /// container's DialogBoxInstance.
        /// </summary>
        public IScriptAction SetDimBackgroundWhenDialogBoxIsUp(bool whetherToDim)
        {
            Action action = () =>
                {
                    var dialogContainer = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer;
                    if (whetherToDim)
                    {
                        dialogContainer.DialogBoxInstance.CurrentDimmingState = Entities.GeneralGui.DialogBox.Dimming.BackgroundDimmed;
                    }
                    else
                    {
                        dialogContainer.DialogBoxInstance.CurrentDimmingState = Entities.GeneralGui.DialogBox.Dimming.BackgroundNormal;
                    }
                };
            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Makes the same DismissDialog call as DismissCurrentDialog, but this version returns the
        /// action.
        /// </summary>
        public IScriptAction DismissPersistentDialog()
        {
            Action action = () =>
            {
                var container = FlatRedBall.Screens.ScreenManager.CurrentScreen as IDialogBoxContainer;

                container.DismissDialog();
            };

            return mScriptEngine.CreateGeneralAction(action);

        }


        /// <summary>
        /// Sets WhenToDismiss to TimeManager.CurrentTime plus amountOfTime, with the clock read
        /// when the action runs. For example, an action run at 12.5 with amountOfTime 3 gives 15.5.
        /// </summary>
        public IScriptAction DismissDialogAfter(double amountOfTime)
        {
            Action action = () =>
            {
                var container = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;

                container.DialogBoxInstance.WhenToDismiss = TimeManager.CurrentTime + amountOfTime;

            };

            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// When run, it calls TypeOutAllText on the GameScreen's dialog box.
        /// </summary>
        public IScriptAction ShowAllText()
        {
            Action action = () =>
            {
                var container = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;

                container.DialogBoxInstance.TypeOutAllText();
            };

            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Maps each TextStyle to a ColorCategory and defers to SetTextColor. An unlisted style
        /// throws right here while the script is being built, not later when it runs.
        /// </summary>
        public void SetTextStyle(TextStyle style)
        {
            switch (style)
            {
                case TextStyle.Normal:
                    this.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
                    break;
                case TextStyle.Emphasized:
                    this.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
                    break;
                case TextStyle.Angry:
                    this.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Angry);
                    break;
                default:
                    throw new Exception("Unsupported text style: " + style);
            }
        }

        public void SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory color)
        {
            Action action = () =>
            {
                var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen;

                // A screen that doesn't implement IDialogBoxContainer makes the action throw at
                // run time, with the screen's type in the message.
                if (screen is IDialogBoxContainer)
                {
                    ((IDialogBoxContainer)screen).DialogBoxInstance.TextColor = color;
                }
                else
                {
                    throw new Exception("The current screen is not an IDialogBoxContainer. Make sure the screen type: \n"
                        + screen.GetType() + "\nImplementes IDialogBoxContainer.");

                }
            };
            mScriptEngine.CreateGeneralAction(action);

        }

    }
}
