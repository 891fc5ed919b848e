using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// Shows a conversation one message at a time. A click types out the rest of the message,
    /// or, once it is all shown, moves on to the next one; a click on the last message dismisses
    /// the box, unless it is persistent, in which case only PerformDismiss closes it. Each
    /// dismissal raises Dismiss, which the screens turn into the dismissed ids that the scripts'
    /// DismissedDialog decisions check.
    /// </summary>
    public partial class DialogBox
    {
        const float FrameHalfWidth = 370f;
        const float FrameHalfHeight = 55f;
        // The text starts right of the portrait and runs to the frame's right edge, from near the
        // frame's top down.
        const float TextLeft = -240f;
        const float TextMaxWidth = 590f;
        const float TextOffsetY = 40f;
        const float PortraitX = -305f;

        /// <summary>
        /// How fast a message types out.
        /// </summary>
        const float CharactersPerSecond = 60f;

        private Layer mDefaultLayer;

        private List<string> mMessages = new List<string>();
        private List<string> mSpeakers = new List<string>();
        private int mMessageIndex;
        private float mCharactersShown;
        private string mSpeaker;

        /// <summary>
        /// The time the messages were set. The click that led a script to show the box is not
        /// taken as a click on it.
        /// </summary>
        private double mTimeMessagesSet;

        /// <summary>
        /// Raised each time the box is dismissed, with the box as sender; IdForMessages tells
        /// which dialog it was.
        /// </summary>
        public event EventHandler Dismiss;

        /// <summary>
        /// The id the messages were shown under (SetMessages); a dismissal reports it.
        /// </summary>
        public string IdForMessages { get; private set; }

        /// <summary>
        /// A persistent box stays up after its last message until PerformDismiss is called.
        /// </summary>
        public bool IsPersistent { get; set; }

        /// <summary>
        /// The TimeManager.CurrentTime at which the box dismisses itself; 0 when it waits for the
        /// player. SetMessages and PerformDismiss clear it.
        /// </summary>
        public double WhenToDismiss { get; set; }

        private void CustomInitialize()
        {
        }

        private void CustomActivity()
        {
            if (!Visible)
            {
                return;
            }

            if (WhenToDismiss != 0 && TimeManager.CurrentTime >= WhenToDismiss)
            {
                PerformDismiss();
                return;
            }

            if (GuiManager.Cursor.PrimaryClick && TimeManager.CurrentTime != mTimeMessagesSet)
            {
                if (mCharactersShown < CurrentMessage.Length)
                {
                    TypeOutAllText();
                }
                else if (mMessageIndex < mMessages.Count - 1)
                {
                    ShowMessage(mMessageIndex + 1);
                }
                else if (!IsPersistent)
                {
                    PerformDismiss();
                }
            }
            else if (mCharactersShown < CurrentMessage.Length)
            {
                mCharactersShown = Math.Min(CurrentMessage.Length, mCharactersShown + CharactersPerSecond * TimeManager.SecondDifference);
                TextInstance.DisplayText = CurrentMessage.Substring(0, (int)mCharactersShown);
            }
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        private string CurrentMessage
        {
            get
            {
                return mMessages[mMessageIndex];
            }
        }

        /// <summary>
        /// Shows the messages from the first one, under the id the dismissal will report.
        /// Unless areMessagesTranslated, stringIds are localisation ids: the text is their
        /// translation and, where no speakers are given, the speaker is their Speaker column
        /// (language 1). A speaker is a SpeakerInfo name; any other shows no portrait.
        /// </summary>
        public void SetMessages(string messageId, bool areMessagesTranslated, string[] stringIds, string[] speakers)
        {
            IdForMessages = messageId;
            mMessages.Clear();
            mSpeakers.Clear();
            for (int i = 0; i < stringIds.Length; i++)
            {
                if (areMessagesTranslated)
                {
                    mMessages.Add(stringIds[i]);
                }
                else
                {
                    mMessages.Add(LocalizationManager.Translate(stringIds[i]));
                }

                if (speakers != null && i < speakers.Length)
                {
                    mSpeakers.Add(speakers[i]);
                }
                else if (!areMessagesTranslated)
                {
                    mSpeakers.Add(LocalizationManager.TranslateForLanguage(stringIds[i], 1));
                }
                else
                {
                    mSpeakers.Add(null);
                }
            }

            WhenToDismiss = 0;
            mTimeMessagesSet = TimeManager.CurrentTime;
            ShowMessage(0);
            Visible = true;
        }

        /// <summary>
        /// Shows the whole of the current message at once.
        /// </summary>
        public void TypeOutAllText()
        {
            mCharactersShown = CurrentMessage.Length;
            TextInstance.DisplayText = CurrentMessage;
        }

        /// <summary>
        /// Hides the box and raises Dismiss, whether or not it was up.
        /// </summary>
        public void PerformDismiss()
        {
            WhenToDismiss = 0;
            Visible = false;
            if (Dismiss != null)
            {
                Dismiss(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Moves the box back to the layer it was first added to.
        /// </summary>
        public void MoveToDefaultLayer()
        {
            MoveToLayer(mDefaultLayer);
        }

        private void ShowMessage(int index)
        {
            mMessageIndex = index;
            mCharactersShown = 0;
            TextInstance.DisplayText = "";
            mSpeaker = mSpeakers[index];
            PlacePortrait();
        }

        /// <summary>
        /// Shows the current speaker's portrait at the frame's left, placed and flipped as its
        /// SpeakerInfo says.
        /// </summary>
        private void PlacePortrait()
        {
            NewBaron.DataTypes.SpeakerInfo speakerInfo = null;
            if (mSpeaker != null)
            {
                SpeakerInfo.TryGetValue(mSpeaker, out speakerInfo);
            }

            if (speakerInfo == null)
            {
                PortraitSprite.Visible = false;
            }
            else
            {
                PortraitSprite.Visible = true;
                PortraitSprite.Texture = FlatRedBallServices.Load<Texture2D>(@"content/entities/generalgui/dialogbox/" + speakerInfo.PortraitTexture + ".png", ContentManagerName);
                if (speakerInfo.FlipHorizontal)
                {
                    PortraitSprite.LeftTextureCoordinate = 1;
                    PortraitSprite.RightTextureCoordinate = 0;
                }
                else
                {
                    PortraitSprite.LeftTextureCoordinate = 0;
                    PortraitSprite.RightTextureCoordinate = 1;
                }
                PortraitSprite.RelativeX = PortraitX + speakerInfo.HorizontalOffset;
                PortraitSprite.RelativeY = mContentsY + speakerInfo.VerticalOffset;
            }
        }
    }
}
