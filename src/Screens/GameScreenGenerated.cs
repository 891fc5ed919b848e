using System;
using System.Linq;
using Microsoft.Xna.Framework.Media;
using NewBaron.Screens.ScreenInterfaces;
using NewBaron.DataTypes;

namespace NewBaron.Screens
{
    public partial class GameScreen : FlatRedBall.Screens.Screen, NewBaron.Screens.ScreenInterfaces.ITimedLogicScreen
        , IGameScreen
        , NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer
        , NewBaron.Screens.ScreenInterfaces.ITutorialArrowContainer
        {
        /// <summary>
        /// Spawns a creep of the given type for the side that walks in the given direction.
        /// </summary>
        /// <param name="enemyType">The type of creep.</param>
        /// <param name="directionToWalk">Which direction the creep will walk on screen.</param>
        /// <param name="actionSource">What triggered the spawn.</param>
        public NewBaron.Entities.GameScreen.CreepBase SpawnCreep(string enemyType, NewBaron.Entities.GameScreen.Direction directionToWalk, ActionSource actionSource)
        {
            FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase> theseBuildings = null;
            FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> theseCreeps;
            
            var enemyInfo = GlobalContent.EnemyInfo[enemyType];
            if (directionToWalk == NewBaron.Entities.GameScreen.Direction.Left)
            {
                theseBuildings = mEnemyBuildings;
                theseCreeps = mEnemyCreeps;
                var levelName = LevelInfo.Name;
                //== Note ==
                // We've experienced cases in which enemy types are 
                // seen before the level data is loaded (such as when
                // zombies are used in the tutorial).  It's probably better to load a PlayerSave in the 
                // tutorial to avoid this problem.
                var levelStatus = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(levelName);
                var typesEncountered = levelStatus.UnitsEncountered;
                if (!typesEncountered.Contains(enemyType))
                {
                    typesEncountered.Add(enemyType);
                }
            }
            else
            {
                if (actionSource == ActionSource.Script)
                {
                    int cost = GetUnitCost(enemyType);
                    GlobalData.ProfileManager.PlayerSave.InGameData.Money -= cost;
                }
                theseBuildings = mPlayerBuildings;
                theseCreeps = mPlayerCreeps;
            }

            bool shouldReportSort = false;

            NewBaron.Entities.GameScreen.CreepBase creepToReturn = null;

            if (theseBuildings.Count > 0)
            {
                NewBaron.Entities.GameScreen.BuildingBase spawningBuilding = null;
                if (directionToWalk == NewBaron.Entities.GameScreen.Direction.Left)
                {
                    spawningBuilding = theseBuildings[0];
                }
                else
                {
                    spawningBuilding = GetPlayerOwnedBuildingInstance(enemyInfo.AssociatedBuilding);
                }
                if (spawningBuilding == null)
                {
                    spawningBuilding = theseBuildings[0];
                }
                var position = spawningBuilding.Position;
                position.X = theseBuildings[0].X;
                creepToReturn = NewBaron.Entities.GameScreen.BuildingBase.PerformSpawn(enemyType, position, spawningBuilding.Direction, spawningBuilding.TeamIndex);

                var upgradeLevel = 0;

                if (directionToWalk == NewBaron.Entities.GameScreen.Direction.Right)
                {
                    upgradeLevel = GlobalData.InGameData.UpgradeLevel;
                }

                if (upgradeLevel != 0)
                {

                    creepToReturn.AdjustStatsFromBuildingLevel(upgradeLevel);
                }

                shouldReportSort = true;
            }
            else
            {
                Microsoft.Xna.Framework.Vector3 position = new Microsoft.Xna.Framework.Vector3();
                int teamIndex;
                if (directionToWalk == NewBaron.Entities.GameScreen.Direction.Left)
                {
                    position.X = EnemyBuildingStartX;
                    teamIndex = 1;
                }
                else
                {
                    position.X = PlayerBuildingStartX;
                    teamIndex = 0;
                }
                creepToReturn = NewBaron.Entities.GameScreen.BuildingBase.PerformSpawn(
                    enemyType, position, directionToWalk, teamIndex);

                shouldReportSort = true;

            }

            if (GlobalData.LevelDataManager.CutsceneMode != CutsceneMode.Gameplay)
            {
                creepToReturn.HealthBarVisible = false;
            }

            if (FogOfWarInstance.Visible)
            {
                UpdateCreepVisibilityForFogOfWar(creepToReturn);
            }

            // Insert the unit into the list in the appropriate place
            // based on position
            int insertionIndex = theseCreeps.GetFirstAfter(creepToReturn.X, FlatRedBall.Math.Axis.X, 0, theseCreeps.Count);
            theseCreeps.Insert(insertionIndex, creepToReturn);

            creepToReturn.AfterDie += AfterDie;
            MiniMapInstance.UpdateToCreepList(this.PlayerCreeps, this.EnemyCreeps);

            if (shouldReportSort)
            {
                FlatRedBall.SpriteManager.SortTexturesSecondary();
            }

            return creepToReturn;
        }

        public void KillAllUnitsAndSkipDeath()
        {
            for (int i = 0; i < this.EnemyCreeps.Count; i++)
            {
                this.EnemyCreeps[i].SkipDeathAnimation = true;
                this.EnemyCreeps[i].TakeDamage(1000000, null);
                this.EnemyCreeps[i].PlaySoundEffectOnDeath = false;
            }
            for (int i = 0; i < this.PlayerCreeps.Count; i++)
            {
                this.PlayerCreeps[i].SkipDeathAnimation = true;
                this.PlayerCreeps[i].TakeDamage(1000000, null);
                this.PlayerCreeps[i].PlaySoundEffectOnDeath = false;
            }
        }

        public void KillAllEnemies()
        {
            for (int i = 0; i < this.EnemyCreeps.Count; i++)
            {
                this.EnemyCreeps[i].TakeDamage(1000000, null);
                this.EnemyCreeps[i].PlaySoundEffectOnDeath = false;
            }
        }

        public void KillAllAllies()
        {
            for (int i = 0; i < this.PlayerCreeps.Count; i++)
            {
                this.PlayerCreeps[i].TakeDamage(1000000, null);
                this.PlayerCreeps[i].PlaySoundEffectOnDeath = false;
            }
        }

        private void DestroyAllProjectiles()
        {
            while (ProjectileList.Count != 0)
            {
                ProjectileList.Last().Destroy();
            }
        }

        private void AfterDie(NewBaron.Entities.GameScreen.CreepBase creepThatDied, bool awardMoneyAndKill)
        {
            if (creepThatDied.Direction == NewBaron.Entities.GameScreen.Direction.Left && HasLevelEnded == false && creepThatDied.SkipDeathAnimation == false)
            {
                var numberOfKillsForStatistics = 0;
                var creepId = creepThatDied.EnemyInfo.Name;
                var enemySpecificKillInfo = UnitsKilled.Get(creepId);
                numberOfKillsForStatistics = 1;
                if (creepThatDied.EnemyInfo.IsNotPlayable == false)
                {
                    if (WasCreepShotByDirectDamageThisFrame(creepThatDied))
                    {
                        numberOfKillsForStatistics = 2;
                        // lets show a notifcation icon 
                        if(GlobalData.ProfileManager.PlayerSave.GetUnlockedPercentage(creepThatDied.EnemyInfo.Name) < 100)
                        {
                            ShowRisingIcon(creepThatDied, NewBaron.Entities.GameScreen.Hud.IconWithNumber.VariableState.ResearchSubscript);
                        }

                    }

                    if (awardMoneyAndKill)
                    {
                        if (enemySpecificKillInfo == null)
                        {
                            enemySpecificKillInfo = new DataTypes.EnemySpecificKillInfo();
                            UnitsKilled.Add(enemySpecificKillInfo);
                            enemySpecificKillInfo.EnemyType = creepId;
                        }

                        enemySpecificKillInfo.ActualNumberOfKills += numberOfKillsForStatistics;

                        foreach (var objective in ObjectiveStatusList)
                        {
                            objective.ReactToKilledUnit(creepThatDied.EnemyInfo, this);
                        }

                        var creepUnlockStatus = GlobalData.ProfileManager.PlayerSave.GetCreepUnlockStatusFor(
                            creepThatDied.EnemyInfo.Name);
                        creepUnlockStatus.NumberOfKills += numberOfKillsForStatistics;

                        GlobalData.ProfileManager.PlayerSave.Experience++;
                    }

                }
            }
        }

        private bool WasCreepShotByDirectDamageThisFrame(NewBaron.Entities.GameScreen.CreepBase creepThatDied)
        {
            foreach (var runtimeAbility in creepThatDied.AbilitiesPlacedOnThis)
            {
                if (runtimeAbility.AbilityInfo.Name == "DirectDamageSpell" || runtimeAbility.AbilityInfo.Name == "DirectDamageSpell2")
                {
                    if (runtimeAbility.TimeCreated == this.PauseAdjustedCurrentTime)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public NewBaron.Entities.GameScreen.SinglePlaySpriteEntity CreateSinglePlayEntity(float x, float y)
        {
            var creepCloud = new NewBaron.Entities.GameScreen.SinglePlaySpriteEntity(ContentManagerName);
            creepCloud.X = x;
            creepCloud.Y = y;
            creepCloud.Z = 2;

            mPlayerAbilityEntities.Add(creepCloud);
            return creepCloud;
        }

        public NewBaron.Entities.GameScreen.BandaidEffect CreateBandaid()
        {
            var bandaid = new NewBaron.Entities.GameScreen.BandaidEffect(ContentManagerName);
            bandaid.X = FlatRedBall.Gui.GuiManager.Cursor.WorldXAt(0);
            bandaid.Y = FlatRedBall.Gui.GuiManager.Cursor.WorldYAt(0);
            bandaid.Z = 2;

            mPlayerAbilityEntities.Add(bandaid);
            return bandaid;
        }

        public NewBaron.Entities.GameScreen.Mine CreateMine(int teamIndex, float location, string name)
        {
            var mine = new NewBaron.Entities.GameScreen.Mine(ContentManagerName);

            if (teamIndex == 0)
            {
                mine.CreepListToCollideAgainst = mEnemyCreeps;
                mine.MineColor = NewBaron.Entities.GameScreen.MineColor.Green;

                mPlayerAbilityEntities.Add(mine);
            }
            else
            {
                mine.CreepListToCollideAgainst = mPlayerCreeps;
                mine.MineColor = NewBaron.Entities.GameScreen.MineColor.Red;

                mEnemyAbilityEntities.Add(mine);
            }


            mine.X = location;
            mine.Name = name;

            return mine;
        }

        public NewBaron.Entities.GameScreen.StinkPlant CreateStinkPlant(int teamIndex, float location, string name)
        {
            var stinkPlant = new NewBaron.Entities.GameScreen.StinkPlant(ContentManagerName);

            // For now, always assume player owns them
            mPlayerAbilityEntities.Add(stinkPlant);
            

            stinkPlant.X = location;
            stinkPlant.Name = name;

            return stinkPlant;
        }

        public NewBaron.Entities.GameScreen.MindControlFlower CreateMindControlFlower(int teamIndex, float location, 
            string name)
        {
            var mindControlFlower = new NewBaron.Entities.GameScreen.MindControlFlower(ContentManagerName);

           
            mindControlFlower.X = location;
            mindControlFlower.FinalYPosition = mindControlFlower.Y;
            mindControlFlower.Y = FlatRedBall.Camera.Main.AbsoluteTopYEdgeAt(mindControlFlower.Z);
            mindControlFlower.Name = name;
            mindControlFlower.TeamIndex = teamIndex;

            if (teamIndex == 0)
            {
                mindControlFlower.CreepListToCollideAgainst = mEnemyCreeps;
                mindControlFlower.FriendlyUnits = mPlayerCreeps;
                mPlayerAbilityEntities.Add(mindControlFlower);
            }
            else
            {
                mindControlFlower.CreepListToCollideAgainst = mPlayerCreeps;
                mindControlFlower.FriendlyUnits = mEnemyCreeps;
                mEnemyAbilityEntities.Add(mindControlFlower);
            }

            return mindControlFlower;
        }

        public NewBaron.Entities.GameScreen.Catapult CreateCatapult(int teamIndex, float location, string name)
        {
            var catapult = new NewBaron.Entities.GameScreen.Catapult(ContentManagerName);

            if (teamIndex == 0)
            {
                catapult.CreepListToCollideAgainst = mPlayerCreeps;

                mPlayerAbilityEntities.Add(catapult);
            }
            else
            {
                catapult.CreepListToCollideAgainst = mEnemyCreeps;

                mEnemyAbilityEntities.Add(catapult);
            }


            catapult.X = location;
            catapult.Name = name;

            return catapult;
        }

        public int GetActualKillCount(string type)
        {
            var killEntry = this.UnitsKilled.Get(type);
            if (killEntry != null)
            {
                return killEntry.ActualNumberOfKills;
            }
            return 0;
        }


        public double SecondsSince(double time)
        {
            double timeToReturn = FlatRedBall.TimeManager.SecondsSince(time);

            return timeToReturn - this.mTimeScreenWasCreated - this.StoppedLogicTime;
        }

        double NewBaron.Screens.ScreenInterfaces.ITimedLogicScreen.CurrentTime
        {
            get { return SecondsSince(0); }
        }

        private void InitializeActions()
        {
            MediaPlayer.Volume = 1.0f;
            MediaPlayer.IsRepeating = true;

            ShowBuildingNotifications = true;

            this.UnitsKilled = new System.Collections.Generic.List<NewBaron.DataTypes.EnemySpecificKillInfo>();

            foreach (var item in GlobalData.ProfileManager.PlayerSave.CreepUnlockStatus)
            {
                mUnlockedCreepsAtStartOfLevel.Add(item.Clone());
            }

            this.DelayContainer = new NewBaron.Timing.DelayContainer(this);

            this.LoseIfPlayerHasNoBuildings = true;

            NewBaron.Actions.LevelActions.Tutorial.ClearEnabledTutorials();

            UpdateAvailableBuildingsToPlayerSave();

            


            var scriptType = GetScriptType(GlobalData.LevelDataManager.CutsceneMode);

            if (scriptType == null && GlobalData.LevelDataManager.CutsceneMode == CutsceneMode.Pre)
            {
                GlobalData.LevelDataManager.CutsceneMode = CutsceneMode.Gameplay;
                scriptType = GetScriptType(GlobalData.LevelDataManager.CutsceneMode);
            }


            mScript = (NewBaron.ScreenScripting.GameScreenScriptEngine)System.Activator.CreateInstance(scriptType);
            // The unit and ability test scripts build no base, so their battles are not lost for having none.
            LoseIfPlayerHasNoBuildings = scriptType.Namespace == "NewBaron.Data.Levels";

            var shouldSkipRoomFillingStep = false;
            if (GlobalData.LevelDataManager.CurrentLevel.SkipsRoomFillingScreen.Count > GlobalData.LevelDataManager.CurrentLevelMode)
            {
                shouldSkipRoomFillingStep = GlobalData.LevelDataManager.CurrentLevel.SkipsRoomFillingScreen[GlobalData.LevelDataManager.CurrentLevelMode];
            }
            if (shouldSkipRoomFillingStep)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.ResetUnitsAndAbilitiesInBuildings();
            }
            AllowUpgradesPastFourRooms = GlobalData.ProfileManager.PlayerSave.ActiveStates.Contains("UnlockedMagicShovel");
            mScript.Initialize();
        }

        private static System.Type GetScriptType(CutsceneMode cutsceneMode)
        {
            string scriptTypeName = null;

            var level = GlobalData.LevelDataManager.CurrentLevel;

            if (cutsceneMode == CutsceneMode.Pre && level.PreScript.Count != 0)
            {
                var potentialName = level.PreScript[GlobalData.LevelDataManager.CurrentLevelMode];
                if (!string.IsNullOrEmpty(potentialName) && potentialName != "NONE")
                {
                    scriptTypeName = "NewBaron.Data.Levels." + potentialName;
                }
            }
            else if (cutsceneMode == CutsceneMode.Post && level.PostScript.Count != 0)
            {
                var potentialName = level.PostScript[GlobalData.LevelDataManager.CurrentLevelMode];
                if (!string.IsNullOrEmpty(potentialName) && potentialName != "NONE")
                {
                    scriptTypeName = "NewBaron.Data.Levels." + potentialName;
                }
            }
            else if(cutsceneMode == CutsceneMode.Gameplay)
            {
                scriptTypeName = "NewBaron.Data.Levels." + level.Script[GlobalData.LevelDataManager.CurrentLevelMode];
            }
            System.Type scriptType = null;
            if (!string.IsNullOrEmpty(scriptTypeName))
            {
                // The unit and ability test scripts are in the namespaces of their own folders.
                scriptType = System.Type.GetType(scriptTypeName) ?? System.Type.GetType(scriptTypeName.Replace(".Levels.", ".CreepTestScripts.")) ?? System.Type.GetType(scriptTypeName.Replace(".Levels.", ".AbilityTestScripts."));
            }
            return scriptType;
        }

        private void UpdateAvailableBuildingsToPlayerSave()
        {
            var playerSave = GlobalData.ProfileManager.PlayerSave;

            bool isHatcheryDisabled = false;
            bool isDenDisabled = false;

            if(playerSave.HasStateEverBeenEnabled("UnlockedHatchery") == false)
            {
                isHatcheryDisabled = true;
            }

            if(playerSave.HasStateEverBeenEnabled("UnlockedDen") == false)
            {
                isDenDisabled = true;
            }

            if(isHatcheryDisabled)
            {
                BuildMenuInstance.DisableBuilding(1);
            }

            if(isDenDisabled)
            {
                BuildMenuInstance.DisableBuilding(2);
            }
        }

        void ActionActivity()
        {
            this.LogicTimeActivity();


            CameraScrollingEnableActivity();

            PersistentAbilityActivitity();

            if (HasLevelEnded == false)
            {
                mScript.Activity();

                ContinuousSpawnActivity();

                UpdateIconsIfConstructionStatesHaveChanged();

                CheckForLoss();

                ScriptedParticleActivity();

                KillEnemiesPastDeathBounds();
                KillPlayerUnitsPastDeathBounds();
            }
        }

        public void SetXAfterWhichEnemiesDie(float x)
        {
            mXAfterWhichEnemiesDie = x;
        }

        public void SetXAfterWhichPlayerUnitsDie(float x)
        {
            mXAfterWhichPlayerUnitsDie = x;
        }

        private void KillPlayerUnitsPastDeathBounds()
        {
            if(mXAfterWhichPlayerUnitsDie.HasValue)
            {
                var x = mXAfterWhichPlayerUnitsDie.Value;

                for(int i = this.mPlayerCreeps.Count - 1; i > -1; i--)
                {
                    if (mPlayerCreeps[i].X >= x && mPlayerCreeps[i].IsDead == false)
                    {
                        mPlayerCreeps[i].Die(awardMoneyAndKill: false);
                    }
                }
            }
        }

        private void KillEnemiesPastDeathBounds()
        {
            if (mXAfterWhichEnemiesDie.HasValue)
            {
                var x = mXAfterWhichEnemiesDie.Value;

                for(int i = this.mEnemyCreeps.Count - 1; i > -1; i--)
                {
                    if (mEnemyCreeps[i].X <= x && mEnemyCreeps[i].IsDead == false)
                    {
                        mEnemyCreeps[i].Die(awardMoneyAndKill: false);
                    }
                }
            }
        }

        public void AddEmitterLocationPeriod(FlatRedBall.Graphics.Particle.Emitter emitter, float x, float y, float z, double duration, TimerType timerType)
        {
            EmitterLocationPeriod elp = new EmitterLocationPeriod();

            elp.X = x;
            elp.Y = y;
            elp.Z = z;
            elp.TimerType = timerType;
            if (timerType == TimerType.Standard)
            {
                elp.TimeToEnd = FlatRedBall.TimeManager.CurrentTime + duration;
            }
            else
            {
                elp.TimeToEnd = this.PauseAdjustedCurrentTime + duration;
            }
            elp.Emitter = emitter;

            mEmitterLocationPeriods.Add(elp);
        }


        private void ScriptedParticleActivity()
        {
            for (int i = mEmitterLocationPeriods.Count - 1; i > -1; i--)
            {
                mEmitterLocationPeriods[i].TimedEmit();
                if (mEmitterLocationPeriods[i].HasExpired)
                {
                    mEmitterLocationPeriods.RemoveAt(i);
                }
            }
        }

        private void CameraScrollingEnableActivity()
        {
            // This prevents the EndLevelEntity from showing scroll arrows, since a drag
            // over it can otherwise appear to be off the screen.
            if (EndLevelEntityInstance.Visible)
            {
                var cursor = FlatRedBall.Gui.GuiManager.Cursor;

                if (EndLevelEntityInstance.Visible &&
                    EndLevelEntityInstance.HasCursorOver(cursor))
                {
                    CameraControllerInstance.IsScrollingEnabled = false;
                }
                else
                {
                    CameraControllerInstance.IsScrollingEnabled = true;
                }
            }
        }

        private void CheckForLoss()
        {
            var lost = PlayerBuildings.Count == 0 || PlayerBuildings[0].BuildingInfo.IsBase == false;

            if (lost && LoseIfPlayerHasNoBuildings)
            {
                this.ShowEndLevelUi(NewBaron.Screens.WinOrLoseOrPlaying.Lose, NewBaron.Screens.LossReason.Defeat);
            }
        }

        private void PersistentAbilityActivitity()
        {
            if (IsPaused == false || EndLevelEntityInstance.Visible)
            {
                for (int i = mPlayerAbilityEntities.Count - 1; i > -1; i--)
                {
                    mPlayerAbilityEntities[i].Activity();
                }

                for (int i = mEnemyAbilityEntities.Count - 1; i > -1; i--)
                {
                    mEnemyAbilityEntities[i].Activity();
                }
            }
        }

        public void AddContinuousSpawnPeriod(NewBaron.Actions.LevelActions.ContinuousSpawnPeriod cspToAdd)
        {
            this.mContinuousSpawns.Add(cspToAdd);
            cspToAdd.Start();
        }

        public void RemoveAllSpawnPeriods()
        {
            mContinuousSpawns.Clear();
        }

        public void AddCspContainer(NewBaron.Actions.LevelActions.CspContainer containerToAdd)
        {
            mCspContainers.Add(containerToAdd);
        }

        public void RemoveContinuousSpawnPeriod(string name)
        {
            for (int i = 0; i < mContinuousSpawns.Count; i++)
            {
                var csp = mContinuousSpawns[i];


                if (csp.Name == name)
                {
                    this.mContinuousSpawns.RemoveAt(i);
                    return;
                }
            }
        }

        public void RemoveCspContainer(NewBaron.Actions.LevelActions.CspContainer containerToRemove)
        {
            containerToRemove.Destroy(this);
            mCspContainers.Remove(containerToRemove);
        }

        public void RemoveContinuousSpawnPeriod(NewBaron.Actions.LevelActions.ContinuousSpawnPeriod cspToRemove)
        {
            this.mContinuousSpawns.Remove(cspToRemove);
        }

        void ContinuousSpawnActivity()
        {
            foreach (var container in mCspContainers)
            {
                container.AdvancementActivity(this);
            }

            bool createNewCreep = false;


            {

                if (mSetShouldSpawnEvenIfNoEnemyBase == false)
                {
                    for (int i = 0; i < this.EnemyBuildings.Count; i++)
                    {
                        if (this.EnemyBuildings[i].CurrentHealth > 0)
                        {
                            createNewCreep = true;
                        }
                    }
                }
                if (mSetShouldSpawnEvenIfNoEnemyBase || createNewCreep)
                {
                    foreach(var csp in mContinuousSpawns)
                    {
                        var creepsList = csp.TryGetCreepsToSpawn();

                        foreach (var creep in creepsList)
                        {
                            this.SpawnCreep(creep, NewBaron.Entities.GameScreen.Direction.Left, ActionSource.Script);
                        }

                    }
                }
            }
        }

        public void AddUnlockNotification(NewBaron.DataTypes.EnemyInfo enemyInfo)
        {
            this.EndLevelEntityInstance.AddUnlock(enemyInfo);
        }

        public void AddUnlockNotification(NewBaron.DataTypes.BuildingInfo buildingInfo)
        {
            this.EndLevelEntityInstance.AddUnlock(buildingInfo);
        }

        public void AddUnlockNotification(NewBaron.DataTypes.AbilityInfo abilityInfo)
        {
            this.EndLevelEntityInstance.AddUnlock(abilityInfo);
        }


        public void RemoveProp(int propId)
        {
            string propIdAsString = propId.ToString();

            var prop = Props.FirstOrDefault(item => item.Name == propIdAsString);

            if (prop != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(prop);
            }
        }

        public void AddProp(string animationName, float x, float y, string parent, string propName)
        {
            var prop = new FlatRedBall.Sprite();
            prop.AnimationChains = PropsAnimations;
            prop.CurrentChainName = animationName;
#if ANDROID || IOS
            prop.TextureScale = NewBaron.Entities.DebuggingVariables.PixelSize3D;
#endif
            prop.UseAnimationRelativePosition = false;
            FlatRedBall.SpriteManager.AddSprite(prop);
            Props.Add(prop);

            if (!string.IsNullOrEmpty(parent))
            {
                FlatRedBall.PositionedObject parentSprite = null;

                parentSprite = CreepList.FirstOrDefault(item => item.Name == parent);

                if (parentSprite != null)
                {
                    prop.AttachTo(parentSprite, false);
                }
            }
            prop.Name = propName;

            if (prop.Parent == null)
            {
                prop.X = x;
                prop.Y = y;
            }
            else
            {
                prop.RelativeX = x;
                prop.RelativeY = y;
            }
        }

        private void DestroyAllPersistentAbilities()
        {

            while (mEnemyAbilityEntities.Count != 0)
            {
                mEnemyAbilityEntities.Last.Destroy();
            }
            while (mPlayerAbilityEntities.Count != 0)
            {
                mPlayerAbilityEntities.Last.Destroy();
            }
        }

        private void UpdateIconsIfConstructionStatesHaveChanged()
        {
            for (int i = 0; i < PlayerBuildings.Count; i++)
            {
                if (PlayerBuildings[i].ChangedConstructionStateThisFrame)
                {
                    mShouldUpdateIcons = true;
                    return;
                }
            }
        }

        public void EndCinematic()
        {
            switch (GlobalData.LevelDataManager.CutsceneMode)
            {
                case CutsceneMode.Gameplay:
                    throw new Exception();
                case CutsceneMode.Pre:
                    GlobalData.LevelDataManager.CutsceneMode = CutsceneMode.Gameplay;
                    this.MoveToScreen(typeof(GameScreen));
                    break;
                case CutsceneMode.Post:
                    GlobalData.LevelDataManager.CutsceneMode = CutsceneMode.Pre;
                    this.MoveToScreen(typeof(LevelSelectionMenuScreen));
                    break;
            }
        }

        private void AiInitialize()
        {
            mAiPlayerManager = new AI.AiPlayer.AiPlayerManager();
        }
    }
}
