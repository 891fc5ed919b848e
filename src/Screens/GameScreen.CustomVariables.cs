/*
 * Resets the game screen's variables to fixed starting values and switches its contained objects
 * to manual updating. AssignCustomVariables can first let each contained entity reset itself. It
 * then makes the layers visible, places the HUD pieces, hides the overlays and sets screen-level
 * numbers and flags. ConvertToManuallyUpdated visits every single instance and every element of
 * the screen's lists once, with no ordering between the two methods enforced here.
 */
#region Using Statements


using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using FlatRedBall.Localization;

using NewBaron.Entities;
using NewBaron.Entities.GeneralGui;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens.ScreenInterfaces;
using NewBaron.Entities.GameScreen.Hud;
// Generated Usings
using FlatRedBall.Math;
using FlatRedBall.Audio;
#endregion

namespace NewBaron.Screens
{
	public partial class GameScreen : ITimedLogicScreen, IDialogBoxContainer, ITutorialArrowContainer
	{
        /// <summary>
        /// With callOnContainedElements true, every child entity runs its own reset before the
        /// screen applies its values. With false, only the assignments below run, so each child
        /// keeps its current values except those overwritten here.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {

                // Children are reset before the screen's own assignments, so any value a child
                // gives itself is applied first and the screen's positions, states and visibility
                // below take effect last.
                this.PlayerStatHudInstance.AssignCustomVariables(true);
                this.UnitAndAbilityIconStrip.AssignCustomVariables(true);
                this.DebugDisplayInstance.AssignCustomVariables(true);
                this.SelectTargetDisplayInstance.AssignCustomVariables(true);
                this.PauseButton.AssignCustomVariables(true);
                this.BuildMenuInstance.AssignCustomVariables(true);
                this.BuildButton.AssignCustomVariables(true);
                this.DialogBoxInstance.AssignCustomVariables(true);
                this.TutorialArrowInstance.AssignCustomVariables(true);
                this.TutorialArrowInstance3.AssignCustomVariables(true);
                this.TutorialArrowInstance2.AssignCustomVariables(true);
                this.YouCanBuildArrowInstance.AssignCustomVariables(true);
                this.MiniMapInstance.AssignCustomVariables(true);
                this.FogOfWarInstance.AssignCustomVariables(true);
                this.BuildingCompletionNotificationEntityInstance.AssignCustomVariables(true);
                this.PauseMenuInstance.AssignCustomVariables(true);
                this.OkCancelWindowInstance.AssignCustomVariables(true);
                this.EndLevelEntityInstance.AssignCustomVariables(true);
                this.ObjectiveStatusInstance.AssignCustomVariables(true);
                this.ObjectiveStatusInstance2.AssignCustomVariables(true);
                this.ObjectiveStatusInstance3.AssignCustomVariables(true);
                this.CameraControllerInstance.AssignCustomVariables(true);
                this.TransitionEntityInstance.AssignCustomVariables(true);
                this.SkipButton.AssignCustomVariables(true);
                this.DemoObject.AssignCustomVariables(true);
                this.CreditsEntityInstance.AssignCustomVariables(true);
            }
            // All five layers are made visible on every reset, whatever visibility they had
            // before.
            this.FogOfWarLayer.Visible = true;
            this.mHudLayer.Visible = true;
            this.DialogBoxLayer.Visible = true;
            this.PauseLayer.Visible = true;
            this.EndLevelUnlockLayer.Visible = true;
            // MoneyValue is set to 1 on every reset, not kept from earlier play.
            this.mPlayerStatHudInstance.MoneyValue = 1;
            // When the object has no parent, X is a world position. When attached, RelativeX is an
            // offset from the parent. For example, a parent at X 10 with RelativeX 0 keeps the HUD
            // at X 10, assuming the parent is not rotated.
            if ((this.mPlayerStatHudInstance.Parent == null))
            {
                this.mPlayerStatHudInstance.X = 0F;
            }
            else
            {
                this.mPlayerStatHudInstance.RelativeX = 0F;
            }
            // The parent is checked again for each axis. Nothing between the checks changes it, so
            // both axes take the same branch.
            if ((this.mPlayerStatHudInstance.Parent == null))
            {
                this.mPlayerStatHudInstance.Y = 0F;
            }
            else
            {
                this.mPlayerStatHudInstance.RelativeY = 0F;
            }
            // Only Y is assigned here, so this display keeps whatever X it already had.
            if ((this.SelectTargetDisplayInstance.Parent == null))
            {
                this.SelectTargetDisplayInstance.Y = 90F;
            }
            else
            {
                this.SelectTargetDisplayInstance.RelativeY = 90F;
            }
            // The state is assigned before X and Y, so the coordinates below override any position
            // the state might set.
            this.mPauseButton.CurrentState = NewBaron.Entities.GeneralGui.GenericButton.VariableState.PauseButton;
            if ((this.mPauseButton.Parent == null))
            {
                // With no parent, X 345 and Y -200 place the pause button at that world position.
                // With a parent, both are offsets from it.
                this.mPauseButton.X = 345F;
            }
            else
            {
                this.mPauseButton.RelativeX = 345F;
            }
            if ((this.mPauseButton.Parent == null))
            {
                this.mPauseButton.Y = -200F;
            }
            else
            {
                this.mPauseButton.RelativeY = -200F;
            }
            // The build menu starts hidden and the build button starts in its closed state, so the
            // two agree after a reset.
            this.mBuildMenuInstance.Visible = false;
            this.mBuildButton.CurrentState = NewBaron.Entities.GeneralGui.BuildButton1.VariableState.BuildMenuClosed;
            if ((this.mBuildButton.Parent == null))
            {
                // The build button sits at X -350, on the side opposite the pause button's X 345.
                this.mBuildButton.X = -350F;
            }
            else
            {
                this.mBuildButton.RelativeX = -350F;
            }
            if ((this.mBuildButton.Parent == null))
            {
                this.mBuildButton.Y = -190F;
            }
            else
            {
                this.mBuildButton.RelativeY = -190F;
            }
            // The dialog box and all tutorial arrows start hidden on every reset.
            this.mDialogBoxInstance.Visible = false;
            this.mTutorialArrowInstance.Visible = false;
            this.mTutorialArrowInstance3.Visible = false;
            this.mTutorialArrowInstance2.Visible = false;
            this.mYouCanBuildArrowInstance.Visible = false;
            // Y is assigned before X for the mini map. Because the axes are independent, the order
            // does not change the result.
            if ((this.mMiniMapInstance.Parent == null))
            {
                this.mMiniMapInstance.Y = -204F;
            }
            else
            {
                this.mMiniMapInstance.RelativeY = -204F;
            }
            if ((this.mMiniMapInstance.Parent == null))
            {
                this.mMiniMapInstance.X = 0F;
            }
            else
            {
                this.mMiniMapInstance.RelativeX = 0F;
            }
            // Only X is assigned for the fog of war instance, and Y is left as it was.
            if ((this.mFogOfWarInstance.Parent == null))
            {
                this.mFogOfWarInstance.X = -1000F;
            }
            else
            {
                this.mFogOfWarInstance.RelativeX = -1000F;
            }
            // The OK/Cancel window is hidden but still positioned, so it appears at Y 70, X 0 once
            // made visible.
            this.OkCancelWindowInstance.Visible = false;
            if ((this.OkCancelWindowInstance.Parent == null))
            {
                this.OkCancelWindowInstance.Y = 70F;
            }
            else
            {
                this.OkCancelWindowInstance.RelativeY = 70F;
            }
            if ((this.OkCancelWindowInstance.Parent == null))
            {
                this.OkCancelWindowInstance.X = 0F;
            }
            else
            {
                this.OkCancelWindowInstance.RelativeX = 0F;
            }
            // The three objective status panels share X 330 and stack at Y 100, 40 and -20,
            // exactly 60 units apart. A fourth placed the same way would go at Y -80.
            this.mEndLevelEntityInstance.Visible = false;
            this.mObjectiveStatusInstance.Visible = false;
            if ((this.mObjectiveStatusInstance.Parent == null))
            {
                this.mObjectiveStatusInstance.X = 330F;
            }
            else
            {
                this.mObjectiveStatusInstance.RelativeX = 330F;
            }
            if ((this.mObjectiveStatusInstance.Parent == null))
            {
                this.mObjectiveStatusInstance.Y = 100F;
            }
            else
            {
                this.mObjectiveStatusInstance.RelativeY = 100F;
            }
            this.mObjectiveStatusInstance2.Visible = false;
            if ((this.mObjectiveStatusInstance2.Parent == null))
            {
                this.mObjectiveStatusInstance2.X = 330F;
            }
            else
            {
                this.mObjectiveStatusInstance2.RelativeX = 330F;
            }
            if ((this.mObjectiveStatusInstance2.Parent == null))
            {
                this.mObjectiveStatusInstance2.Y = 40F;
            }
            else
            {
                this.mObjectiveStatusInstance2.RelativeY = 40F;
            }
            this.mObjectiveStatusInstance3.Visible = false;
            if ((this.mObjectiveStatusInstance3.Parent == null))
            {
                this.mObjectiveStatusInstance3.X = 330F;
            }
            else
            {
                this.mObjectiveStatusInstance3.RelativeX = 330F;
            }
            if ((this.mObjectiveStatusInstance3.Parent == null))
            {
                this.mObjectiveStatusInstance3.Y = -20F;
            }
            else
            {
                this.mObjectiveStatusInstance3.RelativeY = -20F;
            }
            // The transition entity starts hidden, even though UseTransitionsOnExit is turned on
            // further down.
            this.mTransitionEntityInstance.Visible = false;
            // The button text comes from LocalizationManager.Translate for the key, so it follows
            // the current language rather than being fixed.
            this.mSkipButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Skip");
            if ((this.mSkipButton.Parent == null))
            {
                this.mSkipButton.X = 260F;
            }
            else
            {
                this.mSkipButton.RelativeX = 260F;
            }
            if ((this.mSkipButton.Parent == null))
            {
                this.mSkipButton.Y = -190F;
            }
            else
            {
                this.mSkipButton.RelativeY = -190F;
            }
            // The skip button is given text and a position, but it remains hidden after this.
            this.mSkipButton.Visible = false;
            this.mDemoObject.Visible = false;
            // The demo object's text also goes through Translate, so the literal is treated as a
            // translation key.
            this.mDemoObject.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("YEAH DUDE!!!!");
            this.mCreditsEntityInstance.Visible = false;


