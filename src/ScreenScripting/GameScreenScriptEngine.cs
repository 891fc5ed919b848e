/*
 * Builds level scripts for the game screen. Level script classes call If methods to add conditions
 * and Do methods to add actions. Each method here only packages a decision object, an action
 * object or a lambda and hands it to the ScriptEngine base through AddDecision, AddAction,
 * CreateGeneralDecision or CreateGeneralAction; the lambdas look up the current GameScreen and the
 * player profile each time they are invoked. Call order carries meaning: the helpers lay out an If
 * call followed by the Do calls that belong to it, such as a delay, the wait on its expiry and the
 * response. Helpers also share state across calls: the layout positions set by
 * SetLevelConfigurationSize, the Boss reference set by SetBossReference, static counters that keep
 * generated delay names unique, and mEntireLevelSpawns, which the table loaders fill and then
 * apply.
 */
#region Usings

using System;
using System.Linq;
using System.IO;
using FlatRedBall;
using NewBaron.Actions.CreepBaseActions;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui;
using FlatRedBall.Scripting;
using System.Collections.Generic;
using NewBaron.Entities.GameScreen.Hud;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math;
using FlatRedBall.ManagedSpriteGroups;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics.Animation;
using Math = System.Math;
using LevelCutsceneMode = NewBaron.Screens.CutsceneMode;

using Microsoft.Xna.Framework.Graphics;
using NewBaron.Screens;
using NewBaron.DataTypes;
using NewBaron.Actions.LevelActions;
using FlatRedBall.Screens;

#endregion

using NewBaron.DataTypes.Spawning;

namespace NewBaron.ScreenScripting
{
    /// <summary>
    /// Implements both the condition interface and the action interface, and the If and Do
    /// properties below return this same object under each of those types.
    /// </summary>
    class GameScreenScriptEngine : ScriptEngine, IGameScreenIf, IGameScreenDo
    {
        #region Fields

        protected const float startLevelTransitionTime = 1.75f;
        protected const float endLevelTransitionTime = 2.5f;

        // Script times are in seconds; these read a count as seconds or minutes.
        protected const double SecondsToSeconds = 1;
        protected const double MinutesToSeconds = 60;

        /// <summary>
        /// Player and Enemy return these two. They are the same factory type, told apart only by
        /// the PlayerOrEnemy value given to their constructors.
        /// </summary>
        PlayerOrEnemyDecisionFactory mPlayerDecisionFactory;
        PlayerOrEnemyDecisionFactory mEnemyDecisionFactory;
        /// <summary>
        /// Backs IsStateEnabled, IsStateDisabled and EnableState, which pass the state name to it
        /// unchanged.
        /// </summary>
        StateController mStateController;
        /// <summary>
        /// Returned by the explicit IGameScreenIf.Profile, so If.Profile yields this decision
        /// object while the public Profile property yields ProfileActions.
        /// </summary>
        ProfileDecisions mProfileDecision;

        /// <summary>
        /// Both table loaders add into this one instance before calling ApplyTo, so a second load
        /// on the same engine adds to what the first one left.
        /// </summary>
        protected EntireLevelSpawns mEntireLevelSpawns = new EntireLevelSpawns();

        #endregion

        #region Properties

        /// <summary>
        /// Returns this typed as IGameScreenIf, so a script writes If.HasGold(...) and can reach
        /// explicitly implemented members such as IGameScreenIf.Profile.
        /// </summary>
        protected IGameScreenIf If
        {
            get{ return this;}
        }

        /// <summary>
        /// Same object as If, typed as IGameScreenDo. The constructor assigns GameScreen through
        /// it.
        /// </summary>
        protected IGameScreenDo Do
        {
            get{ return this; }
        }

        /// <summary>
        /// CreateEnemyTowers puts the tower nearest the base this far left of EnemyBaseX, for
        /// example 110 - 20 = 90 on a Large level.
        /// </summary>
        protected float FirstTowerDistanceFromBase
        {
            get { return 20; }
        }

        /// <summary>
        /// Gap between neighbouring enemy towers in CreateEnemyTowers: with the nearest tower at
        /// 90, the next ones sit at 60 and 30.
        /// </summary>
        protected float EnemyBuildingSeparation
        {
            get { return 30; }
        }

        /// <summary>
        /// Set to the level's right edge by SetLevelConfigurationSize. CreateEnemyTowers reads it,
        /// so the level size has to be set before the towers are built.
        /// </summary>
        protected float EnemyBaseX
        {
            get;
            set;
        }

        protected int DefaultStartingGold
        {
            get { return 55; }
        }

        /// <summary>
        /// Set to 0 by SetLevelConfigurationSize and used by Ambush as the origin of its random
        /// spawn range.
        /// </summary>
        protected float PlayerBaseX
        {
            get;
            set;
        }

        /// <summary>
        /// These three hold the x that CreateEnemyTowers chose for each tower, written while the
        /// script is being built.
        /// </summary>
        protected float FirstTowerX
        {
            get;
            set;
        }

        protected float SecondTowerX
        {
            get;
            set;
        }

        protected float ThirdTowerX
        {
            get;
            set;
        }

        /// <summary>
        /// Building names passed to CreateEnemyBuilding by CreateEnemyBase and CreateEnemyTowers.
        /// Whatever the tower count, the tower nearest the base is named Tower3.
        /// </summary>
        protected string EnemyBase
        {
            get { return "EnemyBase"; }
        }

        protected string FirstEnemyTower
        {
            get { return "Tower1"; }
        }

        protected string SecondEnemyTower
        {
            get { return "Tower2"; }
        }

        protected string ThirdEnemyTower
        {
            get { return "Tower3"; }
        }

        /// <summary>
        /// Captured once in the constructor with an as cast, so it is null if the engine is built
        /// while another screen is current. AnimateCreep reads it instead of looking up the screen
        /// again.
        /// </summary>
        public NewBaron.Screens.GameScreen GameScreenReference { get; private set; }

        /// <summary>
        /// Assigned in the constructor through Do. SetLevelConfigurationSize and the cutscene
        /// setups write start positions and LoseIfPlayerHasNoBuildings on it while the script is
        /// built.
        /// </summary>
        public GameScreenActions GameScreen
        {
            get; set;
        }

        public CameraActionFactory Camera { get; private set; }

        public AbilityActionFactory Ability { get; private set; }

        public AudioActionFactory Audio { get; private set; }

        public BuildMenuActionFactory BuildMenu { get; private set; }

        public HudActionFactory Hud { get; private set; }

        public DialogBoxActionFactory DialogBox {get; private set;}

        public ProfileActions Profile { get; private set; }

        public PlayerOrEnemyDecisionFactory Player
        {
            get { return mPlayerDecisionFactory; }
        }

        public PlayerOrEnemyDecisionFactory Enemy
        {
            get { return mEnemyDecisionFactory; }
        }

        public TutorialArrowActionFactory TutorialArrow { get; private set; }

        public ObjectiveTextActionFactory ObjectiveText { get; private set; }

        public PropsActionFactory Props { get; private set; }

        /// <summary>
        /// Read from the global level data manager on each access, not cached.
        /// </summary>
        public int LevelMode { get { return GlobalData.LevelDataManager.CurrentLevelMode; } }

        public ParticleActionFactory Particle { get; private set; }

        public TimeActionFactory Time { get; private set; }

        /// <summary>
        /// Null until the action added by SetBossReference runs and finds the named GiantNora. The
        /// boss conditions and actions below read it, and some of them throw while it is null.
        /// </summary>
        public GiantNora Boss { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Each action factory receives this engine, and the dialog box factory is fixed to the
        /// bottom screen position.
        /// </summary>
        public GameScreenScriptEngine()
            : base(Modes.Simple)
        {
            Props = new PropsActionFactory(this);
            Camera = new CameraActionFactory(this);
            Audio = new AudioActionFactory(this);
            Ability = new AbilityActionFactory(this);
            BuildMenu = new BuildMenuActionFactory(this);
            Hud = new HudActionFactory(this);
            DialogBox = new DialogBoxActionFactory(this, NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.Bottom);
            Do.GameScreen = new GameScreenActions(this);
            mPlayerDecisionFactory = new PlayerOrEnemyDecisionFactory(this, PlayerOrEnemyDecisionFactory.PlayerOrEnemy.Player);
            mEnemyDecisionFactory = new PlayerOrEnemyDecisionFactory(this, PlayerOrEnemyDecisionFactory.PlayerOrEnemy.Enemy);
            Profile = new ProfileActions(this);
            TutorialArrow = new TutorialArrowActionFactory(this);
            mProfileDecision = new ProfileDecisions(this);
            mStateController = new StateController(this);
            ObjectiveText = new ObjectiveTextActionFactory(this);
            Particle = new ParticleActionFactory(this);
            Time = new TimeActionFactory(this);

            // Uses as rather than a cast, so a current screen of another type leaves the reference
            // null instead of throwing here.
            GameScreenReference = ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
        }

        /// <summary>
        /// base.Initialize runs first. For any cutscene mode other than None, an always-true block
        /// is then added that hides the HUD and disables scrolling.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (GlobalData.LevelDataManager.CutsceneMode != LevelCutsceneMode.None)
            {
                SetupForPreOrPostScript();
            }
        }

        #endregion

        #region If methods

        /// <summary>
        /// The time is in seconds from the start of the level. Unlike most If methods this one
        /// returns the decision, so a caller can keep it, for example to pass it to
        /// RemoveCondition, which takes an IScriptDecision.
        /// </summary>
        public IScriptDecision AtTime(double seconds)
        {
            TimeIntoLevelDecision decision = new TimeIntoLevelDecision();
            decision.Time = seconds;
            return AddDecision(decision);
        }

