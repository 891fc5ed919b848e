/*
 * Holds the hand-written hooks of the challenge selection menu, all empty, plus the Progress enum
 * the runtime partial uses to choose which stars and buttons show and whether each star is Gold or
 * Outline.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Screens;
using FlatRedBall.Localization;
using NewBaron.Entities.Overworld;

namespace NewBaron.Entities.LevelSelection
{
    public partial class ChallengeModeSelectionEntity
    {
        /// <summary>
        /// Runs at the end of AddToManagers, after the stars and base menu are added.
        /// </summary>
        void CustomInitialize()
        {



		}

        /// <summary>
        /// Runs each frame after every star's Activity.
        /// </summary>
        void CustomActivity()
        {

        }

        void CustomDestroy()
        {


        }

        static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// PostInitialize also attaches a tunnel to BottomButton.ClickNoSlide, which raises
        /// BottomButtonClick, so outside subscribers fire even though this handler is empty.
        /// </summary>
        private void OnBottomButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {

        }
        private void OnChallenge1StarClick(FlatRedBall.Gui.IWindow callingWindow)
        {

        }
        private void OnMiddleButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {

        }
        private void OnTopButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {

        }
        private void OnAfterVisibleSet (object sender, System.EventArgs e)
        {

        }

        public enum Progress
        {
            /// <summary>
            /// Value 0, so a new entity's state reads as Uninitialized; the state setter changes
            /// nothing for this value or Unknown.
            /// </summary>
            Uninitialized, 
            Unknown, 
            RegularComplete, 
            Challenge1Complete, 
            Challenge2Complete, 
        }
    }
}
