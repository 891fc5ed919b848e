/*
 * Drives the game screen's per-frame update and its teardown. Activity updates the HUD, entity
 * lists and menus each frame, then calls the base screen, then the custom logic, then the
 * environment scene. While paused it updates only a subset of HUD, menu, camera and skip objects,
 * so gameplay entities and tweeners freeze. Destroy releases the emitter, map objects and other
 * fields, removes layers, destroys entities and props, and finishes with the base and custom
 * destroy hooks. While entities are destroyed, every entity list is switched to one-way, and they
 * are all switched back before base.Destroy runs.
 */
using Microsoft.Xna.Framework.Audio;
using System.Collections.Generic;
using System;
using System.Linq;
using FlatRedBall.Audio;
using NewBaron.DataTypes;
using NewBaron.Entities;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GeneralGui;
using NewBaron.Factories;
using NewBaron.Managers;
using NewBaron.Screens.ScreenInterfaces;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using FlatRedBall.TileGraphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Graphics.Particle;
using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using Color = Microsoft.Xna.Framework.Color;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace NewBaron.Screens
{
	public partial class GameScreen : FlatRedBall.Screens.Screen, ITimedLogicScreen, IGameScreen, IDialogBoxContainer, ITutorialArrowContainer
	{

		/// <summary>
		/// Runs once per frame. Every object updated in the paused branch is also updated when not
		/// paused, so pausing only removes work. The base and custom steps at the end run in both
		/// states.
		/// </summary>
		public override void Activity (bool firstTimeCalled)
		{
			// Gameplay objects update only in this branch: creeps, buildings, clouds, projectiles,
			// fog of war, icons, dead buildings, objectives, transition, demo and credits, plus
			// both tweeners.
			if (!IsPaused)
			{
                PlayerStatHudInstance.Activity();

				UnitAndAbilityIconStrip.Activity();

                // The loop walks from the end so that removals behind the cursor don't shift
                // entries not yet visited. Example: with 5 creeps, if creep 4's Activity destroys
                // three others, Count drops to 2. The bound check then skips i = 3 and i = 2 and
                // resumes at i = 1.
                for (int i = this.CreepList.Count - 1; i > -1; i--)
                {
                    if (i < this.CreepList.Count)
                    {
                        // We do the extra if-check because activity could destroy any number of entities

                        this.CreepList[i].Activity();
                    }
                }

                // Buildings get the same reverse walk with a bound check, for the same reason as
                // creeps.
                for (int i = this.BuildingList.Count - 1; i > -1; i--)
                {
                    if (i < this.BuildingList.Count)
                    {
                        // We do the extra if-check because activity could destroy any number of entities

                        this.BuildingList[i].Activity();
                    }
                }

                //Loop through Poison Clouds and call custom activity event
                for (int i = this.PoisonCloudList.Count - 1; i > -1; i--)
                {
                    // Clouds can be destroyed by their own or another cloud's Activity, so the
                    // index is checked against the current Count, not the starting one.
                    if (i < this.PoisonCloudList.Count)
                    {
                        // We do the extra if-check because activity could destroy any number of entities

                        this.PoisonCloudList[i].Activity();
                    }
                }

                //Loop through projectile list and call custom activity event
                for (int i = this.ProjectileList.Count - 1; i > -1; i--)
                {
                    // Projectiles are updated after creeps and buildings, so they see this frame's
                    // positions and removals of those entities.
                    if (i < this.ProjectileList.Count)
                    {
                        // We do the extra if-check because activity could destroy any number of entities

                        this.ProjectileList[i].Activity();
                    }
                }
								
				DebugDisplayInstance.Activity();
				
				SelectTargetDisplayInstance.Activity();
				
				PauseButton.Activity();
				
				BuildMenuInstance.Activity();
				
				BuildButton.Activity();
				
				DialogBoxInstance.Activity();
				
				TutorialArrowInstance.Activity();
				
				TutorialArrowInstance3.Activity();
				
				TutorialArrowInstance2.Activity();
				
				YouCanBuildArrowInstance.Activity();

                MiniMapInstance.Activity();

                // Fog of war is updated only when not paused, unlike the minimap just above it.
                FogOfWarInstance.Activity();
								
				BuildingCompletionNotificationEntityInstance.Activity();

                // Icons use the same reverse, bound-checked walk as the gameplay lists.
                for (int i = this.IconWithNumberList.Count - 1; i > -1; i--)
                {
                    if (i < this.IconWithNumberList.Count)
                    {
                        // We do the extra if-check because activity could destroy any number of entities

                        this.IconWithNumberList[i].Activity();
                    }
                }
								
				PauseMenuInstance.Activity();
				
				OkCancelWindowInstance.Activity();
				
				EndLevelEntityInstance.Activity();

                // Dead buildings are updated in their own list, separate from BuildingList, using
                // the same bound-checked reverse walk.
                for (int i = this.DeadBuildings.Count - 1; i > -1; i--)
                {
                    if (i < this.DeadBuildings.Count)
                    {
                        // We do the extra if-check because activity could destroy any number of entities

                        this.DeadBuildings[i].Activity();
                    }
                }

                for (int i = this.ObjectiveStatusList.Count - 1; i > -1; i--)
                {
                    if (i < this.ObjectiveStatusList.Count)
                    {
                        // We do the extra if-check because activity could destroy any number of entities

                        this.ObjectiveStatusList[i].Activity();
                    }
                }
						
				// The camera controller runs in both branches, so the camera can still be driven
				// while the game is paused.
				CameraControllerInstance.Activity();
				
				TransitionEntityInstance.Activity();
				
				SkipButton.Activity();

                DemoObject.Activity();
				
				CreditsEntityInstance.Activity();

				// Both tweeners advance by the frame's elapsed seconds only here, so any tween
				// stays frozen for as long as the screen is paused.
				mVariableStateTweener.Update(TimeManager.SecondDifference);

				mPauseCategoryTweener.Update(TimeManager.SecondDifference);
			}
			else
			{
				// The paused branch repeats the calls for objects that must keep responding during
				// a pause. The order matches their order in the unpaused branch.
				PlayerStatHudInstance.Activity();

                UnitAndAbilityIconStrip.Activity();

                PauseButton.Activity();

                BuildMenuInstance.Activity();

                BuildButton.Activity();

                DialogBoxInstance.Activity();

                TutorialArrowInstance.Activity();

                TutorialArrowInstance3.Activity();

                TutorialArrowInstance2.Activity();

                YouCanBuildArrowInstance.Activity();

                MiniMapInstance.Activity();

                PauseMenuInstance.Activity();

                OkCancelWindowInstance.Activity();

                EndLevelEntityInstance.Activity();

                CameraControllerInstance.Activity();

                SkipButton.Activity();
			}
			

            // The base screen activity runs after the screen's own objects, in both the paused and
            // unpaused states.
            base.Activity(firstTimeCalled);

            // Custom logic is skipped once the screen reports that its activity is finished. Code
            // in CustomActivity cannot count on running on a screen's final frame.
            if (!this.IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }


            // The environment scene is managed every frame whatever the pause state, but only if
            // one has been assigned.
            if (EnvironmentScene != null)
                EnvironmentScene.ManageAll();
		}

		/// <summary>
		/// The order matters: pooled factories first, then emitter and map data, then list modes
		/// and layers, then entities. The base and custom destroy hooks run last, after everything
		/// else is released.
		/// </summary>
		public override void Destroy()
		{
            // The factories are destroyed before the lists are touched, so they are gone before
            // any entity in the lists is destroyed.
            PoisonCloudFactory.Destroy();
			IconWithNumberFactory.Destroy();
			
			if (mSmokePuffEmitter != null)
			{
				// This branch is taken only when the screen unloads its own non-global content
				// manager. The argument passed on the next line is therefore always true here.
				if (this.UnloadsContentManagerWhenDestroyed && ContentManagerName != FlatRedBallServices.GlobalContentManager)
				{
					mSmokePuffEmitter.RemoveFromManagers(ContentManagerName != FlatRedBallServices.GlobalContentManager);
				}
				else if (mSmokePuffEmitter != null)
				{
					// When content is shared or kept, the emitter is removed without unloading its
					// content.
					mSmokePuffEmitter.RemoveFromManagers(false);
				}
				
				
				// The emitter reference is cleared only when its content is unloaded. Otherwise
				// the emitter is kept but made one-way.
				if (this.UnloadsContentManagerWhenDestroyed && ContentManagerName != FlatRedBallServices.GlobalContentManager)
				{
					mSmokePuffEmitter = null;
				}
				else
				{
					mSmokePuffEmitter.MakeOneWay();
				}
			}
			// Each map object with a Destroy call is destroyed before its reference is cleared.
			// The info fields that follow are only set to null.
			if (mBeach01 != null)
			{
				mBeach01.Destroy();
				mBeach01 = null;
			}
			if (mBeach01AnimationInfo != null)
			{
				mBeach01AnimationInfo = null;
			}
			if (mBeach01LayerInfo != null)
			{
				mBeach01LayerInfo = null;
			}
			if (mBeach02 != null)
			{
				mBeach02.Destroy();
				mBeach02 = null;
			}
			// Layer info fields such as this one are cleared without a null check, because
			// assigning null is harmless whether or not a value was set.
			Beach02LayerInfo = null;
			if (mBeach03 != null)
			{
				mBeach03.Destroy();
				mBeach03 = null;
			}
			Beach03LayerInfo = null;
			if (mBeach04 != null)
			{
				mBeach04.Destroy();
				mBeach04 = null;
			}
			Beach04LayerInfo = null;
			if (mBeach05 != null)
			{
				mBeach05.Destroy();
				mBeach05 = null;
			}
			Beach05LayerInfo = null;
			if (mBlueprintLevel != null)
			{
				mBlueprintLevel.Destroy();
				mBlueprintLevel = null;
			}
			BlueprintLevelLayerInfo = null;
			if (mCave01 != null)
			{
				mCave01.Destroy();
				mCave01 = null;
			}
			if (mCave01LayerInfo != null)
			{
				mCave01LayerInfo = null;
			}
			if (mForest01 != null)
			{
				mForest01.Destroy();
				mForest01 = null;
			}
			Forest01LayerInfo = null;
			if (mWaterfall01 != null)
			{
				mWaterfall01.Destroy();
				mWaterfall01 = null;
			}
			Waterfall01LayerInfo = null;
			if (mDesert02 != null)
			{
				mDesert02.Destroy();
				mDesert02 = null;
			}
			Desert02LayerInfo = null;
			if (mForest02 != null)
			{
				mForest02.Destroy();
				mForest02 = null;
			}
			Forest02LayerInfo = null;
			if (mBeach06 != null)
			{
				mBeach06.Destroy();
				mBeach06 = null;
			}
			Beach06LayerInfo = null;
			if (mExtended01 != null)
			{
				mExtended01.Destroy();
				mExtended01 = null;
			}
			Extended01LayerInfo = null;
			if (mShip01 != null)
			{
				mShip01.Destroy();
				mShip01 = null;
			}
			Ship01LayerInfo = null;
			if (mSnow01 != null)
			{
				mSnow01.Destroy();
				mSnow01 = null;
			}
			Snow01LayerInfo = null;
			if (mDesert03 != null)
			{
				mDesert03.Destroy();
				mDesert03 = null;
			}
			Desert03LayerInfo = null;
			if (mCave02 != null)
			{
				mCave02.Destroy();
				mCave02 = null;
			}
			Cave02LayerInfo = null;
			if (mCave03 != null)
			{
				mCave03.Destroy();
				mCave03 = null;
			}
			Cave03LayerInfo = null;
			if (mSnow02 != null)
			{
				mSnow02.Destroy();
				mSnow02 = null;
			}
			Snow02LayerInfo = null;
			if (mCave04 != null)
			{
				mCave04.Destroy();
				mCave04 = null;
			}
			Cave04LayerInfo = null;
			if (mSnow03 != null)
			{
				mSnow03.Destroy();
				mSnow03 = null;
			}
			Snow03LayerInfo = null;
			if (mDesert04 != null)
			{
				mDesert04.Destroy();
				mDesert04 = null;
			}
			Desert04LayerInfo = null;
			if (mDesert05 != null)
			{
				mDesert05.Destroy();
				mDesert05 = null;
			}
			Desert05LayerInfo = null;
			if (mWaterfall02 != null)
			{
				mWaterfall02.Destroy();
				mWaterfall02 = null;
			}
			Waterfall02LayerInfo = null;
			if (mMountain01 != null)
			{
				mMountain01.Destroy();
				mMountain01 = null;
			}
			Mountain01LayerInfo = null;
			if (mShip03 != null)
			{
				mShip03.Destroy();
				mShip03 = null;
			}
			Ship03LayerInfo = null;
			if (mShip02 != null)
			{
				mShip02.Destroy();
				mShip02 = null;
			}
			Ship02LayerInfo = null;
			if (mCave05 != null)
			{
				mCave05.Destroy();
				mCave05 = null;
			}
			Cave05LayerInfo = null;
			if (mDesert01 != null)
			{
				mDesert01.Destroy();
				mDesert01 = null;
			}
			Desert01LayerInfo = null;
			if (mCrypt01 != null)
			{
				mCrypt01.Destroy();
				mCrypt01 = null;
			}
			Crypt01LayerInfo = null;
			if (mCrypt02 != null)
			{
				mCrypt02.Destroy();
				mCrypt02 = null;
			}
			Crypt02LayerInfo = null;
			// These fields own no Destroy call here, so the screen only drops its references to
			// them.
			PropsAnimations = null;
			Hit = null;
			ShipCrashPlaceHolder = null;
			rain_loop = null;
			thunder_1 = null;
			thunder_2 = null;
			thunder_3 = null;
			shot_ability = null;
			heal = null;
			spring_boing = null;
			waterSplash = null;
			rustling = null;
			large_explode = null;
			med_explode = null;
			glassbreak = null;
			grow1 = null;
			haha1 = null;
			// Credits follow the same destroy-then-null pattern as the map objects above.
			if (mCredits != null)
			{
				mCredits.Destroy();
				mCredits = null;
			}
			CreditsLayerInfo = null;
			noooo = null;
			
			// Every entity and prop list is switched to one-way before the destroy loops below.
			// Each one is switched back to two-way at the end, so the two sets of calls must stay
			// paired.
			this.CreepList.MakeOneWay();
			
			this.BuildingList.MakeOneWay();
			
			this.PoisonCloudList.MakeOneWay();
			
			this.ProjectileList.MakeOneWay();
			
			this.IconWithNumberList.MakeOneWay();
			
			this.DeadBuildings.MakeOneWay();
			
			this.ObjectiveStatusList.MakeOneWay();
			
			this.Props.MakeOneWay();
			
			// Each layer is removed from the sprite manager only if it was created. Missing layers
			// are skipped.
			if (FogOfWarLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(FogOfWarLayer);
			}
			if (HudLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(HudLayer);
			}
			if (BuildScreenLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(BuildScreenLayer);
			}
			if (AboveBuildScreenLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(AboveBuildScreenLayer);
			}
			if (DialogBoxLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(DialogBoxLayer);
			}
			if (PauseLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(PauseLayer);
			}
			if (EndLevelUnlockLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(EndLevelUnlockLayer);
			}
			if (TransitionEntityLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(TransitionEntityLayer);
			}
			if (AboveTransitionEntityLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(AboveTransitionEntityLayer);
			}
			
			// Single entities are destroyed and then detached, each guarded by a null check.
			if (PlayerStatHudInstance != null)
			{
				PlayerStatHudInstance.Destroy();
				PlayerStatHudInstance.Detach();
			}
			if (UnitAndAbilityIconStrip != null)
			{
				UnitAndAbilityIconStrip.Destroy();
				UnitAndAbilityIconStrip.Detach();
			}
			
			// Entity lists are destroyed from the last index down to 0, with no bound check,
			// unlike the walks in Activity.
			for (int i = this.CreepList.Count - 1; i > -1; i--)
			{
				this.CreepList[i].Destroy();
			}
			for (int i = this.BuildingList.Count - 1; i > -1; i--)
			{
				this.BuildingList[i].Destroy();
			}
			for (int i = this.PoisonCloudList.Count - 1; i > -1; i--)
			{
				this.PoisonCloudList[i].Destroy();
			}
			for (int i = this.ProjectileList.Count - 1; i > -1; i--)
			{
				this.ProjectileList[i].Destroy();
			}
			if (DebugDisplayInstance != null)
			{
				DebugDisplayInstance.Destroy();
				DebugDisplayInstance.Detach();
			}
			
			if (SelectTargetDisplayInstance != null)
			{
				SelectTargetDisplayInstance.Destroy();
				SelectTargetDisplayInstance.Detach();
			}
			
			if (PauseButton != null)
			{
				PauseButton.Destroy();
				PauseButton.Detach();
			}
			
			if (BuildMenuInstance != null)
			{
				BuildMenuInstance.Destroy();
				BuildMenuInstance.Detach();
			}
			
			if (BuildButton != null)
			{
				BuildButton.Destroy();
				BuildButton.Detach();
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
			
			if (TutorialArrowInstance3 != null)
			{
				TutorialArrowInstance3.Destroy();
				TutorialArrowInstance3.Detach();
			}
			
			if (TutorialArrowInstance2 != null)
			{
				TutorialArrowInstance2.Destroy();
				TutorialArrowInstance2.Detach();
			}
			
			if (YouCanBuildArrowInstance != null)
			{
				YouCanBuildArrowInstance.Destroy();
				YouCanBuildArrowInstance.Detach();
			}

            if (MiniMapInstance != null)
            {
                MiniMapInstance.Destroy();
                MiniMapInstance.Detach();
            }

            if (FogOfWarInstance != null)
            {
                FogOfWarInstance.Destroy();
                FogOfWarInstance.Detach();
            }
			
			if (BuildingCompletionNotificationEntityInstance != null)
			{
				BuildingCompletionNotificationEntityInstance.Destroy();
				BuildingCompletionNotificationEntityInstance.Detach();
			}
			
			// Icons are destroyed in the same reverse order as the other entity lists.
			for (int i = this.IconWithNumberList.Count - 1; i > -1; i--)
			{
				this.IconWithNumberList[i].Destroy();
			}
			
			if (PauseMenuInstance != null)
			{
				PauseMenuInstance.Destroy();
				PauseMenuInstance.Detach();
			}
			
			if (OkCancelWindowInstance != null)
			{
				OkCancelWindowInstance.Destroy();
				OkCancelWindowInstance.Detach();
			}
			
			if (EndLevelEntityInstance != null)
			{
				EndLevelEntityInstance.Destroy();
				EndLevelEntityInstance.Detach();
			}

            // The scene is removed from the managers, and its content is unloaded only when the
            // screen's content manager is not the global one.
            if (EnvironmentScene != null)
                EnvironmentScene.RemoveFromManagers(ContentManagerName != FlatRedBallServices.GlobalContentManager);
			
			for (int i = this.DeadBuildings.Count - 1; i > -1; i--)
			{
				this.DeadBuildings[i].Destroy();
			}
			for (int i = this.ObjectiveStatusList.Count - 1; i > -1; i--)
			{
				this.ObjectiveStatusList[i].Destroy();
			}
			
			if (CameraControllerInstance != null)
			{
				CameraControllerInstance.Destroy();
				CameraControllerInstance.Detach();
			}
			
			if (TransitionEntityInstance != null)
			{
				TransitionEntityInstance.Destroy();
				TransitionEntityInstance.Detach();
			}
			
			if (SkipButton != null)
			{
				SkipButton.Destroy();
				SkipButton.Detach();
			}
			
			// Props are plain sprites, not entities, so they are removed through the sprite
			// manager instead of a Destroy call.
			for (int i = Props.Count - 1; i > -1; i--)
			{
                Sprite item = Props[i];
			    SpriteManager.RemoveSprite(item);
			}

            if (DemoObject != null)
            {
                DemoObject.Destroy();
                DemoObject.Detach();
            }
			
			if (CreditsEntityInstance != null)
			{
				CreditsEntityInstance.Destroy();
				CreditsEntityInstance.Detach();
			}
			// The lists are restored to two-way only after every entity and prop has been
			// destroyed or removed.
			this.CreepList.MakeTwoWay();
			
			this.BuildingList.MakeTwoWay();
			
			this.PoisonCloudList.MakeTwoWay();
			
			this.ProjectileList.MakeTwoWay();
			
			this.IconWithNumberList.MakeTwoWay();
			
			this.DeadBuildings.MakeTwoWay();
			
			this.ObjectiveStatusList.MakeTwoWay();
			
			this.Props.MakeTwoWay();
			
			// The base screen is destroyed before CustomDestroy runs. Custom teardown code
			// therefore sees a screen whose generated objects are already released.
			base.Destroy();
			
			CustomDestroy();
		}
	}
}