        public void HasGold(int amount)
        {
            // Reads the profile's in-game money each time it is evaluated, so reaching exactly
            // amount passes and a later drop below it fails again.
            System.Func<bool> func = () =>
            {
                return GlobalData.ProfileManager.PlayerSave.InGameData.Money >= amount;
            };
            CreateGeneralDecision(func);
        }
        public void HasReachedPosition(float xPosition)
        {
            HasReachedPosition(xPosition, null);
        }

        /// <summary>
        /// Here the second argument is a creep type. The two-argument HasNotReachedPosition takes a
        /// creep name in that position instead.
        /// </summary>
        public void HasReachedPosition(float xPosition, string creepType)
        {
            HasReachedPosition(xPosition, creepType,null);
        }

        public void HasReachedPosition(float xPosition, string creepType, string name)
        {
            HasReachedPositionDecision decision = new HasReachedPositionDecision();
            decision.XPosition = xPosition;
            // The 0.03125 (1/32) shift matches the one SpawnCreep and WalkTo add to creep
            // positions, so a script x of 40 is compared as 40.03125.
            decision.XPosition += 0.03125f;
            // Team 0 only, so enemy creeps never satisfy this condition.
            decision.TeamIndex = 0;
            decision.CreepType = creepType;
            decision.CreepName = name;
            AddDecision(decision);
        }

        /// <summary>
        /// The second argument is a name and the type is passed as null, unlike
        /// HasReachedPosition(float, string).
        /// </summary>
        public void HasNotReachedPosition(float xPosition, string creepName)
        {
            HasNotReachedPosition(xPosition, null, creepName);
        }

        public void HasNotReachedPosition(float xPosition, string creepType, string name)
        {
            HasNotReachedPositionDecision decision = new HasNotReachedPositionDecision();
            decision.XPosition = xPosition;
            // Shifted by the same 1/32 as HasReachedPosition, so the two conditions split at the
            // same point.
            decision.XPosition += 0.03125f;
            decision.TeamIndex = 0;
            decision.CreepType = creepType;
            decision.CreepName = name;
            AddDecision(decision);
        }

        public void HasSpawnedCreature(string creatureType)
        {
            // Passes when the screen reports any positive count of player-owned instances of the
            // type, so an instance that existed before the condition was added satisfies it too.
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                return gameScreen.NumberOfPlayerOwnedCreepInstances(creatureType) > 0;
            };
            CreateGeneralDecision(func);
        }

        public void HasBuilding(string buildingType, int requiredRooms)
        {
            HasBuildingInternal(buildingType, requiredRooms, true);
        }

        public void DoesntHaveBuilding(string buildingType, int requiredRooms)
        {
            HasBuildingInternal(buildingType, requiredRooms, false);
        }

        /// <summary>
        /// One lambda serves both HasBuilding and DoesntHaveBuilding, and the false branch is the
        /// exact negation of the true one. With requiredRooms 2: no building gives false and true,
        /// one room gives false and true, and three rooms gives true and false.
        /// </summary>
        private void HasBuildingInternal(string buildingType, int requiredRooms, bool trueOrFalse)
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                // Looked up by building type, not by building name.
                BuildingBase building = gameScreen.GetPlayerOwnedBuildingInstance(buildingType);

