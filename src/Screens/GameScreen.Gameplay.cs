/*
 * Runs the battle side of the game screen: casting abilities on the creep under the cursor,
 * creating and removing buildings for both teams, and closing out a level. Before a cast,
 * GetCanPerformAbility finds a target through GetCreepCursorIsOverForAbility, which uses
 * FindCreepToDoDamageTo for the player team. PerformAbility then charges energy, applies the
 * effect, spawns any entity and notifies every creep's abilities. CreateNewBuilding adds a
 * building to its team list and to BuildingList, and hooks OnBuildingComplete and OnBuildingDying
 * so later events update those same lists. Ending a level calls ShowEndLevelUi first, which awards
 * bonuses and builds research from UnitsKilled, and then ExitLevel, which saves the profile and
 * picks the next screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using FlatRedBall.Graphics;
using NewBaron.Entities.GeneralGui.BuildMenu;
using FlatRedBall.Audio;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using FlatRedBall.Gui;
using FlatRedBall.Glue.StateInterpolation;
using NewBaron.Data;
using NewBaron.DataTypes;
using ListExtensionMethods = FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase>;

namespace NewBaron.Screens
{
    public partial class GameScreen : FlatRedBall.Screens.Screen, ScreenInterfaces.ITimedLogicScreen, IGameScreen, ScreenInterfaces.IDialogBoxContainer, ScreenInterfaces.ITutorialArrowContainer
    {
        /// <summary>
        /// Holds one kill record per enemy type. SetForceUnlock adds records,
        /// AwardBonusForFinishingSilverOrGold raises their counts, and GetLevelResearchInstance
        /// reads them to build the end-of-level research.
        /// </summary>
        public List<NewBaron.DataTypes.EnemySpecificKillInfo> UnitsKilled
        {
            get;
            private set;
        }

        #region Properties

        /// <summary>
        /// Leaves this property out when the object is XML-serialized.
        /// </summary>
        [XmlIgnore]
        public NewBaron.Timing.DelayContainer DelayContainer { get; private set; }

        public bool HasLevelEnded { get; set; }

        public bool ShowBuildingNotifications { get; set; }

        /// <summary>
        /// Player buildings extend to the right. With PlayerBuildingStartX 100, two existing
        /// buildings and a spacing of 50, the next slot is 100 + 2 * 50 = 200.
        /// </summary>
        float NextPlayerBuildingX => PlayerBuildingStartX + mPlayerBuildings.Count * DistanceBetweenBuildings;

        /// <summary>
        /// Enemy buildings extend to the left. With EnemyBuildingStartX 500, three existing
        /// buildings and a spacing of 50, the next slot is 500 - 150 = 350. CreateNewBuilding reads
        /// this before it adds the building, so the first enemy building sits at the start X.
        /// </summary>
        float NextEnemyBuildingX => EnemyBuildingStartX - mEnemyBuildings.Count * DistanceBetweenBuildings;

        public double StoppedLogicTime { get; set; }

        /// <summary>
        /// Reads as stopped while the screen is paused, whatever the stored flag holds. The setter
        /// only writes the stored flag, so setting false during a pause still reads true until the
        /// pause ends.
        /// </summary>
        public bool IsLogicTimeStopped 
        {
            get
            {
                return mIsLogicTimeStopped || IsPaused;
            }
            set
            {
                mIsLogicTimeStopped = value;
            }
        }

        public bool IsGoldEarningStopped { get; set; }

        public bool IsEnergyEarningStopped { get; set; }

        public bool IsGoldEarningWhilePaused { get; set; }

        public bool IsEnergyEarningWhilePaused { get; set; }

        public PositionedObjectList<CreepBase> EnemyCreeps
        {
            get
            {
                return mEnemyCreeps;
            }
        }

        public PositionedObjectList<CreepBase> PlayerCreeps
        {
            get
            {
                return mPlayerCreeps;
            }
        }

        public PositionedObjectList<BuildingBase> PlayerBuildings
        {
            get
            {
                return mPlayerBuildings;
            }
        }

        public PositionedObjectList<BuildingBase> EnemyBuildings
        {
            get
            {
                return mEnemyBuildings;
            }
        }

        public List<string> KilledCreeps
        {
            get
            {
                return mKilledCreeps;
            }
        }

        public bool LoseIfPlayerHasNoBuildings { get; set; }

        /// <summary>
        /// The setter keeps three things in step: it forwards the flag to the build menu, shows or
        /// hides the HUD upgrade button, and refreshes every build-menu frame so the change appears
        /// right away.
        /// </summary>
        public bool AllowUpgradesPastFourRooms
        {
            get
            {
                return BuildMenuInstance.AllowUpgradesPastFourRooms;
            }
            set
            {
                BuildMenuInstance.AllowUpgradesPastFourRooms = value;
                PlayerStatHudInstance.UpgradeButtonVisible = value;
                BuildMenuInstance.RefreshAllFrames(false);
            }
        }

        public WinOrLoseOrPlaying WinOrLoseOrPlaying { get; set; }

        #endregion



        #region Methods

        #region public void Methods

        /// <summary>
        /// Applies an already-validated ability. It checks the heal rule, records the cast, and
        /// charges energy and cooldown for player casts. It then applies the effect to the target
        /// creep or at worldX, spawns any effect or placed entity, tracks the runtime ability, and
        /// notifies listeners. The order matters: the full-health check returns before any cost is
        /// paid.
        /// </summary>
        public void PerformAbility(NewBaron.DataTypes.AbilityInfo abilityInfo, NewBaron.Entities.GameScreen.CreepBase creepOver, ActionSource abilitySource, float worldX, float worldY)
        {
            // These three names only place an entity through the switch below and never get a
            // RuntimeAbility. GrowthSerum also gets none, because it changes the creep directly.
            var isInstantaneous = abilityInfo.Name == "LandMine" ||
                abilityInfo.Name == "Catapult" ||
                abilityInfo.Name == "MindControlFlower";

            NewBaron.Abilities.RuntimeAbility abilityInstance = null;

            if(isInstantaneous == false &&
                abilityInfo.Name != "GrowthSerum")
            {
                abilityInstance = new NewBaron.Abilities.RuntimeAbility(abilityInfo.Name);
            }

            // Can we do it?
            if (creepOver != null && MissingHealth(creepOver) == 0 &&
                abilityInfo.Duration == 0 && abilityInfo.BaseDamage < 0 &&
                abilityInfo.Name != "GrowthSerum")
            {
                // Only a pure heal is rejected: negative BaseDamage with no Duration, aimed at a
                // creep with no missing health. Because this returns before energy, cooldown or
                // the selection state is touched, the player keeps the ability selected and can
                // pick another unit.
                SelectTargetDisplayInstance.DisplayText = "Health already full.  Select another unit.";
                return;
            }

            ///////////////////////Early Out/////////////////////////
            ///////////////////////Early Out/////////////////////////
            ///////////////////////Early Out/////////////////////////
            mAbilitiesCastThisFrame.Add(mSelectedAbility);

            // If the source was the player, we need to turn off the state
            if (abilitySource == ActionSource.Player)
            {
                // Only player casts pay energy and start a cooldown. Casts from any other
                // ActionSource cost nothing here.
                GlobalData.ProfileManager.PlayerSave.InGameData.Energy -= GetAbilityCost(abilityInfo.Name);
                GlobalData.ProfileManager.PlayerSave.InGameData.SetCooldown(abilityInfo.Name, GetAbilityCooldown(abilityInfo.Name));

                CurrentState = VariableState.SelectTargetDisplayOff;
            }


            // A creep target takes the ability itself. With no target, a lasting ability is placed
            // at the given X and every creep within its radius is told it received a spell.
            if (creepOver != null)
            {
                // otherwise, do it
                if(abilityInfo.Name == "GrowthSerum")
                {
                    // A negative BaseDamage heals. For example, BaseDamage -20 adds 20 to
                    // CurrentHealth.
                    creepOver.InterpolateToState(
                        NewBaron.Entities.GameScreen.CreepBase.Growth.Big,
                        1);
                    creepOver.CurrentHealth += -abilityInfo.BaseDamage;
                }
                else
                {
                    creepOver.AddRuntimeAbility(abilityInstance);
                    // Parenting the ability to the creep makes it move with that creep.
                    abilityInstance.Parent = creepOver;
                }
                creepOver.OnReceiveSpell();
            }
            else if(!isInstantaneous && abilityInstance != null)
            {
                // Only X is set. The area check below uses the ability's Radius around that X, so
                // worldY plays no part in who is hit.
                abilityInstance.Position.X = worldX;

                for(int i = 0; i < CreepList.Count; i++)
                {
                    var creep = CreepList[i];

                    if(creep.IsInRange(abilityInstance.Position.X, abilityInstance.AbilityInfo.Radius))
                    {
                        creep.OnReceiveSpell();
                    }
                }
            }

            // Adds the visible or placed part of the cast. Placed entities copy their lifetime
            // from the ability's Duration. Sounds play only when sound effects are enabled.
            switch (abilityInfo.Name)
            {
                case "DirectDamageSpell":
                case "DirectDamageSpell2":
                    var entity = CreateSinglePlayEntity(worldX, worldY);
                    entity.CurrentState = NewBaron.Entities.GameScreen.SinglePlaySpriteEntity.VariableState.Shot;
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        ShotAbilityInstance.Play();
                    }
                    break;

                case "HoTSpell":
                    CreateBandaid();
                    if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                    {
                        HealInstance.Play();
                    }
                    break;
                case "LandMine":
                    var mine = CreateMine(0, worldX, null);
                    mine.Duration = abilityInfo.Duration;
                    break;
                case "Catapult":
                    var catapult = CreateCatapult(0, worldX, null);
                    catapult.Duration = abilityInfo.Duration;
                    break;
                case "Plant":
                    var plant = CreateStinkPlant(0, worldX, null);
                    plant.Duration = abilityInfo.Duration;
                    break;
                case "MindControlFlower":
                    var flower = CreateMindControlFlower(0, worldX, null);
                    flower.Duration = abilityInfo.Duration;
                    break;
            }

            // The new ability gets one update immediately and is then kept in mCurrentAbilities.
            if (abilityInstance != null)
            {
                abilityInstance.UpdateActivity();
                mCurrentAbilities.Add(abilityInstance);
            }

            // The selection is cleared only after it was recorded in mAbilitiesCastThisFrame
            // above.
            if (abilitySource == ActionSource.Player)
            {
                // Clear it out
                mSelectedAbility = null;
            }

            AbilityPerformed(abilityInfo, null);

            // Creep abilities are told about the cast at the current cursor position, not at the
            // worldX and worldY passed in.
            NotifyAllCreepAbilitiesOfCastSpell();

            CameraControllerInstance.PerformShake(abilityInfo.Shake);

        }

        /// <summary>
        /// Each creep's placed abilities are walked from last to first. A handler can then remove
        /// its own entry from CreepAbilitiesPlacedOnThis without the loop skipping the next one.
        /// </summary>
        private void NotifyAllCreepAbilitiesOfCastSpell()
        {
            var worldX = FlatRedBall.Gui.GuiManager.Cursor.WorldXAt(0);
            var worldY = FlatRedBall.Gui.GuiManager.Cursor.WorldYAt(0);

            for(int i = 0; i < CreepList.Count; i++)
            {
                var creep = CreepList[i];
                
                for(int j = creep.CreepAbilitiesPlacedOnThis.Count-1; j > -1; j--)
                {
                    var creepAbility = creep.CreepAbilitiesPlacedOnThis[j];
                    creepAbility.OnSpellCast(creep, worldX, worldY);
                }
            }
        }

        /// <summary>
        /// A creep counts as unboosted while its SizeMultiplier is below 1.005. So 1.004 passes and
        /// 1.006 is treated as already grown, which keeps GrowthSerum from stacking.
        /// </summary>
        private bool DoesntHaveGrowthSerum(NewBaron.Entities.GameScreen.CreepBase creep)
        {
            const float tolerance = 5f / 1000;
            return (creep.SizeMultiplier < 1 + tolerance);
        }

        private bool HasntBeenRevived(NewBaron.Entities.GameScreen.CreepBase creep)
        {
            return !creep.HasBeenRevived;
        }

        /// <summary>
        /// Sets canPerformAbility and the target creep from the ability's TargetType. Target types
        /// other than the three checked need no creep and always return true with creepOver null,
        /// so PerformAbility then takes its position-based path.
        /// </summary>
        private void GetCanPerformAbility(NewBaron.DataTypes.AbilityInfo abilityInfo, out bool canPerformAbility, out NewBaron.Entities.GameScreen.CreepBase creepOver)
        {
            canPerformAbility = false;
            creepOver = null;
            // GrowthSerum limits every search below to creeps that are not yet enlarged.
            Func<NewBaron.Entities.GameScreen.CreepBase, bool> predicate = null;

            if(abilityInfo.Name == "GrowthSerum")
            {
                predicate = DoesntHaveGrowthSerum;
            }

            if (abilityInfo.TargetType == NewBaron.DataTypes.TargetType.Self)
            {
                // Team 0 with burst 0 searches the player's creeps in least mode. A creep only
                // counts as burstable at zero or less health, so unless a candidate has that, the
                // hovered candidate with the highest CurrentHealth is chosen.
                creepOver = GetCreepCursorIsOverForAbility(0, 0, null, predicate);
                canPerformAbility = creepOver != null;
            }
            else if (abilityInfo.TargetType == NewBaron.DataTypes.TargetType.Hostile)
            {
                if (abilityInfo.Name == "DirectDamageSpell" || 
                    abilityInfo.Name == "DirectDamageSpell2")
                {
                    predicate = HasntBeenRevived;
                }
                // Team 1 searches enemy creeps and picks the hovered one with the most missing
                // health. Direct damage spells first try only creeps that have not been revived.
                creepOver = GetCreepCursorIsOverForAbility(1, abilityInfo.BaseDamage, null, predicate);
                // If every hovered enemy has already been revived, the search runs again with no
                // filter, so the shot still finds a target.
                if(creepOver == null &&
                    (abilityInfo.Name == "DirectDamageSpell" ||
                    abilityInfo.Name == "DirectDamageSpell2"))
                {
                    // no bullets for already-revived creeps
                    predicate = null;
                    creepOver = GetCreepCursorIsOverForAbility(1, abilityInfo.BaseDamage, null, predicate);
                }
                canPerformAbility = creepOver != null;
            }
            else if (abilityInfo.TargetType == NewBaron.DataTypes.TargetType.FriendlyAndHostile)
            {
                // Passing mCreepList keeps most mode for every team, so the hovered creep of
                // either side with the most missing health wins.
                creepOver = GetCreepCursorIsOverForAbility(-1, abilityInfo.BaseDamage, mCreepList, predicate);
                canPerformAbility = creepOver != null;
            }
            else
            {
                canPerformAbility = true;
            }
        }

        /// <summary>
        /// For example, MaximumHealth 100 and CurrentHealth 70 give 30.
        /// </summary>
        private float MissingHealth(CreepBase creepBase)
        {
            return creepBase.MaximumHealth - creepBase.CurrentHealth;
        }

        private NewBaron.Entities.GameScreen.CreepBase GetCreepCursorIsOverForAbility(int teamIndex, float burstDamage)
        {
            return GetCreepCursorIsOverForAbility(teamIndex, burstDamage, null ,null);
        }

        /// <summary>
        /// When no list is given, team 0 means player creeps searched in least mode, and any other
        /// index means enemy creeps searched in most mode. When a list is given, most mode is used.
        /// </summary>
        private NewBaron.Entities.GameScreen.CreepBase GetCreepCursorIsOverForAbility(
            int teamIndex, 
            float burstDamage, 
            ListExtensionMethods listToUse, 
            Func<CreepBase, bool> predicate)
        {
            MostOrLeast mostOrLeast = MostOrLeast.Most;
            if (listToUse == null)
            {
                if(teamIndex == 0)
                {
                    listToUse = PlayerCreeps;
                    mostOrLeast = MostOrLeast.Least;
                }
                else
                {
                    listToUse = EnemyCreeps;
                    mostOrLeast = MostOrLeast.Most;
                }
            }

            NewBaron.Entities.GameScreen.CreepBase creepFound = null;

            FlatRedBall.Gui.Cursor cursor = FlatRedBall.Gui.GuiManager.Cursor;

            if(mostOrLeast == MostOrLeast.Least)
            {
                // looking for least health but need enough health to do the burst damage

                // first, try to find one where burst will go through
                creepFound = FindCreepToDoDamageTo(burstDamage, listToUse, predicate, creepFound, cursor);

            }
            else
            {
                // Keeps the candidate with the greatest missing health. The comparison is strict,
                // so on a tie the earlier creep stays: missing health of 10, 40 and 40 selects the
                // first 40.
                for (int i = 0; i < listToUse.Count; i++)
                {
                    var creep = listToUse[i];

                    if (!IsAvailableAndCursorIsOn(cursor, creep))
                    {
                        continue;
                    }
                    // if burst and not burst capable, not valid
                    else if (predicate != null && !predicate.Invoke(creep))
                    {
                        continue;
                    }

                    // no creep
                    if (creepFound == null || MissingHealth(creepFound) < MissingHealth(creep))
                    {
                        creepFound = creep;
                    }

                }
            }
            return creepFound;
        }

        /// <summary>
        /// Returns the healthiest hovered creep that burstDamage can still kill, or the healthiest
        /// one overall if none can be killed. For creeps with health 80, 30 and 50 and burst 60,
        /// the search picks 80, then 30 because it is burstable, then 50 because it is healthier
        /// and still burstable. The result is 50 in any order. The caller passes creepFound as
        /// null.
        /// </summary>
        private static CreepBase FindCreepToDoDamageTo(float burstDamage, PositionedObjectList<CreepBase> listToUse, Func<CreepBase, bool> predicate, CreepBase creepFound, Cursor cursor)
        {
            bool burstChosen = false;

            for (int i = 0; i < listToUse.Count; i++)
            {
                var creep = listToUse[i];

                if (!IsAvailableAndCursorIsOn(cursor, creep))
                {
                    continue;
                }
                // if burst and not burst capable, not valid
                else if(predicate != null && !predicate.Invoke(creep))
                {
                    continue;
                }
                // A creep counts as burstable when burstDamage is at least its CurrentHealth.
                bool creepCanBurst = creep.CurrentHealth <= burstDamage;
                if (!burstChosen)
                {
                    // first one found
                    if (creepFound == null || creepFound.CurrentHealth < creep.CurrentHealth || creepCanBurst)
                    {
                        // Once a burstable creep is chosen, the else branch below takes over, so a
                        // healthier creep that cannot be burst no longer replaces it.
                        burstChosen = creepCanBurst;
                        creepFound = creep;
                    }
                }
                else
                {
                    // we have a bursting creep
                    if (creepFound.CurrentHealth < creep.CurrentHealth)
                    {
                        // creep shouldn't be burstable, because we already have a burstable creep chosen
                        if (creepCanBurst)
                        {
                            creepFound = creep;
                        }
                        else
                        {
                            // no change
                        }
                    }
                    else
                    {
                        // this one wasn't burstable and neither was creepFound, so no change
                    }
                }

            }

            return creepFound;
        }

        /// <summary>
        /// Dead and untargetable creeps are left out before the cursor hit test runs.
        /// </summary>
        private static bool IsAvailableAndCursorIsOn(Cursor cursor, CreepBase creep)
        {
            return !creep.IsDead &&
                        creep.EnemyInfo.AbilityTargetable &&
                        creep.HasCursorOver(cursor);
        }

        private NewBaron.Entities.GeneralGui.BuildMenu.IconFrame GetIconButtonForAbility(string abilityId)
        {
            // Finds the strip button whose action is PerformSpecial and whose id matches this
            // ability.
            return this.UnitAndAbilityIconStrip.GetButton(NewBaron.Entities.GeneralGui.BuildMenu.ButtonActionType.PerformSpecial, abilityId);
        }

        /// <summary>
        /// Direction.Right marks the player team. Losing a player building flags the icons for
        /// refresh. The flag named playerBuildingKilled is true only when an enemy building died
        /// and no enemy buildings remain.
        /// </summary>
        private void OnBuildingDying(BuildingBase buildingBase)
        {
            var playerBuildingKilled = false;
            if(buildingBase.Direction == Direction.Right)
            {
                mShouldUpdateIcons = true;
                this.PlayerBuildings.Remove(buildingBase);
            }
            else
            {
                this.EnemyBuildings.Remove(buildingBase);
                playerBuildingKilled = this.EnemyBuildings.Count == 0;
            }

            // The camera shows the death only for that last enemy building, and only when it is
            // not one of the three tower types.
            var wasMainBuilding = playerBuildingKilled &&
                buildingBase.BuildingInfo.Name != "WeakTower" &&
                buildingBase.BuildingInfo.Name != "MediumTower" &&
                buildingBase.BuildingInfo.Name != "StrongTower";

            if(wasMainBuilding)
            {
                CameraControllerInstance.ShowBuildingDeath(buildingBase);
            }

            // The building moves from the live list to DeadBuildings.
            this.BuildingList.Remove(buildingBase);
            DeadBuildings.Add(buildingBase);


            // Shakes only when the building is within 2 units of the camera's visible X range at Z
            // 0. With edges at 0 and 40, a building at X 41 shakes, because 39 < 40 and 43 > 0.
            var shouldShake = buildingBase.X - 2 < FlatRedBall.Camera.Main.AbsoluteRightXEdgeAt(0) &&
                buildingBase.X + 2 > FlatRedBall.Camera.Main.AbsoluteLeftXEdgeAt(0);

            if(shouldShake)
            {
                CameraControllerInstance.PerformShake(.3f, 15, .11f);
            }
        }

        public void SetShouldSpawnEvenIfNoEnemyBase(bool value)
        {
            mSetShouldSpawnEvenIfNoEnemyBase = value;
        }

        #endregion

        #region public void Methods (for event handling)

        /// <summary>
        /// SetStats runs before placement because the automatic X comes from BuildingInfo. A NaN
        /// XPosition asks for automatic placement, and any other value is used as given. Player
        /// buildings are team 0 and draw their progress bar on the HUD layer. Enemy buildings are
        /// team 1.
        /// </summary>
        public NewBaron.Entities.GameScreen.BuildingBase 
            CreateNewBuilding(NewBaron.Entities.GameScreen.Direction direction, 
            string dataKey, 
            float XPosition,
            bool playSound)
        {
            var building = new NewBaron.Entities.GameScreen.BuildingBase(base.ContentManagerName);

            if(direction == NewBaron.Entities.GameScreen.Direction.Right)
            {
                building.ProgressBarLayer = this.HudLayer;
            }

            building.CompletedConstructionOrUpgrade += this.OnBuildingComplete;

            building.CurrentHitPointsState = NewBaron.Entities.GameScreen.BuildingBase.HitPoints.HighHealth;
            building.CurrentConstructionStatesState = NewBaron.Entities.GameScreen.BuildingBase.ConstructionStates.UnderConstruction;

            building.Direction = direction;
            building.SetStats(dataKey);
            building.StartConstruction(playSound);


            if(direction == NewBaron.Entities.GameScreen.Direction.Right)
            {
                building.TeamIndex = 0;
                // The building needs to be repositioned here
                if(float.IsNaN(XPosition))
                {
                    // For example, with PlayerBuildingStartX 100, spacing 50 and
                    // HatcheryExtraSeparation 20, an Armory lands at 100 + 50 + 20 = 170, a
                    // MilitarySchool at 200, and any other building at 100.
                    building.X = GetPlayerDistanceBetweenBuildingFromBuildingInfo(building.BuildingInfo);


                    if(building.BuildingInfo.Name == "Armory")
                    {
                        building.X += HatcheryExtraSeparation;
                    }
                }
                else
                {
                    building.X = XPosition;
                }
                mPlayerBuildings.Add(building);

                mShouldUpdateIcons = true;
            }
            else
            {
                building.TeamIndex = 1;
                if(float.IsNaN(XPosition))
                {
                    building.X = NextEnemyBuildingX;
                }
                else
                {
                    building.X = XPosition;
                }

                mEnemyBuildings.Add(building);
            }

            // Making this slightly higher than the road
            // makes the lighting look better if the building
            // overlaps the road
            building.Y += .03125f;

            // Dying is assigned rather than added to, so it replaces any handler already set.
            building.Dying = this.OnBuildingDying;

            building.AutoSpawns = false;

            building.GameScreen = this;

            BuildingList.Add(building);

            // Icons refresh after the building joins its team list, so they include it.
            UpdateCreepIcons();

            if(building.Direction == NewBaron.Entities.GameScreen.Direction.Right &&
                building.BuildingInfo.IsBase)
            {
                // A player building marked IsBase becomes the HUD's main building. Each later base
                // building replaces the earlier one.
                this.PlayerStatHudInstance.MainBuilding = building;
            }

            return building;
        }

        /// <summary>
        /// Returns a fixed slot by name: Armory one spacing past the start, MilitarySchool two, and
        /// every other name the start itself.
        /// </summary>
        private float GetPlayerDistanceBetweenBuildingFromBuildingInfo(NewBaron.DataTypes.BuildingInfo info)
        {
            float toReturn = PlayerBuildingStartX;

            switch(info.Name)
            {
                case "Armory":
                    toReturn += DistanceBetweenBuildings;
                    break;
                case "MilitarySchool":
                    toReturn += DistanceBetweenBuildings * 2;
                    break;
            }
            return toReturn;
        }

        /// <summary>
        /// Shows a notice only when notifications are on and the building belongs to the player. A
        /// Barracks that completes with exactly one room gets no notice, while one completing at
        /// two rooms does.
        /// </summary>
        private void OnBuildingComplete(BuildingBase buildingThatWasCompleted)
        {
            if(this.ShowBuildingNotifications)
            {
                bool isPlayerBuilding = buildingThatWasCompleted.Direction == Direction.Right;

                if(isPlayerBuilding)
                {
                    if(!(buildingThatWasCompleted.BuildingInfo.Name == "Barracks" && 
                        buildingThatWasCompleted.NumberOfRooms == 1))
                    {
                        BuildingCompletionNotificationEntityInstance.ShowNotificationForBuilding(buildingThatWasCompleted.BuildingInfo);
                    }
                }
            }


        }

        #endregion

        #region private void Methods
        /// <summary>
        /// Starts fading out the global music over duration, and plays the given song when finished.
        /// </summary>
        private void FadeOutMusicPlayWinLoseSong(Song songToPlay)
        {
            // FlatRedBall Glue has built-in support for allowing us to tween the volume property of any object.
            // Since we'll want to tween volume as a separate from other tweens, we create a new variable Tweener.
            Tweener fadeOutTweener = new Tweener(1, 0, WinLoseMusicFadeOut, InterpolationType.Linear, Easing.Out);

            // We need to tell this tween that when it produces any position for the object to take that actual position and give it to the object. For instance, if we wanted to tween a model's position to the X location 100, then we'd have the model's position values tween until they got to 100, and that tween would be produce the value 100 to give to the model). In our case we don't want the MediaInstance object to produce the value, we only want the volume variable inside the object to produce the values. We do that by providing a PositionChanged event.
            fadeOutTweener.PositionChanged = (newValue) => MediaPlayer.Volume = newValue;


            // The last step for having tween take effect is to add it to the TweenerManager. If you don't do the next step then nothing will happen.
            // Technically the Tweener isn't attached to your Screen. It's attached to a static Manager class that automatically gets updated by FlatRedBall.
            // Therefore, we have to make sure we remove it once our Screen is destroyed otherwise the Tweener will keep trying to tween the MediaInstance attached to our Screen. If we don't remove it once our Screen is destroyed then the program will crash with an exception because the MediaPlayer object has been destroyed already by the time the tweener tries to move it.
            StateInterpolationPlugin.TweenerManager.Self.Add(fadeOutTweener);
            fadeOutTweener.Start();

            fadeOutTweener.Ended += () =>
                {
                    // Now that the fade out is done we need to stop the song
                    AudioManager.StopSong();

                    // Stopping the song leaves the MediaPlayer Volume at 0 and the Repeating property to true, so we'll reset those values
                    MediaPlayer.Volume = 1;
                    MediaPlayer.IsRepeating = false;

                    // Now play the win or lose song!
                    // We need to tell it to loop = true and overrideRepeating = true
                    AudioManager.PlaySong(songToPlay, true, true);
                };
        }


        /// <summary>
        /// Both branches set the end state, raise their event and fade into their song. Enemies or
        /// allies are killed only when the game is not paused. On a win, the bonus is awarded
        /// before GetLevelResearchInstance runs below, so the research includes the boosted kill
        /// counts. Loss reasons other than Defeat and TimeUp leave the loss-reason state as it was.
        /// </summary>
        public void ShowEndLevelUi(WinOrLoseOrPlaying winOrLose, LossReason lossReason)
        {
            if(BuildMenuInstance.Visible)
            {
                BuildMenuInstance.Visible = false;
            }
            HasLevelEnded = true;
            this.WinOrLoseOrPlaying = winOrLose;

            if(winOrLose == NewBaron.Screens.WinOrLoseOrPlaying.Win)
            {
                EndLevelEntityInstance.CurrentState = NewBaron.Entities.GameScreen.EndLevelEntity.VariableState.WinState;
                
                if(!IsPaused)
                {
                    KillAllEnemies();
                }
                AwardBonusForFinishingSilverOrGold();

                // Play victory music
                FadeOutMusicPlayWinLoseSong(Victory);
                LevelEnded(null, null);
            }
            else
            {
                EndLevelEntityInstance.CurrentState = NewBaron.Entities.GameScreen.EndLevelEntity.VariableState.LoseState;

                switch(lossReason)
                {
                    case LossReason.Defeat:
                        EndLevelEntityInstance.CurrentLossReasonState = NewBaron.Entities.GameScreen.EndLevelEntity.LossReason.Defeat;
                        break;
                    case LossReason.TimeUp:
                        EndLevelEntityInstance.CurrentLossReasonState = NewBaron.Entities.GameScreen.EndLevelEntity.LossReason.TimeUp;
                        break;
                }
                
                if(!IsPaused)
                {
                    KillAllAllies();
                }
                FadeOutMusicPlayWinLoseSong(Defeat);
                LevelLost(null, null);
            }

            // Whatever the outcome, projectiles are cleared, research is attached to the end
            // screen, and the gameplay HUD is hidden.
            DestroyAllProjectiles();
            EndLevelEntityInstance.Visible = true;

            var levelResearch = GetLevelResearchInstance();

            EndLevelEntityInstance.LevelResearch = levelResearch;
            EndLevelEntityInstance.WinOrLose = winOrLose;

            // This causes the select spell window to disappear and puts the current
            // window at the top
            CurrentState = VariableState.SelectTargetDisplayOff;

            UnitAndAbilityIconStrip.Visible = false;
            MiniMapInstance.Visible = false;
            BuildButton.Visible = false;

            PauseButton.Visible = false;

            CurrentState = VariableState.SelectTargetDisplayOff;

            PlayerStatHudInstance.Visible = false;

            // Stops the HUD timer as well as hiding it.
            PlayerStatHudInstance.ContinueUpdatingTimer = false;

            ObjectiveStatusInstance.Visible = false;
            ObjectiveStatusInstance2.Visible = false;
            ObjectiveStatusInstance3.Visible = false;
        }

        /// <summary>
        /// Mode 1 gives 25%, mode 2 gives 50%, and any other mode gives 0. Each result is
        /// truncated: earning 130 experience in mode 1 gives 32.5, so 32 is awarded.
        /// </summary>
        private void AwardBonusForFinishingSilverOrGold()
        {
            var percentBonus = 0;
            if(GlobalData.LevelDataManager.CurrentLevelMode == 1)
            {
                percentBonus = 25;
            }
            else if(GlobalData.LevelDataManager.CurrentLevelMode == 2)
            {
                percentBonus = 50;
            }

            var experienceEarned = GlobalData.ProfileManager.PlayerSave.Experience - GlobalData.LevelDataManager.StartOfLevelStats.Experience;

            var experienceEarnedFraction = experienceEarned * percentBonus/100.0f;
            var experienceBonusToAward = (int)(experienceEarnedFraction);

            GlobalData.ProfileManager.PlayerSave.Experience += experienceBonusToAward;


            CreepUnlockStatus creepUnlockStatus;
            foreach(var unitsKilledDetails in this.UnitsKilled)
            {
                // For example, 7 kills at 50% give 3.5, so 3 bonus kills. The bonus goes both to
                // the level record and to the profile's unlock status.
                int bonus = (int)(unitsKilledDetails.ActualNumberOfKills * percentBonus / 100.0f);

                unitsKilledDetails.ActualNumberOfKills += bonus;

                creepUnlockStatus = GlobalData.ProfileManager.PlayerSave.GetCreepUnlockStatusFor(unitsKilledDetails.EnemyType);

                creepUnlockStatus.NumberOfKills += bonus;
            }
        }

        /// <summary>
        /// Looks up the kill record by enemy name and creates one only when none exists, so
        /// repeated calls never add duplicates.
        /// </summary>
        public void SetForceUnlock(NewBaron.DataTypes.EnemyInfo enemyInfo)
        {
            NewBaron.DataTypes.EnemySpecificKillInfo killInfo = this.UnitsKilled.Get(enemyInfo.Name);

            if (killInfo == null)
            {

                killInfo = new NewBaron.DataTypes.EnemySpecificKillInfo();
                killInfo.EnemyType = enemyInfo.Name;
                this.UnitsKilled.Add(killInfo);
            }

            killInfo.ForceUnlock = true;
        }

        /// <summary>
        /// Builds research data from each kill record. The kill count comes from the unlock
        /// snapshot taken at the start of the level. A script unlock uses Int32.MaxValue / 2
        /// instead. Enemies with no profile unlock status, or unlocked when the level began, are
        /// skipped.
        /// </summary>
        public NewBaron.DataTypes.LevelResearch GetLevelResearchInstance()
        {
            var levelResearch = new NewBaron.DataTypes.LevelResearch();

            foreach (var unitsKilledDetails in this.UnitsKilled)
            {
                string enemyName = unitsKilledDetails.EnemyType;
                NewBaron.DataTypes.EnemyInfo info = GlobalContent.EnemyInfo[enemyName];
                NewBaron.Data.CreepUnlockStatus unlockInfo = GlobalData.ProfileManager.PlayerSave.GetCreepUnlockStatusFor(enemyName);

                if (unlockInfo != null)
                {
                    int numberOfKills = 0;
                    var unlockedCreepInfo = this.mUnlockedCreepsAtStartOfLevel.FirstOrDefault(item => item.CreepType == enemyName);

                    if (unlockedCreepInfo != null)
                    {
                        numberOfKills = unlockedCreepInfo.NumberOfKills;

                        if (unlockedCreepInfo.UnlockedThroughScript)
                        {
                            numberOfKills = Int32.MaxValue / 2;
                        }
                    }

                    var unlockedAtStartOfLevel = GlobalData.LevelDataManager.StartOfLevelStats.UnitsUnlockedAtTheBeginning.Contains(info.Name);

                    if (unlockedAtStartOfLevel == false)
                    {
                        // A forced unlock lifts a negative starting count to 0.
                        if (numberOfKills < 0 && unitsKilledDetails.ForceUnlock)
                        {
                            numberOfKills = 0;
                        }
                        levelResearch.SetKillInfo(info, numberOfKills, unitsKilledDetails);
                    }
                }
            }

            return levelResearch;
        }

        /// <summary>
        /// Marks the level as played and records a win. It then restores the backed-up units and
        /// abilities, saves the profile once after all these changes, and sets NextScreen.
        /// </summary>
        public void ExitLevel(WinOrLoseOrPlaying winOrLose)
        {
            IsActivityFinished = true;

            GlobalData.ProfileManager.PlayerSave.GetLevelStatus(GlobalData.LevelDataManager.CurrentLevel).HasPlayed = true;

            if(winOrLose == WinOrLoseOrPlaying.Win)
            {
                // If the user already played this level then don't change the next level.
                var levelName = GlobalData.LevelDataManager.CurrentLevel.Name;
                // The current mode indexes ModesCompleted, so each mode is tracked as its own
                // first playthrough.
                var mode = GlobalData.LevelDataManager.CurrentLevelMode;
                // First play is read before SetLevelAsComplete below. Read afterwards, this mode
                // would always show as completed and the move to the next level would never
                // happen.
                var isFirstPlayThrough = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(
                    GlobalData.LevelDataManager.CurrentLevel).ModesCompleted[mode] == false;

                GlobalData.ProfileManager.PlayerSave.SetLevelAsComplete(
                    levelName, GlobalData.LevelDataManager.CurrentLevelMode);

                if (isFirstPlayThrough)
                {
                    GlobalData.LevelDataManager.LevelToMoveTo = "next";
                }
                else
                {
                    // the user has played this before, so we don't want to move to the next level
                    GlobalData.LevelDataManager.LevelToMoveTo = null;
                }
            }

            GlobalData.ProfileManager.PlayerSave.InGameData.RestoreUnitsAndAbilitiesFromBackup();


            GlobalData.ProfileManager.PlayerSave.LastPlayedLevel = GlobalData.LevelDataManager.CurrentLevel.Name;

            GlobalData.ProfileManager.Save();

            if(winOrLose == WinOrLoseOrPlaying.Lose)
            {
                NextScreen = typeof(LevelSelectionMenuScreen).FullName;
            }
            else
            {
                var scriptType = GetScriptType(CutsceneMode.Post);

                // A win in the battle (EndCinematic has set Gameplay after the pre cutscene) reloads
                // this screen in post mode when a post script exists; otherwise it returns to level
                // selection.
                if(scriptType != null &&
                    GlobalData.LevelDataManager.CutsceneMode == CutsceneMode.Gameplay)
                {
                    // Once CutsceneMode becomes Post, a win in that reloaded screen fails the
                    // Gameplay check above and goes to level selection.
                    GlobalData.LevelDataManager.CutsceneMode = CutsceneMode.Post;

                    NextScreen = typeof(GameScreen).FullName;

                }
                else
                {
                    NextScreen = typeof(LevelSelectionMenuScreen).FullName;
                }
            }


        }
        #endregion

        #endregion

    }
}
