#if ANDROID
#define USE
#endif
#region Usings

using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Screens;
using NewBaron.Screens;
using NewBaron.Screens.ScreenInterfaces;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.Title;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GameScreen.Hud.MiniMap;
using FlatRedBall.Localization;


using FlatRedBall.Math;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;

#if FRB_MDX
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
#else
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Matrix = Microsoft.Xna.Framework.Matrix;


#endif

using NewBaron;

using FlatRedBall.Math.Geometry;
#endregion

namespace NewBaron.Screens
{
	public partial class GameScreen : FlatRedBall.Screens.Screen
	{
        public virtual void PostInitialize()
        {
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            BuildButton.Click += OnBuildButtonClick;
            BuildButton.Click += OnBuildButtonClickTunnel;
            this.AfterLevelInfoSet += OnAfterLevelInfoSet;
            PauseButton.ClickNoSlide += OnPauseButtonClickNoSlide;
            PauseButton.ClickNoSlide += OnPauseButtonClickNoSlideTunnel;
            DialogBoxInstance.AfterVisibleSet += OnDialogBoxInstanceAfterVisibleSet;
            DialogBoxInstance.AfterVisibleSet += OnDialogBoxInstanceAfterVisibleSetTunnel;
            DialogBoxInstance.BeforeVisibleSet += OnDialogBoxInstanceBeforeVisibleSet;
            DialogBoxInstance.BeforeVisibleSet += OnDialogBoxInstanceBeforeVisibleSetTunnel;
            PauseMenuInstance.ResumeButtonClick += OnPauseResumeButtonClick;
            PauseMenuInstance.ResumeButtonClick += OnPauseResumeButtonClickTunnel;
            PauseMenuInstance.OptionsButtonClick += OnPauseOptionsButtonClick;
            PauseMenuInstance.OptionsButtonClick += OnPauseOptionsButtonClickTunnel;
            PauseMenuInstance.ExitButtonClick += OnPauseExitButtonClick;
            PauseMenuInstance.ExitButtonClick += OnPauseExitButtonClickTunnel;
            OkCancelWindowInstance.OkButtonInstanceClick += OnOkCancelWindowInstanceOkButtonInstanceClick;
            OkCancelWindowInstance.OkButtonInstanceClick += OnOkCancelWindowInstanceOkButtonInstanceClickTunnel;
            OkCancelWindowInstance.CancelButtonInstanceClick += OnOkCancelWindowInstanceCancelButtonInstanceClick;
            OkCancelWindowInstance.CancelButtonInstanceClick += OnOkCancelWindowInstanceCancelButtonInstanceClickTunnel;
            BuildingCompletionNotificationEntityInstance.Notification1Click += OnNotification1Click;
            BuildingCompletionNotificationEntityInstance.Notification1Click += OnNotification1ClickTunnel;
            BuildingCompletionNotificationEntityInstance.Notification2Click += OnNotification2Click;
            BuildingCompletionNotificationEntityInstance.Notification2Click += OnNotification2ClickTunnel;
            BuildingCompletionNotificationEntityInstance.Notification3Click += OnNotification3Click;
            BuildingCompletionNotificationEntityInstance.Notification3Click += OnNotification3ClickTunnel;
            EndLevelEntityInstance.ContinueClick += OnExitToMapClick;
            EndLevelEntityInstance.ContinueClick += OnExitToMapClickTunnel;
            EndLevelEntityInstance.RetryClick += OnReplayLevelClick;
            EndLevelEntityInstance.RetryClick += OnReplayLevelClickTunnel;
            BuildMenuInstance.AfterVisibleSet += OnBuildMenuInstanceAfterVisibleSet;
            BuildMenuInstance.AfterVisibleSet += OnBuildMenuInstanceAfterVisibleSetTunnel;
            WinLevelEvent += OnWinLevelEvent;
            LoseLevelEvent += OnLoseLevelEvent;
            BuildCreepClickEvent += OnBuildCreepClickEvent;
            AbilityUsedEvent += OnAbilityUsedEvent;
            PlayerStatHudInstance.UpgradeButtonClick += OnUpgradeButtonClick;
            PlayerStatHudInstance.UpgradeButtonClick += OnUpgradeButtonClickTunnel;
            SkipButton.Click += OnSkipButtonClick;
            SkipButton.Click += OnSkipButtonClickTunnel;
            AfterBuildMenuVisibleSet += OnAfterBuildMenuVisibleSet;
            AfterPauseMenuInstanceVisibleSet += OnAfterPauseMenuInstanceVisibleSet;
            FogOfWarLayer.Visible = true;
            HudLayer.Visible = true;
            DialogBoxLayer.Visible = true;
            PauseLayer.Visible = true;
            EndLevelUnlockLayer.Visible = true;
            if (mPlayerStatHudInstance.Parent == null)
            {
                mPlayerStatHudInstance.CopyAbsoluteToRelative();
                mPlayerStatHudInstance.RelativeZ += -40f;
                mPlayerStatHudInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            PlayerStatHudInstance.MoneyValue = (long)(1f);
            if (PlayerStatHudInstance.Parent == null)
            {
                PlayerStatHudInstance.X = 0f;
            }
            else
            {
                PlayerStatHudInstance.RelativeX = 0f;
            }
            if (PlayerStatHudInstance.Parent == null)
            {
                PlayerStatHudInstance.Y = 0f;
            }
            else
            {
                PlayerStatHudInstance.RelativeY = 0f;
            }
            if (DebugDisplayInstance.Parent == null)
            {
                DebugDisplayInstance.CopyAbsoluteToRelative();
                DebugDisplayInstance.RelativeZ += -40f;
                DebugDisplayInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (SelectTargetDisplayInstance.Parent == null)
            {
                SelectTargetDisplayInstance.CopyAbsoluteToRelative();
                SelectTargetDisplayInstance.RelativeZ += -40f;
                SelectTargetDisplayInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (SelectTargetDisplayInstance.Parent == null)
            {
                SelectTargetDisplayInstance.Y = 90f;
            }
            else
            {
                SelectTargetDisplayInstance.RelativeY = 90f;
            }
            if (mPauseButton.Parent == null)
            {
                mPauseButton.CopyAbsoluteToRelative();
                mPauseButton.RelativeZ += -40f;
                mPauseButton.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (PauseButton.Parent == null)
            {
                PauseButton.X = 345f;
            }
            else
            {
                PauseButton.RelativeX = 345f;
            }
            if (PauseButton.Parent == null)
            {
                PauseButton.Y = -200f;
            }
            else
            {
                PauseButton.RelativeY = -200f;
            }
            if (mBuildMenuInstance.Parent == null)
            {
                mBuildMenuInstance.CopyAbsoluteToRelative();
                mBuildMenuInstance.RelativeZ += -40f;
                mBuildMenuInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            BuildMenuInstance.Visible = false;
            if (mBuildButton.Parent == null)
            {
                mBuildButton.CopyAbsoluteToRelative();
                mBuildButton.RelativeZ += -40f;
                mBuildButton.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (BuildButton.Parent == null)
            {
                BuildButton.X = -350f;
            }
            else
            {
                BuildButton.RelativeX = -350f;
            }
            if (BuildButton.Parent == null)
            {
                BuildButton.Y = -190f;
            }
            else
            {
                BuildButton.RelativeY = -190f;
            }
            if (mDialogBoxInstance.Parent == null)
            {
                mDialogBoxInstance.CopyAbsoluteToRelative();
                mDialogBoxInstance.RelativeZ += -40f;
                mDialogBoxInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            DialogBoxInstance.Visible = false;
            if (mTutorialArrowInstance.Parent == null)
            {
                mTutorialArrowInstance.CopyAbsoluteToRelative();
                mTutorialArrowInstance.RelativeZ += -40f;
                mTutorialArrowInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            TutorialArrowInstance.Visible = false;
            if (mTutorialArrowInstance3.Parent == null)
            {
                mTutorialArrowInstance3.CopyAbsoluteToRelative();
                mTutorialArrowInstance3.RelativeZ += -40f;
                mTutorialArrowInstance3.AttachTo(FlatRedBall.Camera.Main, false);
            }
            TutorialArrowInstance3.Visible = false;
            if (mTutorialArrowInstance2.Parent == null)
            {
                mTutorialArrowInstance2.CopyAbsoluteToRelative();
                mTutorialArrowInstance2.RelativeZ += -40f;
                mTutorialArrowInstance2.AttachTo(FlatRedBall.Camera.Main, false);
            }
            TutorialArrowInstance2.Visible = false;
            if (mYouCanBuildArrowInstance.Parent == null)
            {
                mYouCanBuildArrowInstance.CopyAbsoluteToRelative();
                mYouCanBuildArrowInstance.RelativeZ += -40f;
                mYouCanBuildArrowInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            YouCanBuildArrowInstance.Visible = false;
            if (mMiniMapInstance.Parent == null)
            {
                mMiniMapInstance.CopyAbsoluteToRelative();
                mMiniMapInstance.RelativeZ += -40f;
                mMiniMapInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (MiniMapInstance.Parent == null)
            {
                MiniMapInstance.Y = -204f;
            }
            else
            {
                MiniMapInstance.RelativeY = -204f;
            }
            if (MiniMapInstance.Parent == null)
            {
                MiniMapInstance.X = 0f;
            }
            else
            {
                MiniMapInstance.RelativeX = 0f;
            }
            if (FogOfWarInstance.Parent == null)
            {
                FogOfWarInstance.X = -1000f;
            }
            else
            {
                FogOfWarInstance.RelativeX = -1000f;
            }
            if (BuildingCompletionNotificationEntityInstance.Parent == null)
            {
                BuildingCompletionNotificationEntityInstance.CopyAbsoluteToRelative();
                BuildingCompletionNotificationEntityInstance.RelativeZ += -40f;
                BuildingCompletionNotificationEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (PauseMenuInstance.Parent == null)
            {
                PauseMenuInstance.CopyAbsoluteToRelative();
                PauseMenuInstance.RelativeZ += -40f;
                PauseMenuInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (OkCancelWindowInstance.Parent == null)
            {
                OkCancelWindowInstance.CopyAbsoluteToRelative();
                OkCancelWindowInstance.RelativeZ += -40f;
                OkCancelWindowInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            OkCancelWindowInstance.Visible = false;
            if (OkCancelWindowInstance.Parent == null)
            {
                OkCancelWindowInstance.Y = 70f;
            }
            else
            {
                OkCancelWindowInstance.RelativeY = 70f;
            }
            if (OkCancelWindowInstance.Parent == null)
            {
                OkCancelWindowInstance.X = 0f;
            }
            else
            {
                OkCancelWindowInstance.RelativeX = 0f;
            }
            if (mEndLevelEntityInstance.Parent == null)
            {
                mEndLevelEntityInstance.CopyAbsoluteToRelative();
                mEndLevelEntityInstance.RelativeZ += -40f;
                mEndLevelEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            EndLevelEntityInstance.Visible = false;
            ObjectiveStatusList.Add(ObjectiveStatusInstance);
            if (mObjectiveStatusInstance.Parent == null)
            {
                mObjectiveStatusInstance.CopyAbsoluteToRelative();
                mObjectiveStatusInstance.RelativeZ += -40f;
                mObjectiveStatusInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            ObjectiveStatusInstance.Visible = false;
            if (ObjectiveStatusInstance.Parent == null)
            {
                ObjectiveStatusInstance.X = 330f;
            }
            else
            {
                ObjectiveStatusInstance.RelativeX = 330f;
            }
            if (ObjectiveStatusInstance.Parent == null)
            {
                ObjectiveStatusInstance.Y = 100f;
            }
            else
            {
                ObjectiveStatusInstance.RelativeY = 100f;
            }
            ObjectiveStatusList.Add(ObjectiveStatusInstance2);
            if (mObjectiveStatusInstance2.Parent == null)
            {
                mObjectiveStatusInstance2.CopyAbsoluteToRelative();
                mObjectiveStatusInstance2.RelativeZ += -40f;
                mObjectiveStatusInstance2.AttachTo(FlatRedBall.Camera.Main, false);
            }
            ObjectiveStatusInstance2.Visible = false;
            if (ObjectiveStatusInstance2.Parent == null)
            {
                ObjectiveStatusInstance2.X = 330f;
            }
            else
            {
                ObjectiveStatusInstance2.RelativeX = 330f;
            }
            if (ObjectiveStatusInstance2.Parent == null)
            {
                ObjectiveStatusInstance2.Y = 40f;
            }
            else
            {
                ObjectiveStatusInstance2.RelativeY = 40f;
            }
            ObjectiveStatusList.Add(ObjectiveStatusInstance3);
            if (mObjectiveStatusInstance3.Parent == null)
            {
                mObjectiveStatusInstance3.CopyAbsoluteToRelative();
                mObjectiveStatusInstance3.RelativeZ += -40f;
                mObjectiveStatusInstance3.AttachTo(FlatRedBall.Camera.Main, false);
            }
            ObjectiveStatusInstance3.Visible = false;
            if (ObjectiveStatusInstance3.Parent == null)
            {
                ObjectiveStatusInstance3.X = 330f;
            }
            else
            {
                ObjectiveStatusInstance3.RelativeX = 330f;
            }
            if (ObjectiveStatusInstance3.Parent == null)
            {
                ObjectiveStatusInstance3.Y = -20f;
            }
            else
            {
                ObjectiveStatusInstance3.RelativeY = -20f;
            }
            if (mTransitionEntityInstance.Parent == null)
            {
                mTransitionEntityInstance.CopyAbsoluteToRelative();
                mTransitionEntityInstance.RelativeZ += -40f;
                mTransitionEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            TransitionEntityInstance.Visible = false;
            if (mSkipButton.Parent == null)
            {
                mSkipButton.CopyAbsoluteToRelative();
                mSkipButton.RelativeZ += -40f;
                mSkipButton.AttachTo(FlatRedBall.Camera.Main, false);
            }
            SkipButton.DisplayText = LocalizationManager.Translate("T_Skip");
            if (SkipButton.Parent == null)
            {
                SkipButton.X = 260f;
            }
            else
            {
                SkipButton.RelativeX = 260f;
            }
            if (SkipButton.Parent == null)
            {
                SkipButton.Y = -190f;
            }
            else
            {
                SkipButton.RelativeY = -190f;
            }
            SkipButton.Visible = false;
            if (mDemoObject.Parent == null)
            {
                mDemoObject.CopyAbsoluteToRelative();
                mDemoObject.RelativeZ += -40f;
                mDemoObject.AttachTo(FlatRedBall.Camera.Main, false);
            }
            DemoObject.Visible = false;
            DemoObject.DisplayText = LocalizationManager.Translate("YEAH DUDE!!!!");
            if (mCreditsEntityInstance.Parent == null)
            {
                mCreditsEntityInstance.CopyAbsoluteToRelative();
                mCreditsEntityInstance.RelativeZ += -40f;
                mCreditsEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            CreditsEntityInstance.Visible = false;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp()
        {
            CameraSetup.ResetCamera(SpriteManager.Camera);
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            if (FogOfWarLayer != null)
            {
                SpriteManager.RemoveLayer(FogOfWarLayer);
            }
            if (HudLayer != null)
            {
                SpriteManager.RemoveLayer(HudLayer);
            }
            if (BuildScreenLayer != null)
            {
                SpriteManager.RemoveLayer(BuildScreenLayer);
            }
            if (AboveBuildScreenLayer != null)
            {
                SpriteManager.RemoveLayer(AboveBuildScreenLayer);
            }
            if (DialogBoxLayer != null)
            {
                SpriteManager.RemoveLayer(DialogBoxLayer);
            }
            if (PauseLayer != null)
            {
                SpriteManager.RemoveLayer(PauseLayer);
            }
            if (EndLevelUnlockLayer != null)
            {
                SpriteManager.RemoveLayer(EndLevelUnlockLayer);
            }
            if (TransitionEntityLayer != null)
            {
                SpriteManager.RemoveLayer(TransitionEntityLayer);
            }
            if (AboveTransitionEntityLayer != null)
            {
                SpriteManager.RemoveLayer(AboveTransitionEntityLayer);
            }
            PlayerStatHudInstance.RemoveFromManagers();
            UnitAndAbilityIconStrip.RemoveFromManagers();
            for (int i = CreepList.Count - 1; i > -1; i--)
            {
                CreepList[i].Destroy();
            }
            for (int i = BuildingList.Count - 1; i > -1; i--)
            {
                BuildingList[i].Destroy();
            }
            for (int i = PoisonCloudList.Count - 1; i > -1; i--)
            {
                PoisonCloudList[i].Destroy();
            }
            for (int i = ProjectileList.Count - 1; i > -1; i--)
            {
                ProjectileList[i].Destroy();
            }
            DebugDisplayInstance.RemoveFromManagers();
            SelectTargetDisplayInstance.RemoveFromManagers();
            PauseButton.RemoveFromManagers();
            BuildMenuInstance.RemoveFromManagers();
            BuildButton.RemoveFromManagers();
            DialogBoxInstance.RemoveFromManagers();
            TutorialArrowInstance.RemoveFromManagers();
            TutorialArrowInstance3.RemoveFromManagers();
            TutorialArrowInstance2.RemoveFromManagers();
            YouCanBuildArrowInstance.RemoveFromManagers();
            MiniMapInstance.RemoveFromManagers();
            FogOfWarInstance.RemoveFromManagers();
            BuildingCompletionNotificationEntityInstance.RemoveFromManagers();
            for (int i = IconWithNumberList.Count - 1; i > -1; i--)
            {
                IconWithNumberList[i].Destroy();
            }
            PauseMenuInstance.RemoveFromManagers();
            OkCancelWindowInstance.RemoveFromManagers();
            EndLevelEntityInstance.RemoveFromManagers();
            if (EnvironmentScene != null)
            {
                EnvironmentScene.RemoveFromManagers(false);
            }
            for (int i = DeadBuildings.Count - 1; i > -1; i--)
            {
                DeadBuildings[i].Destroy();
            }
            for (int i = ObjectiveStatusList.Count - 1; i > -1; i--)
            {
                ObjectiveStatusList[i].Destroy();
            }
            CameraControllerInstance.RemoveFromManagers();
            TransitionEntityInstance.RemoveFromManagers();
            SkipButton.RemoveFromManagers();
            for (int i = Props.Count - 1; i > -1; i--)
            {
                SpriteManager.RemoveSprite(Props[i]);
            }
            DemoObject.RemoveFromManagers();
            CreditsEntityInstance.RemoveFromManagers();
        }
	}
}