                if (trueOrFalse)
                {
                    return building != null &&
                        building.NumberOfRooms >= requiredRooms;
                }
                else
                {
                    return building == null || 
                        building.NumberOfRooms < requiredRooms;
                }

            };
            CreateGeneralDecision(func);
        }

        public void HasKilledXEnemies(string creepType, int requirement)
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                // A kill count equal to requirement already passes.
                return gameScreen.GetActualKillCount(creepType) >= requirement;
            };
            CreateGeneralDecision(func);
        }

        public void HasUsedAbility(string ability)
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                // Looks for the ability name among the screen's AbilitiesCastThisFrame when the
                // condition is evaluated.
                return gameScreen.AbilitiesCastThisFrame.Contains(ability);
            };
            CreateGeneralDecision(func);
        }

        public void IsStateEnabled(string state)
        {
            // Both state checks hand the state name to mStateController without changing it.
            mStateController.IsStateEnabled(state);
        }

        public void IsStateDisabled(string state)
        {
            mStateController.IsStateDisabled(state);
        }

        public void IsUpgradingBuilding(string buildingType, int upgradingToRoom)
        {
            // Passes while a building of the type has at least upgradingToRoom - 1 rooms and is in
            // ExpandingRoom. For upgradingToRoom 3, a two-room building that is expanding
            // qualifies, and so does a three-room one expanding further, because the room check is
            // >=.
            System.Func<bool> func = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    BuildingBase buildingInstance = gameScreen.GetPlayerOwnedBuildingInstance(buildingType);
                    return buildingInstance != null && buildingInstance.NumberOfRooms >= upgradingToRoom - 1 &&
                        buildingInstance.ConstructionState == ConstructionState.ExpandingRoom;
                };
            CreateGeneralDecision(func);
        }

        public void BuildingIsBeingAttacked(string buildingName)
        {
            // Only the building name is set, with no team; the decision object does the checking.
            BuildingBeingAttackedDecision decision = new BuildingBeingAttackedDecision();

            decision.BuildingName = buildingName;

            AddDecision(decision);
        }

        /// <summary>
        /// Treats the string as a building type when GlobalContent.BuildingInfo has it as a key,
        /// and as a building name otherwise. A name that equals a type key is therefore taken as a
        /// type.
        /// </summary>
        public void EnemyBuildingIsDead(string buildingType)
        {
            if (GlobalContent.BuildingInfo.ContainsKey(buildingType))
            {
                EnemyBuildingIsDead(buildingType, null);
            }
            else
            {
                EnemyBuildingIsDead(null, buildingType);
            }
        }

        public void EnemyBuildingIsDead(string buildingType, string buildingName)
        {
            // Fixed to 1, so the lambda searches EnemyBuildings.
            int teamIndex = 1;

            System.Func<bool> func = () =>
            {
                PositionedObjectList<BuildingBase> buildingList;

                if (teamIndex == 0)
                {
                    buildingList = ((GameScreen)ScreenManager.CurrentScreen).PlayerBuildings;
                }
                else
                {
                    buildingList = ((GameScreen)ScreenManager.CurrentScreen).EnemyBuildings;
                }

                // isDead is set when a matching building that is still standing is found, and the
                // condition returns its negation.
                bool isDead = false;

                for (int i = 0; i < buildingList.Count; i++)
                {
                    BuildingBase building = buildingList[i];

                    // A building counts as standing if it has health left or its construction has
                    // not started, so an unstarted building keeps the condition false.
                    if (building.CurrentHealth > 0 || building.ConstructionState == ConstructionState.NotYetStarted)
                    {
                        // A null or empty type or name matches every building. With both empty,
                        // the condition is true only when no enemy building is standing, and an
                        // empty list gives true at once.
                        if (string.IsNullOrEmpty(buildingType) || BuildingInfo.AreBuildingTypesEqual(building.BuildingInfo.Name, buildingType))
                        {
                            if (string.IsNullOrEmpty(buildingName) || building.Name == buildingName)
                            {
                                isDead = true;
                                break;
                            }
                        }
                    }
                }

                return !isDead;
            };
            // The label uses buildingName, which is null when the one-argument overload resolved
            // the string as a type.
            CreateGeneralDecision(func, "Building dead: " + buildingName);
        }

        public void CreditsAreFinished()
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                // Reads IsFinished on the same credits entity that ShowCredits and HideCredits
                // make visible and invisible.
                bool isFinished = gameScreen.CreditsEntityInstance.IsFinished;
                return isFinished;
            };
            CreateGeneralDecision(func);
        }

        public void SlidingUnlockWasDismissed()
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                // Becomes true once the notification started by
                // PresentSlideInAbilityUnlockNotification reports IsDone.
                bool isFinished = gameScreen.EndLevelEntityInstance.UnlockSlideInNotificationInstance.IsDone;
                return isFinished;
            };
            CreateGeneralDecision(func);
        }

        public void EnemyCreepIsDead(string creepName)
        {
            System.Func<bool> func = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    // KilledCreeps is filled by AddNameToKilledCreeps, which SpawnCreep hooks to
                    // named creeps of either team, so a player creep's name works here too. An
                    // unnamed creep never passes.
                    bool creepIsDead = gameScreen.KilledCreeps.Contains(creepName);
                    return creepIsDead;
                };
            CreateGeneralDecision(func);
        }

        public void OwnsAtLeastNumberOfUnits(int number)
        {
            OwnsAtLeastNumberOfUnits(number, null);
        }

        public void OwnsAtLeastNumberOfUnits(int number, string creepType)
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                PositionedObjectList<CreepBase> creepList = gameScreen.PlayerCreeps;

                int count = 0;

                // Counts living player creeps, optionally of one type, and returns as soon as the
                // count reaches number. With number 3 and five creeps of which one is dead, it
                // returns true at the third living one. Because the check follows the increment, a
                // number of 0 or less still needs one living match.
                for (int i = 0; i < creepList.Count; i++)
                {
                    if (creepList[i].CurrentHealth > 0)
                    {
                        if (string.IsNullOrEmpty(creepType) || creepList[i].CreepType == creepType)
                        {
                            count++;

                            if (count >= number)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            };                
            CreateGeneralDecision(func);
        }

        public void IsTutorialFinished(TutorialType tutorialType)
        {
            // EnableTutorial adds tutorial types to Tutorial.EnabledTutorials.
            Tutorial decision = new Tutorial(tutorialType);
            AddDecision(decision);
        }

        public void NotDismissedDialog(string messageId)
        {
            // This and DismissedDialog differ only in the decision type; both set just the message
            // id.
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

        public void IsAnyPlayerCreepAttacking()
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;

                // Only IsAttacking is checked, not health, and a single attacking creep is enough.
                for (int i = 0; i < gameScreen.PlayerCreeps.Count; i++)
                {
                    CreepBase creep = gameScreen.PlayerCreeps[i];

                    if (creep.IsAttacking)
                    {
                        return true;
                    }
                }

                return false;
            };
            CreateGeneralDecision(func);
        }

        public void IsAbilityActive(string ability)
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;

                // Compares with the screen's selected ability by string equality, so it stays true
                // for as long as that ability is selected.
                return gameScreen.SelectedAbility == ability;
            };
            CreateGeneralDecision(func);
        }

        public void EnemyHealthLessThan(string name, float amount)
        {
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;

                // Searched in CreepList by name, whatever the team. A missing creep gives false,
                // not an error.
                CreepBase creep = gameScreen.CreepList.FindByName(name);

                return creep != null && creep.CurrentHealth < amount;
            };
            CreateGeneralDecision(func);
        }

        public void HasFinished(ContinuousSpawnPeriod spawnPeriod)
        {
            System.Func<bool> func = () =>
                {
                    // The spawn period object itself is captured, so it has to be the same
                    // instance passed to AddContinuousSpawnPeriod.
                    return spawnPeriod.IsFinished;
                };
            CreateGeneralDecision(func);
        }

        public void HasFinished(CspContainer cspContainer)
        {
            System.Func<bool> func = () =>
            {
                return cspContainer.IsFinished;
            };
            CreateGeneralDecision(func);
        }

        public void True()
        {
            System.Func<bool> func = () =>
            {
                return true;
            };
            CreateGeneralDecision(func);
        }

        public void IsBuildingUnderConstruction(string buildingType)
        {
            System.Func<bool> func = () =>
            {
                bool isBuilding = false;
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                BuildingBase building = gameScreen.GetPlayerOwnedBuildingInstance(buildingType);
                // True only while the building exists and reports IsUnderConstruction. No building
                // gives false.
                isBuilding = building != null && building.IsUnderConstruction;
                
                return isBuilding;
            };
            CreateGeneralDecision(func);
        }

        public void IsTierCompleted(string tierName)
        {
            System.Func<bool> func = () =>
            {
                bool isCompleted = false;
                
                // Unlike IsBossShowingDeathAnimation, a missing boss is an error here. The
                // exception comes when the condition is evaluated, not when it is added.
                if(Boss != null)
                {
                    isCompleted = Boss.CompletedTiers.Contains(tierName);
                }
                else
                {
                    throw new Exception("The boss reference was never set. Use Do.SetBossReference(BossName) to set the reference after spawning a boss creep.");
                }

                return isCompleted;
            };
            CreateGeneralDecision(func);
        }

        public void IsBossShowingDeathAnimation()
        {
            System.Func<bool> func = () =>
            {
                bool isDeadAndShowingAnimation = false;

                // With no boss set this reads as false.
                if (Boss != null)
                {
                    isDeadAndShowingAnimation = Boss.ShowBossDeathAnimation;
                }

                return isDeadAndShowingAnimation;
            };
            CreateGeneralDecision(func);
        }
        #endregion

        #region Do methods


        #region Props

        /// <summary>
        /// Runs while the script is built. If a handle other than -1 is given, the previous prop is
        /// removed; then the exclamation sound, a camera shake and a new exclamation prop over the
        /// character are requested, and ShowProp's handle is returned. Callers chain the handles: p
        /// = PlayCharacterSurprise("A"); p = PlayCharacterSurprise("B", p) replaces A's prop with
        /// B's.
        /// </summary>
        public int PlayCharacterSurprise(string character, int prop = -1)
        {
            if (prop != -1)
            {
                Do.Props.RemoveProp(prop);
            }
            Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
            Do.Camera.Shake(2, 2, .05f);
            prop = Do.Props.ShowProp("ExclamationPoint", 3, 6, character);
            return prop;
        }

        /// <summary>
        /// Same handle chaining as PlayCharacterSurprise, but with the speech bubble prop and
        /// without the sound or the shake.
        /// </summary>
        public int ShowSpeechBubble(string speaker, int prop= -1)
        {
            if (prop != -1)
            {
                Do.Props.RemoveProp(prop);
            }
            prop = Do.Props.ShowProp("SpeechBubble", 3, 6, speaker);
            return prop;
        }

        /// <summary>
        /// The same as PlayCharacterSurprise without the sound and the shake.
        /// </summary>
        public int ShowExclamationBubble(string speaker, int prop= -1)
        {
            if (prop != -1)
            {
                Do.Props.RemoveProp(prop);
            }
            prop = Do.Props.ShowProp("ExclamationPoint", 3, 6, speaker);
            return prop;
        }
        #endregion

        #region Building

        /// <summary>
        /// Team 1 is the enemy throughout this class. Overloads without an x pass float.NaN in its
        /// place.
        /// </summary>
        public void CreateEnemyBuilding(string buildingType)
        {
            int teamIndex = 1;
            CreateBuildingForTeamIndex(buildingType, null, teamIndex, float.NaN);
        }

        public void CreateEnemyBuilding(string buildingType, string buildingName)
        {
            int teamIndex = 1;
            CreateBuildingForTeamIndex(buildingType, buildingName, teamIndex, float.NaN);
        }

        public void CreateEnemyBuilding(string buildingType, string buildingName, float xPosition)
        {
            int teamIndex = 1;
            CreateBuildingForTeamIndex(buildingType, buildingName, teamIndex, xPosition);
        }

        public void CreateTreasureChest(float xPosition)
        {
            CreateTreasureChest(xPosition, null);
        }

        /// <summary>
        /// The name is assigned even when it is null, which is what the one-argument overload
        /// passes.
        /// </summary>
        public void CreateTreasureChest(float xPosition, string name)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                ResourceBuilding treasure = gameScreen.AddTreasure(xPosition);
                treasure.Name = name;
            };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// UIHidden is set before Start and again after it, so the entity ends hidden even if Start
        /// changes its state.
        /// </summary>
        public void PresentSlideInAbilityUnlockNotification(string abilityName)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                gameScreen.EndLevelEntityInstance.CurrentState = EndLevelEntity.VariableState.UIHidden;
                gameScreen.EndLevelEntityInstance.UnlockSlideInNotificationInstance.Start();
                gameScreen.EndLevelEntityInstance.CurrentState = EndLevelEntity.VariableState.UIHidden;
            };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// Both upgrade methods build an UpgradeBuilding action that differs only in team index: 1
        /// here, 0 for the player.
        /// </summary>
        public void UpgradeEnemyBuilding(string buildingType)
        {
            UpgradeBuilding decision = new UpgradeBuilding();
            decision.BuildingType = buildingType;
            decision.TeamIndex = 1;
            AddAction(decision);
        }

        public void UpgradePlayerBuilding(string buildingType)
        {
            UpgradeBuilding decision = new UpgradeBuilding();
            decision.BuildingType = buildingType;
            decision.TeamIndex = 0;
            AddAction(decision);
        }

        public void FinishPlayerBuildingConstruction(string buildingType)
        {
            FinishPlayerBuildingConstruction(buildingType, false);
        }

        /// <summary>
        /// The building is found by type. A missing one throws when the action runs, with a message
        /// pointing at types versus names.
        /// </summary>
        public void FinishPlayerBuildingConstruction(string buildingType, bool showNotification)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    BuildingBase building = gameScreen.GetPlayerOwnedBuildingInstance(buildingType);

                    if (building == null)
                    {
                        throw new Exception("The Player BuildingType: " + buildingType
                            + ", does not exist. Make sure you are requesting a BuildingType and not the Name.");
                    }
                    else
                    {
                        // The notification flag is swapped only around ForceCompleteConstruction
                        // and then restored, so showNotification does not outlast this action.
                        bool oldBuildingNotificationValue = gameScreen.ShowBuildingNotifications;
                        gameScreen.ShowBuildingNotifications = showNotification;
                        building.ForceCompleteConstruction();
                        gameScreen.ShowBuildingNotifications = oldBuildingNotificationValue;
                    }
                };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// Enemy counterpart with the same type lookup and error, but without the notification
        /// flag.
        /// </summary>
        public void FinishEnemyBuildingConstruction(string buildingType)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    BuildingBase building = gameScreen.GetEnemyOwnedBuildingInstance(buildingType);

                    if (building == null)
                    {
                        throw new Exception("The Enemy BuildingType: " + buildingType
                            + ", does not exist. Make sure you are requesting a BuildingType and not the Name.");
                    }
                    else
                    {
                        building.ForceCompleteConstruction();
                    }
                };
            CreateGeneralAction(action);
        }

        public void CreatePlayerBuilding(string buildingType)
        {
            int teamIndex = 0;
            CreateBuildingForTeamIndex(buildingType, null, teamIndex, float.NaN);
        }

        public void CreatePlayerBuilding(string buildingType, string buildingName)
        {
            int teamIndex = 0;
            CreateBuildingForTeamIndex(buildingType, buildingName, teamIndex, float.NaN);
        }

        /// <summary>
        /// Shared by the player and enemy building overloads. xPosition is float.NaN when the
        /// caller gave none.
        /// </summary>
        private void CreateBuildingForTeamIndex(string buildingType, string buildingName, int teamIndex, float xPosition)
        {
            CreateBuilding decision = new CreateBuilding();
            decision.BuildingType = buildingType;
            decision.BuildingName = buildingName;
            decision.TeamIndex = teamIndex;
            decision.XPosition = xPosition;
            AddAction(decision);
        }

        /// <summary>
        /// Finds the player building whose BuildingInfo equals the given one by ==; if none
        /// matches, nothing happens. Otherwise it repeats an upgrade, a forced completion and a
        /// creep icon refresh until NumberOfRooms reaches 4, so a building that already has four
        /// rooms is left alone.
        /// </summary>
        public void UpgradePlayerBuildingTo4Rooms(BuildingInfo buildingInfo)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                BuildingBase buildingToUpgrade = gameScreen.PlayerBuildings.FirstOrDefault(item => item.BuildingInfo == buildingInfo);
                
                if (buildingToUpgrade != null)
                {
                    while (buildingToUpgrade.NumberOfRooms < 4)
                    {
                        buildingToUpgrade.StartUpgrade(false);
                        buildingToUpgrade.ForceCompleteConstruction();
                        gameScreen.UpdateCreepIcons();
                    }
                    
                }
            };

            CreateGeneralAction(action);
        }

        /// <summary>
        /// The object initializer sets only the name; the action adds the room.
        /// </summary>
        public void AddRoomToBuilding(string buildingName)
        {
            AddRoomToBuilding decision = new AddRoomToBuilding() { BuildingName = buildingName };
            AddAction(decision);
        }

        #endregion

        #region Creep

        /// <summary>
        /// The EnemyInfo's Name is used as the creep type.
        /// </summary>
        public void SpawnEnemyCreep(EnemyInfo enemyInfo)
        {
            SpawnEnemyCreep(enemyInfo.Name);
        }

        public void SpawnEnemyCreep(string creepType)
        {
            SpawnEnemyCreep(creepType, null);
        }

        public void SpawnEnemyCreep(string creepType, string creepName)
        {
            int teamIndex = 1;
            SpawnCreep(creepType, creepName, teamIndex, null, null);
        }

        public void SpawnEnemyCreep(string creepType, string creepName, float? location)
        {
            int teamIndex = 1;
            SpawnCreep(creepType, creepName, teamIndex, location, null);
        }

        public void SpawnPlayerCreep(string creepType)
        {
            SpawnPlayerCreep(creepType, null);
        }

        public void SpawnPlayerCreep(string creepType, string creepName)
        {
            int teamIndex = 0;
            SpawnCreep(creepType, creepName, teamIndex, null, null);
        }

        public void SpawnPlayerCreep(string creepType, string creepName, float? location)
        {
            int teamIndex = 0;
            SpawnCreep(creepType, creepName, teamIndex, location, null);
        }

        /// <summary>
        /// Spawns a player creep at the x stored under variableName in the engine's script
        /// variables, read when the spawn runs.
        /// </summary>
        public void SpawnPlayerCreep(string creepType, string creepName, string variableName)
        {
            SpawnCreep(creepType, creepName, 0, null, variableName);
        }

        /// <summary>
        /// SpawnCreep hooks this to AfterDie, and it records the creep's name for EnemyCreepIsDead.
        /// The screen is looked up at the time of death.
        /// </summary>
        public static void AddNameToKilledCreeps(CreepBase creep, bool awardMoneyAndKills)
        {
            GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
            if (creep.Name != null)
            {
                gameScreen.KilledCreeps.Add(creep.Name);
            }
        }

        /// <summary>
        /// Shared by every spawn overload. The whole body runs as one general action labelled with
        /// the creep type.
        /// </summary>
        private void SpawnCreep(string creepType, string enemyName, int teamIndex, float? location, string variableName)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;

                Direction spawnDirection;

                // Team 1 spawns heading Left. Team 0, and any other index, gets Right.
                if (teamIndex == 1)
                {
                    spawnDirection = Direction.Left;
                }
                else
                {
                    spawnDirection = Direction.Right;
                }

                CreepBase creepSpawned = gameScreen.SpawnCreep(creepType, spawnDirection, ActionSource.Script);
                // The name is assigned even when it is null. Only named creeps get the AfterDie
                // hook, so unnamed ones never appear in KilledCreeps.
                creepSpawned.Name = enemyName;

                if (creepSpawned.Name != null)
                {
                    creepSpawned.AfterDie += new Action<CreepBase, bool>(AddNameToKilledCreeps);
                }

                // An explicit location wins over variableName. With neither, the x that the
                // screen's SpawnCreep chose is kept.
                if (location.HasValue)
                {
                    creepSpawned.X = location.Value;
                }
                else if(!string.IsNullOrEmpty(variableName))
                {
                    creepSpawned.X = (float)(mScriptVariables[variableName]);
                }

                // Every spawn is shifted by 1/32 to match HasReachedPosition, so location 40 ends
                // at 40.03125.
                creepSpawned.X += 0.03125f;
            };
            CreateGeneralAction(action, "Spawn creep: " + creepType);
        }

        /// <summary>
        /// Moves the creep by setting X when the action runs, then keeps the action incomplete
        /// until the creep's current action is neither a walk nor a run. While no creep has the
        /// name, the completion function returns false.
        /// </summary>
        public void ForceMoveToPosition(float xPosition, string creepName)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);
                    creepToMove.Position.X = xPosition;
                };
            System.Func<bool> func = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);

                    bool isMovementDone = false;

                    if (creepToMove != null)
                    {
                        bool isWalkAction = creepToMove.ActionManager.CurrentAction is WalkToAction;
                        bool isRunAction = creepToMove.ActionManager.CurrentAction is RunToAction;

                        isMovementDone = !isWalkAction && !isRunAction;
                    }

                    return isMovementDone;
                };


            
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.IsCompleteFunction = func;
            generalAction.Name = "Force Move " + creepName + " to " + xPosition;
        }

        /// <summary>
        /// The walk action object is created once here and filled in when the action runs, with its
        /// target 200 units left of wherever the creep stands at that moment. The creep's decision
        /// tree is cleared before the walk is set. The completion function returns true at once, so
        /// the script does not wait for the walk.
        /// </summary>
        public void ExitCameraLeft(string creepName)
        {
            WalkToAction walkAction = new WalkToAction();

            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);
                    walkAction.TargetX = creepToMove.Position.X - 200;
                    walkAction.CreepBase = creepToMove;
                    creepToMove.ActionManager.DecisionTree.ClearDecisions();
                    creepToMove.ActionManager.SetAction("walk", walkAction);
                };
            System.Func<bool> func = () =>
            {
                return true;
            };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.IsCompleteFunction = func;
            generalAction.Name = creepName + " exit camera left";
        }

        /// <summary>
        /// Mirror of ExitCameraLeft, with the target 200 units to the right.
        /// </summary>
        public void ExitCameraRight(string creepName)
        {
            WalkToAction walkAction = new WalkToAction();

            System.Action action = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);
                walkAction.TargetX = creepToMove.Position.X + 200;
                walkAction.CreepBase = creepToMove;
                creepToMove.ActionManager.DecisionTree.ClearDecisions();
                creepToMove.ActionManager.SetAction("walk", walkAction);
            };
            System.Func<bool> func = () =>
            {
                return true;
            };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.IsCompleteFunction = func;
            generalAction.Name = creepName + " exit camera right";
        }

        /// <summary>
        /// As ExitCameraLeft, but with a RunToAction under the key run.
        /// </summary>
        public void ExitCameraLeftRunning(string creepName)
        {
            RunToAction runAction = new RunToAction();

            System.Action action = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);
                runAction.TargetX = creepToMove.Position.X - 200;
                runAction.CreepBase = creepToMove;
                creepToMove.ActionManager.DecisionTree.ClearDecisions();
                creepToMove.ActionManager.SetAction("run", runAction);
            };
            System.Func<bool> func = () =>
            {
                return true;
            };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.IsCompleteFunction = func;
            generalAction.Name = creepName + " exit camera left running";
        }

        /// <summary>
        /// Right-hand running mirror, with the same immediate completion.
        /// </summary>
        public void ExitCameraRightRunning(string creepName)
        {
            RunToAction runAction = new RunToAction();

            System.Action action = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);
                runAction.TargetX = creepToMove.Position.X + 200;
                runAction.CreepBase = creepToMove;
                creepToMove.ActionManager.DecisionTree.ClearDecisions();
                creepToMove.ActionManager.SetAction("run", runAction);
            };
            System.Func<bool> func = () =>
            {
                return true;
            };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.IsCompleteFunction = func;
            generalAction.Name = creepName + " exit camera right running";
        }

        /// <summary>
        /// The target x gets the same 1/32 shift as spawns, so WalkTo(name, 40) aims at 40.03125.
        /// </summary>
        public void WalkTo(string creepName, float location)
        {
            WalkToAction walkAction = new WalkToAction();
            
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);
                    walkAction.TargetX = location;
                    walkAction.TargetX += .03125f;
                    walkAction.CreepBase = creepToMove;
                    creepToMove.ActionManager.DecisionTree.ClearDecisions();
                    creepToMove.ActionManager.SetAction("walk", walkAction);
                };
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);

                // Done once the action has run (CreepBase is set), the creep still exists and its
                // current action is no longer this exact walk object, compared by reference.
                // Replacing the walk with any other action also counts as done, while a creep that
                // has gone keeps this waiting.
                bool isMovementDone = walkAction.CreepBase != null && creepToMove != null &&
                    creepToMove.ActionManager.CurrentAction != walkAction;

                return isMovementDone;
            };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.IsCompleteFunction = func;
            generalAction.Name = "Move " + creepName + " to " + location;
        }

        /// <summary>
        /// Same pattern as WalkTo with a RunToAction, except that the target x gets no 1/32 shift.
        /// </summary>
        public void RunTo(string creepName, float location)
        {
            RunToAction runAction = new RunToAction();

            System.Action action = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);
                runAction.TargetX = location;
                runAction.CreepBase = creepToMove;
                creepToMove.ActionManager.DecisionTree.ClearDecisions();
                creepToMove.ActionManager.SetAction("run", runAction);
            };
            System.Func<bool> func = () =>
            {
                GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                CreepBase creepToMove = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);

                bool isMovementDone = runAction.CreepBase != null && creepToMove != null &&
                    creepToMove.ActionManager.CurrentAction != runAction;

                return isMovementDone;
            };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.IsCompleteFunction = func;
            generalAction.Name = "Move " + creepName + " to " + location;
        }

        public void AnimateCreep(string creepName, string animationName)
        {
            // -1 means no repeat count and no completion function, so the animation is started but
            // not waited on.
            AnimateCreep(creepName, animationName,-1);
        }

        public void AnimateCreep(string creepName, string animationName, int timesToPlay)
        {
            PlayAnimationAction playAnimation = new PlayAnimationAction();
            System.Action action = () =>
                {
                    // Uses the screen captured in the constructor, while the completion check
                    // below looks up the current screen instead.
                    GameScreen gameScreen = GameScreenReference;
                    CreepBase creepToAnimate = gameScreen.CreepList.FindByName(creepName);
                    playAnimation.AnimationToPlay = animationName;
                    playAnimation.CreepBase = creepToAnimate;
                    // Only a positive count is written; otherwise PlayAnimationAction keeps its
                    // own value.
                    if (timesToPlay > 0)
                    {
                        playAnimation.NumberOfTimesToPlay = timesToPlay;
                    }
                    creepToAnimate.ActionManager.DecisionTree.ClearDecisions();
                    creepToAnimate.ActionManager.SetAction("animate", playAnimation);
                };
            GeneralAction generalAction = CreateGeneralAction(action);

            // With a positive count, the action stays incomplete until it has run, the creep
            // exists and the animation reports IsFinished.
            if (timesToPlay > 0)
            {
                System.Func<bool> func = () =>
                    {
                        GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                        CreepBase creepToAnimate = gameScreen.CreepList.FirstOrDefault(item => item.Name == creepName);

                        bool isAnimationDone = playAnimation.CreepBase != null && creepToAnimate != null &&
                        playAnimation.IsFinished();

                        return isAnimationDone;                   
                    };
                generalAction.IsCompleteFunction = func;
            }
        }

        #endregion

        #region Game

        public void AwardMoney(int amount)
        {
            AwardMoney decision = new AwardMoney();
            decision.Amount = amount;
            AddAction(decision);
        }

        /// <summary>
        /// Adds straight to the profile's in-game energy when the action runs, so a negative amount
        /// subtracts.
        /// </summary>
        public void AwardEnergy(int amount)
        {
            System.Action action = () =>
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Energy += amount;
            };
            CreateGeneralAction(action, "Awarding energy " + amount);
        }


        /// <summary>
        /// The creep is named here, and the KillCreep action does the lookup.
        /// </summary>
        public void KillCreep(string enemyName)
        {
            KillCreep decision = new KillCreep();
            decision.EnemyName = enemyName;
            AddAction(decision);
        }

        public void KillAllEnemyCreeps()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.KillAllEnemies();
            };
            CreateGeneralAction(action);
        }

        public void KillAllAllyCreeps()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.KillAllAllies();
            };
            CreateGeneralAction(action);
        }

        public void KillAllCreepsSkipDeathAnimation()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.KillAllUnitsAndSkipDeath();
                };
            CreateGeneralAction(action);
        }

        public void StopAllEnemySpawns()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.RemoveAllSpawnPeriods();
            };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// With no boss set this does nothing, unlike RandomizeBossColorClass, which throws.
        /// </summary>
        public void StartBossDeathAnimationAfterTime(float timeToWait)
        {
            System.Action action = () =>
                {
                    if (Boss != null)
                    {
                        Boss.StartDeathAnimationAfter(timeToWait);
                    }
                };

            CreateGeneralAction(action);
        }

        public void DestroyBuilding(string buildingName)
        {
            DestroyBuilding decision = new DestroyBuilding();
            decision.BuildingName = buildingName;
            AddAction(decision);
        }

        /// <summary>
        /// Both end-level actions call ShowEndLevelUi, and a win still passes a LossReason
        /// argument.
        /// </summary>
        public void EndLevelWin()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.ShowEndLevelUi(WinOrLoseOrPlaying.Win, LossReason.Defeat);
            };
            CreateGeneralAction(action);
        }

        public void EndLevelLose(LossReason lossReason)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.ShowEndLevelUi(WinOrLoseOrPlaying.Lose, lossReason);     
            };
            CreateGeneralAction(action);
        }

        #endregion

        #region States
        public void EnableState(string state)
        {
            mStateController.EnableState(state);
        }
        #endregion

        #region Tutorial

        public void EnableTutorial(TutorialType tutorialType)
        {
            System.Action action = () =>
            {
                Tutorial.EnabledTutorials.Add(tutorialType);
            };
            CreateGeneralAction(action, "Enable tutorial " + tutorialType);
        }

        #endregion

        #region Options

        public void DisableScrolling()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.CameraControllerInstance.IsScrollingEnabled = false;
                };
            CreateGeneralAction(action);
        }

        public void EnableScrolling()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.CameraControllerInstance.IsScrollingEnabled = true;
                };
            CreateGeneralAction(action);
        }

        public void StopScriptingTimer()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.IsLogicTimeStopped = true;
                };
            CreateGeneralAction(action);
        }

        public void StartScriptingTimer()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.IsLogicTimeStopped = false;
                };
            CreateGeneralAction(action);
        }

        public void EnableGoldEarningWhilePaused()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsGoldEarningWhilePaused = true;
            };
            CreateGeneralAction(action);
        }

        public void DisableGoldEarningWhilePaused()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsGoldEarningWhilePaused = false;
            };
            CreateGeneralAction(action);
        }

        public void EnableEnergyEarningWhilePaused()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsEnergyEarningWhilePaused = true;
            };
            CreateGeneralAction(action);
        }

        public void DisableEnergyEarningWhilePaused()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsEnergyEarningWhilePaused = false;
            };
            CreateGeneralAction(action);
        }

        public void StopGoldEarning()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsGoldEarningStopped = true;
            };
            CreateGeneralAction(action);
        }

        public void StartGoldEarning()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsGoldEarningStopped = false;
            };
            CreateGeneralAction(action);
        }

        public void StopEnergyEarning()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsEnergyEarningStopped = true;
            };
            CreateGeneralAction(action);
        }

        public void StartEnergyEarning()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.IsEnergyEarningStopped = false;
            };
            CreateGeneralAction(action);
        }


        /// <summary>
        /// Turns cooldowns off in the profile's in-game data. StartCooldown turns them back on.
        /// </summary>
        public void StopCooldowns()
        {
            System.Action action = () =>
                {
                    GlobalData.ProfileManager.PlayerSave.InGameData.CooldownsEnabled = false;
                };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// Passes float.MaxValue, the largest float, as the amount to ReduceCooldownByAmount when
        /// the action runs.
        /// </summary>
        public void EliminateCooldowns()
        {
            System.Action action = () =>
                {
                    GlobalData.ProfileManager.PlayerSave.InGameData.ReduceCooldownByAmount(float.MaxValue, true, true);
                };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// This turns cooldowns back on and also sets the gold-earning flag, the same as StartGoldEarning.
        /// </summary>
        public void StartCooldown()
        {
            System.Action action = () =>
                {
                    GlobalData.ProfileManager.PlayerSave.InGameData.CooldownsEnabled = true;
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.IsGoldEarningStopped = false;
                };
            CreateGeneralAction(action);
        }

        public void PauseGame()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.Pause(true);
                };
            CreateGeneralAction(action);
        }

        public void UnpauseGame()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.Unpause(true);
            };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// Stores the name in PlayerSave.LevelSelectionScreenTutorial when the action runs.
        /// </summary>
        public void SetNextLevelSelectionScript(string tutorialName)
        {
            System.Action action = () =>
                {
                    GlobalData.ProfileManager.PlayerSave.LevelSelectionScreenTutorial = tutorialName;
                };
            CreateGeneralAction(action);
        }


        #endregion


        #region Creep

        /// <summary>
        /// Sets the health of the creep found by name in CreepList, whatever its team.
        /// </summary>
        public void SetCreepHealth(string name, float health)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    CreepBase creep = gameScreen.CreepList.FindByName(name);
                    creep.CurrentHealth = health;
                };
            CreateGeneralAction(action);
        }

        #endregion

        #region Condition

        /// <summary>
        /// The removal is itself an action, so the decision is removed when this action runs, not
        /// when RemoveCondition is called. gsse is this, captured by the lambda.
        /// </summary>
        public void RemoveCondition(IScriptDecision decisionToRemove)
        {
            GameScreenScriptEngine gsse = this;

            System.Action action = () =>
            {
                gsse.RemoveScriptByDecision(decisionToRemove);
            };
            CreateGeneralAction(action);
        }

        #endregion

        #region FogOfWar

        public void HideFogOfWar()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.FogOfWarInstance.Visible = false;
                };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Hide fog of war";
        }

        public void ShowFogOfWar()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.FogOfWarInstance.Visible = true;
                };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Show fog of war";
        }

        #endregion

        #region ContinuousSpawnPeriod
        /// <summary>
        /// The same instance the caller holds is added, so HasFinished(cspToAdd) and
        /// RemoveContinuousSpawnPeriod(cspToAdd) can refer to it later.
        /// </summary>
        public void AddContinuousSpawnPeriod(ContinuousSpawnPeriod cspToAdd)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                    gameScreen.AddContinuousSpawnPeriod(cspToAdd);
                };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Adding ContinuousSpawnPeriod: " + cspToAdd;
        }

        public void RemoveContinuousSpawnPeriod(ContinuousSpawnPeriod cspToRemove)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                    gameScreen.RemoveContinuousSpawnPeriod(cspToRemove);
                };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Removing ContinuousSpawnPeriod: " + cspToRemove;
        }

        /// <summary>
        /// Passes only the name, and the screen does the lookup.
        /// </summary>
        public void RemoveContinuousSpawnPeriod(string nameOfCspToRemove)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                    gameScreen.RemoveContinuousSpawnPeriod(nameOfCspToRemove);
                };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Removing ContinuousSpawnPeriod by name: " + nameOfCspToRemove;
        }

        #endregion

        #region Csp Container

        /// <summary>
        /// Container counterpart of AddContinuousSpawnPeriod. HasFinished(CspContainer) reads the
        /// same instance.
        /// </summary>
        public void AddCspContainer(CspContainer containerToAdd)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                    gameScreen.AddCspContainer(containerToAdd);
                };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Adding Csp Container: " + containerToAdd;
        }

        public void RemoveCspContainer(CspContainer container)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                    gameScreen.RemoveCspContainer(container);
                };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Removing Csp Container: " + container;
        }

        #endregion

        #region Mine

        public void CreateEnemyMine(float location)
        {
            CreateEnemyMine(location, null);
        }

        public void CreateEnemyMine(float location, string name)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    // Team index 1 for the enemy, as elsewhere in this class. The player version
                    // passes 0.
                    gameScreen.CreateMine(1, location, name);
                };

            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Creating enemy mine at location " + location;
        }

        public void CreatePlayerMine(float location)
        {
            CreatePlayerMine(location, null);
        }

        public void CreatePlayerMine(float location, string name)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.CreateMine(0, location, name);
                };

            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Creating player mine at location " + location;
        }

        public void CreatePlayerCatapult(float location, float extraLaunchDistance)
        {
            CreatePlayerCatapult(location, null, extraLaunchDistance);
        }

        /// <summary>
        /// Every scripted catapult gets a Duration of 120; only the extra launch distance varies.
        /// </summary>
        public void CreatePlayerCatapult(float location, string name, float extraLaunchDistance)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                Catapult catapult = gameScreen.CreateCatapult(0, location, name);
                catapult.Duration = 120;
                catapult.ExtraLaunchDistance = extraLaunchDistance;
            };
            GeneralAction generalAction = CreateGeneralAction(action);
            generalAction.Name = "Creating player catapult at location " + location;
        }

        #endregion


        #region Creating Level
        public void SetLevelConfigurationSize(LevelSize levelSize)
        {
            SetLevelConfigurationSize(levelSize, true);
        }

        /// <summary>
        /// Runs while the script is built, not inside an action. It sets the start positions and
        /// camera bounds at once and adds the base-building actions at once.
        /// </summary>
        public void SetLevelConfigurationSize(LevelSize levelSize, bool createPlayerBase)
        {
            Do.GameScreen.PlayerBuildingStartX = 0;
            PlayerBaseX = 0;

            if (createPlayerBase)
            {
                // The player base is the first entry of BuildingInfo.BuildingOrder, created and
                // then forced complete.
                Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
                Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            }

            // Right edge by size: Tiny 60, Small and Medium 80, Large 110, ExtraLarge 140. Any
            // other value leaves 0.
            float rightEdgeOfLevel = 0;
            switch (levelSize)
            {
                case LevelSize.Tiny:
                    rightEdgeOfLevel = 60 * 1;
                    break;
                case LevelSize.Small:
                    rightEdgeOfLevel = 80 * 1;
                    break;
                case LevelSize.Medium:
                    rightEdgeOfLevel = 80 * 1;
                    break;
                case LevelSize.Large:
                    rightEdgeOfLevel = 110 * 1;
                    break;
                case LevelSize.ExtraLarge:
                    rightEdgeOfLevel = 140 * 1;
                    break;
            }

            Do.Camera.SetBounds(0, rightEdgeOfLevel);
            // The enemy side sits at the right edge, so a Large level puts EnemyBaseX at 110.
            Do.GameScreen.EnemyBuildingStartX = rightEdgeOfLevel;
            EnemyBaseX = rightEdgeOfLevel;
        }

        /// <summary>
        /// Positions are measured from EnemyBaseX, so SetLevelConfigurationSize must come first.
        /// With EnemyBaseX 140, one tower goes at 105; two go at 120 and 90; three go at 120, 90
        /// and 60, with the strongest nearest the base. Any other count, including 0, throws at
        /// once.
        /// </summary>
        public void CreateEnemyTowers(int numberOfTowers)
        {
            switch (numberOfTowers)
            {
                case 1: //one tower
                    // On an ExtraLarge level this gives 140 - 20 - 15 = 105.
                    FirstTowerX = EnemyBaseX - FirstTowerDistanceFromBase + -15;//-15 to put it back a little

                    Do.CreateEnemyBuilding("WeakTower", ThirdEnemyTower, FirstTowerX);
                    // Finishing is done by type, and in each case every tower type appears only
                    // once.
                    Do.FinishEnemyBuildingConstruction("WeakTower");
                    break;

                case 2: //two towers
                    SecondTowerX = EnemyBaseX - FirstTowerDistanceFromBase;
                    Do.CreateEnemyBuilding("MediumTower", ThirdEnemyTower, SecondTowerX);
                    Do.FinishEnemyBuildingConstruction("MediumTower");

                    FirstTowerX = SecondTowerX - EnemyBuildingSeparation;
                    Do.CreateEnemyBuilding("WeakTower", SecondEnemyTower, FirstTowerX);
                    Do.FinishEnemyBuildingConstruction("WeakTower");
                    break;

                case 3:// three towers
                    ThirdTowerX = EnemyBaseX - FirstTowerDistanceFromBase;
                    Do.CreateEnemyBuilding("StrongTower", ThirdEnemyTower, ThirdTowerX);
                    Do.FinishEnemyBuildingConstruction("StrongTower");

                    SecondTowerX = ThirdTowerX - EnemyBuildingSeparation;
                    Do.CreateEnemyBuilding("MediumTower", SecondEnemyTower, SecondTowerX);
                    Do.FinishEnemyBuildingConstruction("MediumTower");

                    FirstTowerX = SecondTowerX - EnemyBuildingSeparation;
                    Do.CreateEnemyBuilding("WeakTower", FirstEnemyTower, FirstTowerX);
                    Do.FinishEnemyBuildingConstruction("WeakTower");
                    break;

                default: // other number of towers
                    {
                        throw new Exception("Unsupported number of towers");
                    }
            }
        }

        public void CreateEnemyBase(string baseType)
        {
            // The base is always named EnemyBase, so EnemyBuildingIsDead can match it by that
            // name.
            Do.CreateEnemyBuilding(baseType, EnemyBase);

            Do.FinishEnemyBuildingConstruction(baseType);
        }

        /// <summary>
        /// The countdown, delay, wait and loss are added in this order, so the loss follows the
        /// delay's expiry. The countdown gets the raw float here, while ApplyTimeLimit rounds it.
        /// </summary>
        public void SetMaxLevelTime(float numberOfSeconds, string delayName)
        {
            Do.ObjectiveText.ShowCountdown(numberOfSeconds);
            Do.Time.Delay(delayName, numberOfSeconds);
            If.Time.DelayExpired(delayName);
            Do.EndLevelLose(LossReason.TimeUp);
        }

        /// <summary>
        /// Hands the x to the screen when the action runs; the screen does the killing.
        /// </summary>
        public void ContinuallyKillEnemiesPastX(float x)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.SetXAfterWhichEnemiesDie(x);
            };
            CreateGeneralAction(action);
        }

        public void ContinuallyKillPlayerUnitsPastX(float x)
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                gameScreen.SetXAfterWhichPlayerUnitsDie(x);
            };

            CreateGeneralAction(action);
        }

        public void SetShouldSpawnEvenIfNoEnemyBase(bool value)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;
                    gameScreen.SetShouldSpawnEvenIfNoEnemyBase(value);
                };
            CreateGeneralAction(action);
        }
        #endregion

        #region helper methods for making things a little easier
        /// <summary>
        /// Static, so names stay unique across every engine instance. uniqueDelayID numbers the
        /// delays that MakeDelaysForSpawning creates and uniqueDelayExpiredID numbers the waits
        /// added for them. The two must advance in step for the names to match.
        /// </summary>
        static int uniqueDelayID;
        static int uniqueDelayExpiredID;
        /// <summary>
        /// Every delay is added in one block, each i * interval seconds long, so they run side by
        /// side. Three enemies at interval 5 give delays of 5, 10 and 15 seconds, named label plus
        /// three consecutive numbers.
        /// </summary>
        private void MakeDelaysForSpawning(int numEnemiesToSpawn, int interval, string label)
        {
            for (int i = 1; i <= numEnemiesToSpawn; i++)
            {
                Do.Time.Delay(label + uniqueDelayID, interval * i);
                uniqueDelayID++;
            }
        }

        /// <summary>
        /// The spawn x is drawn when this method runs, not when the spawn happens. Each pass starts
        /// a delay, waits for it and then spawns, so the next pass's delay is added after that
        /// spawn and the spawns come spawnFrequency seconds apart. uniqueIndex keeps delay names
        /// apart between calls.
        /// </summary>
        public void Ambush(string enemyType, int numberOfSpawns, float spawnFrequency, int uniqueIndex)
        {
            const int spot2 = 18;
            const int spot3 = 70;

            string delay = "spawnDelay" + uniqueIndex;

            for (int i = 0; i < numberOfSpawns; i++)
            {
                // Random integer between PlayerBaseX + 18 and PlayerBaseX + 70, with PlayerBaseX
                // truncated to an int; with PlayerBaseX 0 that is between 18 and 70.
                int spawnRegion = FlatRedBall.FlatRedBallServices.Random.Next((int)PlayerBaseX + spot2, (int)PlayerBaseX + spot3);
                

                Do.Time.Delay(delay + i, spawnFrequency);
                If.Time.DelayExpired(delay + i);
                Do.SpawnEnemyCreep(enemyType, "", spawnRegion);

                // The smoke plays at the same x as the spawn.
                Do.Particle.PlayParticleDuration(NewBaron.Screens.GameScreen.SmokePuffEmitter.FindByName("MediumArea"), spawnRegion, 1.5f, 1f, 2);
            }
        }

        //I realize this has a very specific name, but I don't want to create one for every spawn method and this has a method that calls it so I can pass in which function
        //call I want
        private void SpawnEveryXSecondsDoAndListFill(List<IScriptDecision> listToFill, string enemyToSpawn, string label)
        {
            // Waits on the delay with the next expiry number, then adds the spawn. The decision is
            // recorded in listToFill when one is given, so the caller can refer to it later.
            IScriptDecision nextTimerDecision = If.Time.DelayExpired(label + uniqueDelayExpiredID);
            if (listToFill != null)
            {
                listToFill.Add(nextTimerDecision);
            }
            Do.SpawnEnemyCreep(enemyToSpawn);
            uniqueDelayExpiredID++;
        }

        /// <summary>
        /// Adds all the delays first, then one wait and spawn per enemy. Both steps use enemyType
        /// as the label, so the generated names line up.
        /// </summary>
        protected void SpawnEnemyEveryXSeconds(string enemyType, int numEnemiesToSpawn, int interval, List<IScriptDecision> listToFill)
        {
            MakeDelaysForSpawning(numEnemiesToSpawn, interval, enemyType);

            for (int i = 1; i <= numEnemiesToSpawn; i++)
            {
                SpawnEveryXSecondsDoAndListFill(listToFill, enemyType, enemyType);
            }
        }

        /// <summary>
        /// percentChanceOfEnemy1 is a fraction in the same 0 to 1 range as NextDouble, so 0.25
        /// picks enemyType1 for about a quarter of the spawns. Each choice is made here, while the
        /// script is built.
        /// </summary>
        protected void SpawnEnemyEveryXSeconds(string enemyType1, float percentChanceOfEnemy1, string enemyType2, int numEnemiesToSpawn, int interval, List<IScriptDecision> listToFill)
        {
            //set up delays that allow the creating of X enemies every Y seconds where Y is the interval given
            MakeDelaysForSpawning(numEnemiesToSpawn, interval, enemyType1 + "_" + enemyType2);

            //Spawn the enemies and decide which chance you have to spawn a certain enemy each interval. This will check Y every time, and the randomly assigned periods
            //separating enemies ensures variance in types of enemies spawned
            for (int i = 1; i <= numEnemiesToSpawn; i++)
            {
                double randomNumber = FlatRedBall.FlatRedBallServices.Random.NextDouble();
                if (randomNumber < percentChanceOfEnemy1)//enemy1
                {
                    SpawnEveryXSecondsDoAndListFill(listToFill, enemyType1, enemyType1 + "_" + enemyType2);
                }
                else//enemy2
                {
                    SpawnEveryXSecondsDoAndListFill(listToFill, enemyType2, enemyType1 + "_" + enemyType2);
                }
            }
        }

        /// <summary>
        /// One build and then three upgrade rounds, each forced complete before the next upgrade is
        /// added.
        /// </summary>
        protected void CreateAndFullyUpgrade(string building)
        {
            Do.CreatePlayerBuilding(building);
            Do.FinishPlayerBuildingConstruction(building);
            Do.UpgradePlayerBuilding(building);
            Do.FinishPlayerBuildingConstruction(building);
            Do.UpgradePlayerBuilding(building);
            Do.FinishPlayerBuildingConstruction(building);
            Do.UpgradePlayerBuilding(building);
            Do.FinishPlayerBuildingConstruction(building);
        }

        /// <summary>
        /// ShowAllHud calls SetCanCastAbilities(true) where this one calls
        /// HideAndDisableAnyActiveAbilites.
        /// </summary>
        protected void HideAllHud()
        {
            Do.Hud.HideEnergyHud();
            Do.Hud.HideMoneyHud();
            Do.Hud.HidePauseButton();
            Do.Hud.HideAndDisableAnyActiveAbilites();
            Do.BuildMenu.HideBuildMenuButton();
        }

        protected void ShowAllHud()
        {
            Do.Hud.ShowEnergyHud();
            Do.Hud.ShowMoneyHud();
            Do.Hud.ShowPauseButton();
            Do.Hud.SetCanCastAbilities(true);
            Do.BuildMenu.ShowBuildMenuButton();
        }
        #endregion



        /// <summary>
        /// Explicit implementation: If.Profile gives the ProfileDecisions object, while the public
        /// Profile property gives ProfileActions.
        /// </summary>
        ProfileDecisions IGameScreenIf.Profile
        {
            get { return mProfileDecision; }
        }
        #endregion

        #region Read From File
        /// <summary>
        /// The key is the runtime type name, so a level script subclass named Level3 reads the
        /// table entry Level3.
        /// </summary>
        protected void SetSpawnsFromCsv()
        {
            string levelName = GetType().Name;
            SetSpawnsFromCsv(levelName);
        }

        protected void SetTimedSpawnsFromCsv()
        {
            string levelName = GetType().Name;
            SetTimedSpawnsFromCsv(levelName);
        }

        /// <summary>
        /// Copies the base and tower settings, turns each non-empty spawn pattern list into a
        /// phase, applies everything, then adds the starting gold and the time limit.
        /// </summary>
        protected void SetTimedSpawnsFromCsv(string spawnsName)
        {
            LevelSpawnInfoTimed spawnInfo = GlobalContent.LevelSpawnInfoTimed[spawnsName];

            mEntireLevelSpawns.EndLevelAfterFinalBase = spawnInfo.EndLevelOnBaseDestroy;
            mEntireLevelSpawns.PlayerBase = spawnInfo.PlayerBase;
            mEntireLevelSpawns.NumberOfTowers = spawnInfo.NumTowers;
            mEntireLevelSpawns.EnemyBase = spawnInfo.EnemyBase;

            // Add the towers:
            foreach(var allTowerSpawns in spawnInfo.AllSpawnPatterns)
            {
                if(allTowerSpawns != null && allTowerSpawns.Count != 0)
                {
                    // A list whose first entry has Time 30 becomes a phase applied at 30.
                    float firstSpawnTime = allTowerSpawns[0].Time;
                    SpawnPhase spawnPhase = new SpawnPhase {TimeToApply = firstSpawnTime};
                    spawnPhase.Add(allTowerSpawns);
                    mEntireLevelSpawns.TimeBasedSpawnPhases.Add(spawnPhase);
                }
            }

            mEntireLevelSpawns.ApplyTo(this);



            // set this to delay so it occurs *after* the spawns are applied
            If.AtTime(0);
            AwardMoney(spawnInfo.StartingGold);

            ApplyTimeLimit(spawnInfo.TimeLimitInSeconds);
        }

        /// <summary>
        /// Table version with fixed columns: each tower gets its regular and burst entries, and the
        /// final base gets its regular and attack entries.
        /// </summary>
        protected void SetSpawnsFromCsv(string spawnsName)
        {
            LevelSpawnInfo spawnInfo = GlobalContent.LevelSpawnInfo[spawnsName];

            mEntireLevelSpawns.EndLevelAfterFinalBase = spawnInfo.EndLevelOnBaseDestroy;
            mEntireLevelSpawns.PlayerBase = spawnInfo.PlayerBase;

            mEntireLevelSpawns.Tower1.Add(spawnInfo.Tower1);
            mEntireLevelSpawns.Tower1.Add(spawnInfo.Tower1Burst);

            mEntireLevelSpawns.Tower2.Add(spawnInfo.Tower2);
            mEntireLevelSpawns.Tower2.Add(spawnInfo.Tower2Burst);

            mEntireLevelSpawns.Tower3.Add(spawnInfo.Tower3);
            mEntireLevelSpawns.Tower3.Add(spawnInfo.Tower3Burst);

            mEntireLevelSpawns.FinalBase.Add(spawnInfo.FinalBase);
            mEntireLevelSpawns.FinalBaseAttack.Add(spawnInfo.FinalBaseAttack);

            mEntireLevelSpawns.ApplyTo(this);


            // set this to delay so it occurs *after* the spawns are applied
            If.AtTime(0);
            AwardMoney(spawnInfo.StartingGold);

            var timeLimit = spawnInfo.TimeLimitInSeconds;

            ApplyTimeLimit(timeLimit);
        }

        /// <summary>
        /// A limit of 0 means no limit. Otherwise a time-0 block shows the countdown and starts the
        /// delay, then the level is lost when the delay expires. A limit of 90.6 shows a countdown
        /// of 91 and ends after 90.6 seconds.
        /// </summary>
        private void ApplyTimeLimit(float timeLimit)
        {
            if(timeLimit != 0)
            {
                If.AtTime(0);
                Do.ObjectiveText.ShowCountdown(FlatRedBall.Math.MathFunctions.RoundToInt(timeLimit));
                string name = "internal time before game ends";
                Do.Time.Delay(name, timeLimit);
                If.Time.DelayExpired(name);
                Do.EndLevelLose(LossReason.TimeUp);
            }
        }

        /// <summary>
        /// The save is checked when the script is built, not when it runs. Each locked building
        /// disables its build frame, 1 for the first state and 2 for the second, inside an
        /// always-true block.
        /// </summary>
        protected void DisableBuildingsAccordingToProfile()
        {
            if (!GlobalData.ProfileManager.PlayerSave.ActiveStates.Contains("UnlockedHatchery"))
            {
                If.True();
                Do.BuildMenu.DisableBuildingFrameInstance(1);
            }
            if (!GlobalData.ProfileManager.PlayerSave.ActiveStates.Contains("UnlockedDen"))
            {
                If.True();
                Do.BuildMenu.DisableBuildingFrameInstance(2);
            }
        }

        #endregion

        #region Show Hide Transition Screens
        /// <summary>
        /// Called from Initialize for any cutscene mode. The player cannot lose by having no
        /// buildings, scrolling is off, and the HUD, pause button, build button and mini map are
        /// hidden, with only the skip button shown.
        /// </summary>
        protected void SetupForPreOrPostScript()
        {
            If.True();
            Do.GameScreen.LoseIfPlayerHasNoBuildings = false;
            Do.DisableScrolling();
            Do.Hud.HideAll();
            Do.Hud.ShowSkipButton();
            Do.Hud.HidePauseButton();
            Do.BuildMenu.HideBuildMenuButton();
            Do.Hud.HideMiniMap();
        }

        /// <summary>
        /// The same as the cutscene setup, except that scrolling stays on and no skip button is
        /// shown.
        /// </summary>
        protected void SetupForScreenShotMode()
        {
            If.True();
            Do.GameScreen.LoseIfPlayerHasNoBuildings = false;
            Do.Hud.HideAll();
            Do.Hud.HidePauseButton();
            Do.BuildMenu.HideBuildMenuButton();
            Do.Hud.HideMiniMap();
        }

        #endregion

        #region GeneralActions
        /// <summary>
        /// The address is opened when the action runs, not when the script is built.
        /// </summary>
        public void GoToWebsite(string url)
        {
            System.Action action = () =>
            {
                // The page opens in the browser through an Android intent, as Process.Start has
                // no program to hand a web address to and throws.
                Activity1.NavigateToWebPageStatic(url);
            };

            CreateGeneralAction(action);
        }

        /// <summary>
        /// Completion waits for the sandwich to report Closed, so the actions that follow come
        /// after the close.
        /// </summary>
        public void TransitionSandwichClose()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.TransitionEntityInstance.CloseSandwich();
                };
            CreateGeneralAction(action).IsCompleteFunction = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    return gameScreen.TransitionEntityInstance.CurrentSandwichState == TransitionEntity.Sandwich.Closed;
                };
        }

        /// <summary>
        /// The fast close is waited on in the same way, until the state reports Closed.
        /// </summary>
        public void TransitionSandwichCloseFast()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.TransitionEntityInstance.CloseSandwichFast();
                };
            CreateGeneralAction(action).IsCompleteFunction = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    return gameScreen.TransitionEntityInstance.CurrentSandwichState == TransitionEntity.Sandwich.Closed;
                };
        }

        /// <summary>
        /// Completion waits for the state to report Open.
        /// </summary>
        public void TransitionSandwichOpen()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.TransitionEntityInstance.OpenSandwich();
                };
            
            CreateGeneralAction(action).IsCompleteFunction = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    return gameScreen.TransitionEntityInstance.CurrentSandwichState == TransitionEntity.Sandwich.Open;
                };
        }

        /// <summary>
        /// The fast open is waited on until the state reports Open.
        /// </summary>
        public void TransitionSandwichOpenFast()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.TransitionEntityInstance.OpenSandwichFast();
                };
            
            CreateGeneralAction(action).IsCompleteFunction = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    return gameScreen.TransitionEntityInstance.CurrentSandwichState == TransitionEntity.Sandwich.Open;
                };
        }

        /// <summary>
        /// Jumps straight to Closed with no completion wait, unlike TransitionSandwichClose.
        /// </summary>
        public void SetSandwichClosed()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.TransitionEntityInstance.CurrentSandwichState = TransitionEntity.Sandwich.Closed;

                    // Set it visible as well so that the player
                    // can't see behind it.
                    gameScreen.TransitionEntityInstance.Visible = true;

                };

            CreateGeneralAction(action);
        }

        public void EndCinematic()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.EndCinematic();
                };

            CreateGeneralAction(action);
        }

        public void MoveDialogBoxToLayerAboveTransitionEntity()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.MoveDialogBoxToLayerAboveTransitionEntity();
                };

            CreateGeneralAction(action);
        }

        public void MoveDialogBoxBackToDefaultLayer()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.MoveDialogBoxBackToDefaultLayer();
                };
            CreateGeneralAction(action);
        }

        public void SetLevelInfoScene(string levelInfo)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    gameScreen.LoadNewEnvironmentFromScriptUsingNewLevelInfo(levelInfo);
                };

            CreateGeneralAction(action);
        }


        /// <summary>
        /// Static counter, so each AfterTime call gets its own delay name: InternalAfterTime0, then
        /// InternalAfterTime1.
        /// </summary>
        static int uniqueAfterTimeId = 0;
        /// <summary>
        /// Adds the delay and then the wait on it, so the wait is the condition for the Do calls
        /// that follow.
        /// </summary>
        public void AfterTime(float time)
        {
            string delayName = "InternalAfterTime" + uniqueAfterTimeId;
            Do.Time.Delay(delayName,time);
            If.Time.DelayExpired(delayName);
            uniqueAfterTimeId++;
        }

        /// <summary>
        /// Searches EnemyCreeps for the named creep and accepts it only if it is a GiantNora, then
        /// sets its game mode and runs its script initialization. It throws only when Boss is still
        /// null, so a boss set by an earlier call stays in place even if this name is not found.
        /// </summary>
        public void SetBossReference(string creepName, string gameMode)
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;
                    foreach(var creep in gameScreen.EnemyCreeps)
                    {
                        bool targetName = creep.Name == creepName;
                        bool isGiantNora = creep is GiantNora;
                        if(targetName)
                        {
                            if(isGiantNora)
                            {
                                Boss = (GiantNora)creep;
                                Boss.CurrentGameMode = gameMode;
                                Boss.ScriptSpecificInitialization();
                                break;
                            }
                        }
                    }
                    if(Boss == null)
                    {
                        throw new Exception("No GiantNora Type creep has been spawned. Use Do.SpawnEnemyCreep() with GiantNora for the parameters.");
                    }
                };
            CreateGeneralAction(action);
        }

        public void SpawnCreepOnBossLocation(string creepType)
        {
            // Boss is read now, while the script is built, not when the spawn runs. The creep type
            // gets Boss.CurrentColorClass appended, and the x is the boss's position at this
            // moment.
            if(Boss != null)
            {
                 SpawnEnemyCreep(creepType + Boss.CurrentColorClass, null, Boss.Position.X);
            }
            else
            {
                throw new Exception("The boss reference was never set. Use Do.SetBossReference(BossName) to set the reference after spawning a boss creep.");
            }
        }

        /// <summary>
        /// Throws when the action runs if no boss reference has been set.
        /// </summary>
        public void RandomizeBossColorClass()
        {
            System.Action action = () =>
                {
                    if (Boss != null)
                    {
                        Boss.ChangeUnitColor();
                    }
                    else
                    {
                        throw new Exception("The boss reference was never set. Use Do.SetBossReference(BossName) to set the reference after spawning a boss creep.");
                    }
                };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// Also hides every time-type objective status. ShowLevelTimer shows the timer only and
        /// leaves those statuses hidden.
        /// </summary>
        public void HideLevelTimer()
        {
            System.Action action = () =>
                {
                    GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                    // Does nothing when the current screen is not a GameScreen.
                    if (gameScreen != null)
                    {
                        gameScreen.PlayerStatHudInstance.HideTimer();

                        foreach (ObjectiveStatus status in gameScreen.ObjectiveStatusList)
                        {
                            if (status.ObjectiveType == ObjectiveType.Time)
                            {
                                status.Visible = false;
                            }
                        }
                    }
                };
            CreateGeneralAction(action);
        }

        public void ShowLevelTimer()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                if (gameScreen != null)
                {
                    gameScreen.PlayerStatHudInstance.ShowTimer();
                }
            };
            CreateGeneralAction(action);
        }

        public void HideSkullMeter()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                if (gameScreen != null)
                {
                    gameScreen.PlayerStatHudInstance.HideSkullMeter();
                }
            };
            CreateGeneralAction(action);
        }

        public void ShowSkullMeter()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                if (gameScreen != null)
                {
                    gameScreen.PlayerStatHudInstance.ShowSkullMeter();
                }
            };
            CreateGeneralAction(action);
        }

        /// <summary>
        /// CreditsAreFinished watches this same entity.
        /// </summary>
        public void ShowCredits()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                if (gameScreen != null)
                {
                    gameScreen.CreditsEntityInstance.Visible = true;
                }
            };
            CreateGeneralAction(action);
        }

        public void HideCredits()
        {
            System.Action action = () =>
            {
                GameScreen gameScreen = ScreenManager.CurrentScreen as GameScreen;

                if (gameScreen != null)
                {
                    gameScreen.CreditsEntityInstance.Visible = false;
                }
            };
            CreateGeneralAction(action);
        }
        #endregion
    }
}
