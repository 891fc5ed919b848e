/*
 * Loads and looks up the game screen's static content, works out what units and abilities cost,
 * finds the player's and the enemy's buildings, pays out treasure chests and passes contained
 * objects' events on as screen events. LoadStaticContent fills the static fields, and GetFile
 * later returns them by name. The cost and cooldown getters scale content-table values by the
 * save's percentages. Building lookups scan mPlayerBuildings or mEnemyBuildings through one type
 * test. AddTreasure, TreasureActivity and TreasureDestroy share mTreasures and mFrontier, in that
 * order over a level's life.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.IO.Csv;
using Microsoft.Xna.Framework.Audio;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;

namespace NewBaron.Screens
{
    public partial class GameScreen
    {
        #region Rates

        /// <summary>
        /// Gold the player earns per minute before buildings and the save's gold multiple are
        /// counted (InGameData.TotalMoneyPerMinute).
        /// </summary>
        public static float GoldGrowthPerMinute = 60;

        /// <summary>
        /// Energy the player earns per minute at the start of a level; buildings add to it
        /// (InGameData.EnergyPerMinute).
        /// </summary>
        public static float EnergyRecoveryPerMinute = 60;

        #endregion

        #region Static content

        /// <summary>
        /// Loads the screen's content that is not loaded on first use: the sound effects, the
        /// props' animations and the layer information of every scene. Destroy clears them, so
        /// each Initialize loads them again.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // The guard comes before any loading, so a null or empty name throws with every static
            // field left as it was, including the layer lists, which do not use the name.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // Each scene's layer list is read straight from its CSV by LoadLayerInfo, not through
            // the content manager, so these lists are plain objects that do not depend on
            // contentManagerName.
            Beach02LayerInfo = LoadLayerInfo("content/screens/gamescreen/beach02layerinfo.csv");
            Beach03LayerInfo = LoadLayerInfo("content/screens/gamescreen/beach03layerinfo.csv");
            Beach04LayerInfo = LoadLayerInfo("content/screens/gamescreen/beach04layerinfo.csv");
            Beach05LayerInfo = LoadLayerInfo("content/screens/gamescreen/beach05layerinfo.csv");
            BlueprintLevelLayerInfo = LoadLayerInfo("content/screens/gamescreen/blueprintlevellayerinfo.csv");
            Forest01LayerInfo = LoadLayerInfo("content/screens/gamescreen/forest01layerinfo.csv");
            Waterfall01LayerInfo = LoadLayerInfo("content/screens/gamescreen/waterfall01layerinfo.csv");
            Desert02LayerInfo = LoadLayerInfo("content/screens/gamescreen/desert02layerinfo.csv");
            Forest02LayerInfo = LoadLayerInfo("content/screens/gamescreen/forest02layerinfo.csv");
            Beach06LayerInfo = LoadLayerInfo("content/screens/gamescreen/beach06layerinfo.csv");
            Extended01LayerInfo = LoadLayerInfo("content/screens/gamescreen/extended01layerinfo.csv");
            Ship01LayerInfo = LoadLayerInfo("content/screens/gamescreen/ship01layerinfo.csv");
            Snow01LayerInfo = LoadLayerInfo("content/screens/gamescreen/snow01layerinfo.csv");
            Desert03LayerInfo = LoadLayerInfo("content/screens/gamescreen/desert03layerinfo.csv");
            Cave02LayerInfo = LoadLayerInfo("content/screens/gamescreen/cave02layerinfo.csv");
            Cave03LayerInfo = LoadLayerInfo("content/screens/gamescreen/cave03layerinfo.csv");
            Snow02LayerInfo = LoadLayerInfo("content/screens/gamescreen/snow02layerinfo.csv");
            Cave04LayerInfo = LoadLayerInfo("content/screens/gamescreen/cave04layerinfo.csv");
            Snow03LayerInfo = LoadLayerInfo("content/screens/gamescreen/snow03layerinfo.csv");
            Desert04LayerInfo = LoadLayerInfo("content/screens/gamescreen/desert04layerinfo.csv");
            Desert05LayerInfo = LoadLayerInfo("content/screens/gamescreen/desert05layerinfo.csv");
            Waterfall02LayerInfo = LoadLayerInfo("content/screens/gamescreen/waterfall02layerinfo.csv");
            Mountain01LayerInfo = LoadLayerInfo("content/screens/gamescreen/mountain01layerinfo.csv");
            Ship03LayerInfo = LoadLayerInfo("content/screens/gamescreen/ship03layerinfo.csv");
            Ship02LayerInfo = LoadLayerInfo("content/screens/gamescreen/ship02layerinfo.csv");
            Cave05LayerInfo = LoadLayerInfo("content/screens/gamescreen/cave05layerinfo.csv");
            Desert01LayerInfo = LoadLayerInfo("content/screens/gamescreen/desert01layerinfo.csv");
            Crypt01LayerInfo = LoadLayerInfo("content/screens/gamescreen/crypt01layerinfo.csv");
            Crypt02LayerInfo = LoadLayerInfo("content/screens/gamescreen/crypt02layerinfo.csv");
            CreditsLayerInfo = LoadLayerInfo("content/screens/gamescreen/creditslayerinfo.csv");
            // The animations and sound effects go through FlatRedBallServices.Load with
            // contentManagerName, so they are held by that content manager, unlike the layer lists
            // above.
            PropsAnimations = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/gamescreen/propsanimations.achx", contentManagerName);
            Hit = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/hit", contentManagerName);
            ShipCrashPlaceHolder = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/shipcrashplaceholder", contentManagerName);
            rain_loop = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/rain_loop", contentManagerName);
            thunder_1 = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/thunder_1", contentManagerName);
            thunder_2 = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/thunder_2", contentManagerName);
            thunder_3 = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/thunder_3", contentManagerName);
            shot_ability = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/shot_ability", contentManagerName);
            heal = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/heal", contentManagerName);
            spring_boing = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/spring_boing", contentManagerName);
            waterSplash = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/watersplash", contentManagerName);
            rustling = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/rustling", contentManagerName);
            large_explode = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/large_explode", contentManagerName);
            med_explode = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/med_explode", contentManagerName);
            glassbreak = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/glassbreak", contentManagerName);
            grow1 = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/grow1", contentManagerName);
            haha1 = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/haha1", contentManagerName);
            noooo = FlatRedBallServices.Load<SoundEffect>(@"content/screens/gamescreen/noooo", contentManagerName);
            // Runs after every assignment above, so the custom step can use any of these fields.
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Reads a scene's layer information the way Beach01LayerInfo does: comma-separated,
        /// one LevelLayerInfo per row.
        /// </summary>
        private static List<LevelLayerInfo> LoadLayerInfo(string fileName)
        {
            // CsvFileManager.Delimiter is one static setting shared by every CSV read. The current
            // value is saved so it can be put back once this comma-separated file has been read.
            var oldDelimeter = CsvFileManager.Delimiter;
            CsvFileManager.Delimiter = ',';
            var layerInfo = new List<LevelLayerInfo>();
            // The list is filled in place, one LevelLayerInfo per row. A new list is made on every
            // call, so no two scenes share a list.
            CsvFileManager.CsvDeserializeList(typeof(LevelLayerInfo), fileName, layerInfo);
            // Restoring the saved delimiter means a later read that expects another separator is
            // not left with ','.
            CsvFileManager.Delimiter = oldDelimeter;
            return layerInfo;
        }

        /// <summary>
        /// Returns the screen's file of that name: a scene's tile map (LevelInfo.Scene), its
        /// layer information (Scene + "LayerInfo"), the props' animations or a sound effect; null
        /// for any other name.
        /// </summary>
        public static object GetFile(string memberName)
        {
            // Names are matched exactly and with case, so they must be spelled as the members are.
            // "Forest01" gives the tile map and "Forest01LayerInfo" gives its layer list, while
            // "Rain_loop" or "forest01" match nothing.
            switch (memberName)
            {
                case "SmokePuffEmitter":
                    return SmokePuffEmitter;
                case "Beach01":
                    return Beach01;
                case "Beach01AnimationInfo":
                    return Beach01AnimationInfo;
                case "Beach01LayerInfo":
                    return Beach01LayerInfo;
                case "Beach02":
                    return Beach02;
                case "Beach02LayerInfo":
                    return Beach02LayerInfo;
                case "Beach03":
                    return Beach03;
                case "Beach03LayerInfo":
                    return Beach03LayerInfo;
                case "Beach04":
                    return Beach04;
                case "Beach04LayerInfo":
                    return Beach04LayerInfo;
                case "Beach05":
                    return Beach05;
                case "Beach05LayerInfo":
                    return Beach05LayerInfo;
                case "BlueprintLevel":
                    return BlueprintLevel;
                case "BlueprintLevelLayerInfo":
                    return BlueprintLevelLayerInfo;
                case "Cave01":
                    return Cave01;
                case "Cave01LayerInfo":
                    return Cave01LayerInfo;
                case "Forest01":
                    return Forest01;
                case "Forest01LayerInfo":
                    return Forest01LayerInfo;
                case "Waterfall01":
                    return Waterfall01;
                case "Waterfall01LayerInfo":
                    return Waterfall01LayerInfo;
                case "Desert02":
                    return Desert02;
                case "Desert02LayerInfo":
                    return Desert02LayerInfo;
                case "Forest02":
                    return Forest02;
                case "Forest02LayerInfo":
                    return Forest02LayerInfo;
                case "Beach06":
                    return Beach06;
                case "Beach06LayerInfo":
                    return Beach06LayerInfo;
                case "Extended01":
                    return Extended01;
                case "Extended01LayerInfo":
                    return Extended01LayerInfo;
                case "Ship01":
                    return Ship01;
                case "Ship01LayerInfo":
                    return Ship01LayerInfo;
                case "Snow01":
                    return Snow01;
                case "Snow01LayerInfo":
                    return Snow01LayerInfo;
                case "Desert03":
                    return Desert03;
                case "Desert03LayerInfo":
                    return Desert03LayerInfo;
                case "Cave02":
                    return Cave02;
                case "Cave02LayerInfo":
                    return Cave02LayerInfo;
                case "Cave03":
                    return Cave03;
                case "Cave03LayerInfo":
                    return Cave03LayerInfo;
                case "Snow02":
                    return Snow02;
                case "Snow02LayerInfo":
                    return Snow02LayerInfo;
                case "Cave04":
                    return Cave04;
                case "Cave04LayerInfo":
                    return Cave04LayerInfo;
                case "Snow03":
                    return Snow03;
                case "Snow03LayerInfo":
                    return Snow03LayerInfo;
                case "Desert04":
                    return Desert04;
                case "Desert04LayerInfo":
                    return Desert04LayerInfo;
                case "Desert05":
                    return Desert05;
                case "Desert05LayerInfo":
                    return Desert05LayerInfo;
                case "Waterfall02":
                    return Waterfall02;
                case "Waterfall02LayerInfo":
                    return Waterfall02LayerInfo;
                case "Mountain01":
                    return Mountain01;
                case "Mountain01LayerInfo":
                    return Mountain01LayerInfo;
                case "Ship03":
                    return Ship03;
                case "Ship03LayerInfo":
                    return Ship03LayerInfo;
                case "Ship02":
                    return Ship02;
                case "Ship02LayerInfo":
                    return Ship02LayerInfo;
                case "Cave05":
                    return Cave05;
                case "Cave05LayerInfo":
                    return Cave05LayerInfo;
                case "Desert01":
                    return Desert01;
                case "Desert01LayerInfo":
                    return Desert01LayerInfo;
                case "Crypt01":
                    return Crypt01;
                case "Crypt01LayerInfo":
                    return Crypt01LayerInfo;
                case "Crypt02":
                    return Crypt02;
                case "Crypt02LayerInfo":
                    return Crypt02LayerInfo;
                case "PropsAnimations":
                    return PropsAnimations;
                case "Hit":
                    return Hit;
                case "ShipCrashPlaceHolder":
                    return ShipCrashPlaceHolder;
                case "rain_loop":
                    return rain_loop;
                case "thunder_1":
                    return thunder_1;
                case "thunder_2":
                    return thunder_2;
                case "thunder_3":
                    return thunder_3;
                case "shot_ability":
                    return shot_ability;
                case "heal":
                    return heal;
                case "spring_boing":
                    return spring_boing;
                case "waterSplash":
                    return waterSplash;
                case "rustling":
                    return rustling;
                case "large_explode":
                    return large_explode;
                case "med_explode":
                    return med_explode;
                case "glassbreak":
                    return glassbreak;
                case "grow1":
                    return grow1;
                case "haha1":
                    return haha1;
                case "Credits":
                    return Credits;
                case "CreditsLayerInfo":
                    return CreditsLayerInfo;
                case "noooo":
                    return noooo;
            }
            // Reached for every name no case matches. That includes null, since a switch on a null
            // string matches none of these constant cases, so the caller gets null rather than an
            // exception.
            return null;
        }

        #endregion

        #region Costs and cooldowns

        /// <summary>
        /// The gold a unit costs the player: its BaseCost, lowered by each global upgrade level.
        /// </summary>
        public int GetUnitCost(string unitType)
        {
            // The product is cast to int, which truncates. A BaseCost of 55 at a CostPercentage of
            // 0.85 gives 46.75, so the unit costs 46 gold. EnemyInfo is indexed directly, so
            // unitType must be one of its keys.
            return (int)(GlobalContent.EnemyInfo[unitType].BaseCost * GlobalData.InGameData.CostPercentage);
        }

        /// <summary>
        /// The energy an ability costs the player: its EnergyCost, lowered by each global upgrade
        /// level.
        /// </summary>
        public int GetAbilityCost(string abilityType)
        {
            // Truncation works as it does for units. An EnergyCost of 30 at an
            // AbilityCostPercentage of 0.95 gives 28.5, which becomes 28 energy. abilityType must
            // be a key of AbilityInfo.
            return (int)(GlobalContent.AbilityInfo[abilityType].EnergyCost * GlobalData.InGameData.AbilityCostPercentage);
        }

        /// <summary>
        /// Seconds before the player can summon the unit again: its BuildCooldown, shortened by
        /// each global upgrade level.
        /// </summary>
        public static float GetUnitCooldown(string unitType)
        {
            // No rounding is done, so the cooldown stays fractional. A BuildCooldown of 10 at a
            // CooldownPercentage of 0.8 gives 8 seconds, the value OnIconButtonClick passes to
            // SetCooldown. The method is static because it reads only global data.
            return GlobalContent.EnemyInfo[unitType].BuildCooldown * GlobalData.InGameData.CooldownPercentage;
        }

        /// <summary>
        /// Seconds before the player can cast the ability again: its Cooldown, shortened by each
        /// global upgrade level.
        /// </summary>
        public static float GetAbilityCooldown(string abilityType)
        {
            // A Cooldown of 12 at an AbilityCooldownPercentage of 0.75 gives 9 seconds. Like the
            // unit cooldown, it reads only static data and is not truncated.
            return GlobalContent.AbilityInfo[abilityType].Cooldown * GlobalData.InGameData.AbilityCooldownPercentage;
        }

        #endregion

        #region Buildings

        /// <summary>
        /// Whether the build menu may build or add rooms; scripts turn it off and on.
        /// </summary>
        public bool CanBuildNonFarms
        {
            // A plain backing field. Unlike CanBuildUnits and CanCastAbilities, setting this does
            // not set mShouldUpdateIcons, so the icon strip is not refreshed by it.
            get { return mCanBuildNonFarms; }
            set { mCanBuildNonFarms = value; }
        }

        /// <summary>
        /// The player's first building of the type, or null. Base types stand for one another
        /// (BuildingInfo.AreBuildingTypesEqual), so a level's own base answers for "Barracks".
        /// </summary>
        public BuildingBase GetPlayerOwnedBuildingInstance(string buildingType)
        {
            // "First" follows the order of mPlayerBuildings. If the player somehow holds two
            // buildings of a type, the earlier one in the list is the one upgraded and read for
            // room counts.
            return GetBuildingInstance(mPlayerBuildings, buildingType);
        }

        /// <summary>
        /// The enemy's first building of the type, or null; base types stand for one another.
        /// </summary>
        public BuildingBase GetEnemyOwnedBuildingInstance(string buildingType)
        {
            // Uses the same scan and type test as the player's lookup, only over mEnemyBuildings.
            return GetBuildingInstance(mEnemyBuildings, buildingType);
        }

        /// <summary>
        /// A linear scan from index 0 that returns on the first match. An empty list or no match
        /// falls through to null.
        /// </summary>
        private static BuildingBase GetBuildingInstance(FlatRedBall.Math.PositionedObjectList<BuildingBase> buildings, string buildingType)
        {
            for (int i = 0; i < buildings.Count; i++)
            {
                if (IsOfType(buildings[i], buildingType))
                {
                    return buildings[i];
                }
            }
            return null;
        }

        /// <summary>
        /// A name that is no building type (a building's own Name, say) matches no building.
        /// </summary>
        private static bool IsOfType(BuildingBase building, string buildingType)
        {
            // The ContainsKey test comes first and && short-circuits, so AreBuildingTypesEqual is
            // only called for names that are keys of BuildingInfo. Any other name answers false
            // for every building.
            return GlobalContent.BuildingInfo.ContainsKey(buildingType) &&
                BuildingInfo.AreBuildingTypesEqual(building.BuildingInfo.Name, buildingType);
        }

        /// <summary>
        /// Passes false, so this overload also counts buildings still in their first construction.
        /// </summary>
        public int NumberOfPlayerOwnedInstances(string buildingType)
        {
            return NumberOfPlayerOwnedInstances(buildingType, false);
        }

        /// <summary>
        /// Counts the player's buildings of the type; with mustBeComplete, one still in its first
        /// construction does not count (one adding a room does).
        /// </summary>
        public int NumberOfPlayerOwnedInstances(string buildingType, bool mustBeComplete)
        {
            // With mustBeComplete false, the second condition is always true and every building of
            // the type counts.
            int count = 0;
            for (int i = 0; i < mPlayerBuildings.Count; i++)
            {
                var building = mPlayerBuildings[i];
                // A building adding a room is not UnderInitialConstruction, so it still counts
                // when mustBeComplete is true. Only one still going up for the first time is left
                // out.
                if (IsOfType(building, buildingType) &&
                    (!mustBeComplete || building.ConstructionState != ConstructionState.UnderInitialConstruction))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// What a build button of the build menu does: builds the player's building of that name
        /// for its BaseCost, or, if the player has it, adds a room for its ExpansionCost.
        /// </summary>
        private void BeginBuildingConstructionOrUpgrade(string buildingName)
        {
            // Indexing BuildingInfo directly means buildingName must be one of its keys. The same
            // name is used for the player's building lookup just below.
            var buildingInfo = GlobalContent.BuildingInfo[buildingName];
            var building = GetPlayerOwnedBuildingInstance(buildingName);

            // A missing building is built new. An existing one gets a room. This method itself
            // does not compare Money with either cost before deducting it.
            if (building == null)
            {
                GlobalData.InGameData.Money -= buildingInfo.BaseCost;
                CreateNewBuilding(Direction.Right, buildingName, float.NaN, true);
            }
            else
            {
                GlobalData.InGameData.Money -= buildingInfo.ExpansionCost;
                // More rooms can let units or abilities through the room test in UpdateCreepIcons.
                // The flag makes HudActivity rebuild the strip on the next frame.
                building.StartUpgrade(true);
                mShouldUpdateIcons = true;
            }

            // Runs on both branches after the gold has changed, so the build menu's frames reflect
            // the new money and building.
            BuildMenuInstance.RefreshAllFrames(false);
        }

        #endregion

        #region Treasure

        /// <summary>
        /// Puts a closed treasure chest on the road at xPosition.
        /// </summary>
        public ResourceBuilding AddTreasure(float xPosition)
        {
            // The chest is made with the screen's content manager name and starts closed, as
            // TreasureActivity expects.
            var treasure = new ResourceBuilding(ContentManagerName);
            treasure.X = xPosition;
            treasure.Z = TreasureChestZ;
            // Adding the chest to mTreasures is what lets TreasureActivity check it each frame and
            // TreasureDestroy destroy it with the screen.
            mTreasures.Add(treasure);
            return treasure;
        }

        /// <summary>
        /// Keeps mFrontier at the farthest X the player's units have reached. A closed chest at or
        /// behind it opens and pays the player the treasure's KillReward.
        /// </summary>
        private void TreasureActivity()
        {
            // mFrontier only ever grows through Math.Max, and dead units are skipped. A chest once
            // reached therefore stays reached even if every unit falls back or dies.
            for (int i = 0; i < mPlayerCreeps.Count; i++)
            {
                if (!mPlayerCreeps[i].IsDead)
                {
                    mFrontier = Math.Max(mFrontier, mPlayerCreeps[i].X);
                }
            }

            for (int i = 0; i < mTreasures.Count; i++)
            {
                var treasure = mTreasures[i];
                // The Closed test makes each chest pay only once. With mFrontier at 120, a closed
                // chest at X 100 opens this frame, while one at X 150 waits until a living unit
                // gets that far.
                if (treasure.CurrentTreasureState == TreasureState.Closed && treasure.X <= mFrontier)
                {
                    treasure.CurrentTreasureState = TreasureState.Open;

                    // Every chest pays the same amount, the KillReward of the Treasure entry in
                    // BuildingInfo, whatever chest it is.
                    int reward = GlobalContent.BuildingInfo[BuildingInfo.Treasure].KillReward;
                    GlobalData.InGameData.Money += reward;

                    var icon = ShowRisingIcon(treasure, IconWithNumber.VariableState.Money);
                    // The rising icon shows the paid amount, so a KillReward of 25 reads "+25".
                    icon.Text = "+" + reward.ToString();
                }
            }
        }

        private void TreasureDestroy()
        {
            // Each chest is destroyed from the end of the list backwards. Clear then empties the
            // list, so no destroyed chest is left in mTreasures for a later TreasureActivity.
            for (int i = mTreasures.Count - 1; i > -1; i--)
            {
                mTreasures[i].Destroy();
            }
            mTreasures.Clear();
        }

        #endregion

        #region Events

        /// <summary>
        /// A won level raises WinLevelEvent.
        /// </summary>
        private void LevelEnded(object sender, EventArgs e)
        {
            // The null check lets the level end with no handler attached without throwing. The
            // sender and arguments are passed on unchanged.
            if (WinLevelEvent != null)
            {
                WinLevelEvent(sender, e);
            }
        }

        /// <summary>
        /// A lost level raises LoseLevelEvent.
        /// </summary>
        private void LevelLost(object sender, EventArgs e)
        {
            // As with a win, nothing is raised when no handler is attached.
            if (LoseLevelEvent != null)
            {
                LoseLevelEvent(sender, e);
            }
        }

        /// <summary>
        /// A cast raises AbilityUsedEvent with the ability's AbilityInfo as sender.
        /// </summary>
        private void AbilityPerformed(object sender, EventArgs e)
        {
            // sender is passed through untouched, so handlers receive whatever the caster gave as
            // sender.
            if (AbilityUsedEvent != null)
            {
                AbilityUsedEvent(sender, e);
            }
        }

        #endregion

        #region Tunnels

        // Each contained object's event is passed on as the screen's event of the same meaning.

        void OnBuildButtonClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            // The same pattern holds for every tunnel below: raise the screen's event only when it
            // has a handler, passing the calling window or the sender and arguments as they came.
            if (this.BuildButtonClick != null)
            {
                BuildButtonClick(callingWindow);
            }
        }

        void OnPauseButtonClickNoSlideTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.PauseButtonClickNoSlide != null)
            {
                PauseButtonClickNoSlide(callingWindow);
            }
        }

        void OnDialogBoxInstanceAfterVisibleSetTunnel(object sender, EventArgs e)
        {
            if (this.DialogBoxInstanceAfterVisibleSet != null)
            {
                DialogBoxInstanceAfterVisibleSet(sender, e);
            }
        }

        void OnDialogBoxInstanceBeforeVisibleSetTunnel(object sender, EventArgs e)
        {
            if (this.DialogBoxInstanceBeforeVisibleSet != null)
            {
                DialogBoxInstanceBeforeVisibleSet(sender, e);
            }
        }

        void OnPauseResumeButtonClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.PauseResumeButtonClick != null)
            {
                PauseResumeButtonClick(callingWindow);
            }
        }

        void OnPauseOptionsButtonClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.PauseOptionsButtonClick != null)
            {
                PauseOptionsButtonClick(callingWindow);
            }
        }

        void OnPauseExitButtonClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.PauseExitButtonClick != null)
            {
                PauseExitButtonClick(callingWindow);
            }
        }

        void OnOkCancelWindowInstanceOkButtonInstanceClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.OkCancelWindowInstanceOkButtonInstanceClick != null)
            {
                OkCancelWindowInstanceOkButtonInstanceClick(callingWindow);
            }
        }

        void OnOkCancelWindowInstanceCancelButtonInstanceClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.OkCancelWindowInstanceCancelButtonInstanceClick != null)
            {
                OkCancelWindowInstanceCancelButtonInstanceClick(callingWindow);
            }
        }

        void OnNotification1ClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.Notification1Click != null)
            {
                Notification1Click(callingWindow);
            }
        }

        void OnNotification2ClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.Notification2Click != null)
            {
                Notification2Click(callingWindow);
            }
        }

        void OnNotification3ClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.Notification3Click != null)
            {
                Notification3Click(callingWindow);
            }
        }

        void OnExitToMapClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.ExitToMapClick != null)
            {
                ExitToMapClick(callingWindow);
            }
        }

        void OnReplayLevelClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.ReplayLevelClick != null)
            {
                ReplayLevelClick(callingWindow);
            }
        }

        void OnBuildMenuInstanceAfterVisibleSetTunnel(object sender, EventArgs e)
        {
            if (this.BuildMenuInstanceAfterVisibleSet != null)
            {
                BuildMenuInstanceAfterVisibleSet(sender, e);
            }
        }

        void OnUpgradeButtonClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.UpgradeButtonClick != null)
            {
                UpgradeButtonClick(callingWindow);
            }
        }

        void OnSkipButtonClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.SkipButtonClick != null)
            {
                SkipButtonClick(callingWindow);
            }
        }

        #endregion

        #region State interpolation

        /// <summary>
        /// Visibility cannot blend: the first state holds until interpolationValue reaches 1, the
        /// second from then on.
        /// </summary>
        public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
        {
            // Values below 1 apply the first state, and 1 or more applies the second. At 0.5 the
            // first state's visibility holds, and at 1.0 the second's. A state that neither case
            // names changes no visibility, but the stored state is still set below.
            switch (firstState)
            {
                case VariableState.SelectTargetDisplayOn:
                    if (interpolationValue < 1)
                    {
                        this.SelectTargetVisible = true;
                    }
                    break;
                case VariableState.SelectTargetDisplayOff:
                    if (interpolationValue < 1)
                    {
                        this.SelectTargetVisible = false;
                    }
                    break;
            }
            // Only one of the two switches can take effect for a given value, because their
            // conditions on interpolationValue exclude each other.
            switch (secondState)
            {
                case VariableState.SelectTargetDisplayOn:
                    if (interpolationValue >= 1)
                    {
                        this.SelectTargetVisible = true;
                    }
                    break;
                case VariableState.SelectTargetDisplayOff:
                    if (interpolationValue >= 1)
                    {
                        this.SelectTargetVisible = false;
                    }
                    break;
            }
            // The stored state follows the same threshold as the visibility, so CurrentState reads
            // back the state that was applied.
            if (interpolationValue < 1)
            {
                mCurrentState = (int)firstState;
            }
            else
            {
                mCurrentState = (int)secondState;
            }
        }

        /// <summary>
        /// Paused and unpaused show opposite things: the pause menu replaces the pause button and
        /// back. Either named state leaves exactly one of the two visible, using the same threshold
        /// at 1 as the method above.
        /// </summary>
        public void InterpolateBetween(PauseCategory firstState, PauseCategory secondState, float interpolationValue)
        {
            switch (firstState)
            {
                case PauseCategory.PausedState:
                    if (interpolationValue < 1)
                    {
                        this.PauseButtonVisible = false;
                        this.PauseMenuInstanceVisible = true;
                    }
                    break;
                case PauseCategory.UnpausedState:
                    if (interpolationValue < 1)
                    {
                        this.PauseButtonVisible = true;
                        this.PauseMenuInstanceVisible = false;
                    }
                    break;
            }
            switch (secondState)
            {
                case PauseCategory.PausedState:
                    if (interpolationValue >= 1)
                    {
                        this.PauseButtonVisible = false;
                        this.PauseMenuInstanceVisible = true;
                    }
                    break;
                case PauseCategory.UnpausedState:
                    if (interpolationValue >= 1)
                    {
                        this.PauseButtonVisible = true;
                        this.PauseMenuInstanceVisible = false;
                    }
                    break;
            }
            // The pause category is stored apart from mCurrentState, so the pause state and the
            // target display state change independently.
            if (interpolationValue < 1)
            {
                mCurrentPauseCategoryState = (int)firstState;
            }
            else
            {
                mCurrentPauseCategoryState = (int)secondState;
            }
        }

        #endregion
    }
}