            // The player and enemy building start X values mirror each other around 0 and are 160
            // apart, while buildings are spaced 18 units apart.
            this.PlayerBuildingStartX = -80F;
            this.EnemyBuildingStartX = 80F;
            this.SelectTargetVisible = false;
            // LevelInfo is cleared to null on reset, so code that reads it afterwards sees no
            // level until it is assigned again.
            this.LevelInfo = null;
            this.DistanceBetweenBuildings = 18F;
            this.PauseButtonVisible = true;
            this.PauseMenuInstanceVisible = false;
            this.HatcheryExtraSeparation = 2F;
            // The treasure chest Z is set at -0.5 and the win/lose music fade-out at 2. Both are
            // plain settings with no derivation here.
            this.TreasureChestZ = -0.5F;
            this.WinLoseMusicFadeOut = 2F;
            // Transitions on exit are enabled by default on every reset.
            this.UseTransitionsOnExit = true;
        }
        /// <summary>
        /// Converts single instances directly and list elements one by one. Only the elements
        /// present at call time are converted, so anything added to a list later is not converted
        /// by this call.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.PlayerStatHudInstance.ConvertToManuallyUpdated();
            this.UnitAndAbilityIconStrip.ConvertToManuallyUpdated();
            // Each loop reads Count on every pass and indexes directly. An element removed during
            // the loop would shift the indices, but nothing here changes the lists.
            for (int i = 0; i < this.CreepList.Count; i++)
            {
                this.CreepList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < this.BuildingList.Count; i++)
            {
                this.BuildingList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < this.PoisonCloudList.Count; i++)
            {
                this.PoisonCloudList[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < this.ProjectileList.Count; i++)
            {
                this.ProjectileList[i].ConvertToManuallyUpdated();
            }
            this.DebugDisplayInstance.ConvertToManuallyUpdated();
            this.SelectTargetDisplayInstance.ConvertToManuallyUpdated();
            this.PauseButton.ConvertToManuallyUpdated();
            this.BuildMenuInstance.ConvertToManuallyUpdated();
            this.BuildButton.ConvertToManuallyUpdated();
            this.DialogBoxInstance.ConvertToManuallyUpdated();
            this.TutorialArrowInstance.ConvertToManuallyUpdated();
            this.TutorialArrowInstance3.ConvertToManuallyUpdated();
            this.TutorialArrowInstance2.ConvertToManuallyUpdated();
            this.YouCanBuildArrowInstance.ConvertToManuallyUpdated();
            this.MiniMapInstance.ConvertToManuallyUpdated();
            this.FogOfWarInstance.ConvertToManuallyUpdated();
            this.BuildingCompletionNotificationEntityInstance.ConvertToManuallyUpdated();
            for (int i = 0; i < this.IconWithNumberList.Count; i++)
            {
                this.IconWithNumberList[i].ConvertToManuallyUpdated();
            }
            this.PauseMenuInstance.ConvertToManuallyUpdated();
            this.OkCancelWindowInstance.ConvertToManuallyUpdated();
            this.EndLevelEntityInstance.ConvertToManuallyUpdated();
            // Only EnvironmentScene is null-checked here. Every other instance is called directly.
            if ((this.EnvironmentScene != null))
            {
                EnvironmentScene.ConvertToManuallyUpdated();
            }
            // Buildings in DeadBuildings are converted along with the live BuildingList, so
            // objects in both lists get the call twice.
            for (int i = 0; i < this.DeadBuildings.Count; i++)
            {
                this.DeadBuildings[i].ConvertToManuallyUpdated();
            }
            for (int i = 0; i < this.ObjectiveStatusList.Count; i++)
            {
                this.ObjectiveStatusList[i].ConvertToManuallyUpdated();
            }
            this.CameraControllerInstance.ConvertToManuallyUpdated();
            this.TransitionEntityInstance.ConvertToManuallyUpdated();
            this.SkipButton.ConvertToManuallyUpdated();
            for (int i = 0; i < this.Props.Count; i++)
            {
                // Props are passed to SpriteManager.ConvertToManuallyUpdated instead of calling a
                // method on each element, as the entities above do.
                FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.Props[i]);
            }
            this.DemoObject.ConvertToManuallyUpdated();
            // The credits entity is converted last. No step here depends on another, so the order
            // only sets the sequence of calls.
            this.CreditsEntityInstance.ConvertToManuallyUpdated();
        }
    }
}
