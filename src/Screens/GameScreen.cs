/*
 * Handles the battle screen's abilities. Each frame, a primary click outside the fog of war casts
 * the player's selected ability. Then active abilities and the aura abilities placed on creeps are
 * updated and applied to creeps within their collision radius. Creeps are kept in a full list and
 * in separate player and enemy lists, and each ability's target type decides which list is
 * scanned. Buildings find creeps in range through FillWithCreepsInRange, which appends to a list
 * the caller supplies. The class also holds static songs, sound effects and tile maps that outlive
 * any one screen instance, plus the layers, HUD entities and object lists the screen uses.
 */
namespace NewBaron.Screens;

public partial class GameScreen : FlatRedBall.Screens.Screen, NewBaron.Screens.ScreenInterfaces.ITimedLogicScreen, IGameScreen, NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer, NewBaron.Screens.ScreenInterfaces.ITutorialArrowContainer
{
    /// <summary>
    /// Team indices. FillWithCreepsInRange tests TeamIndex against the literals 0 and 1, so these
    /// values must stay 0 and 1 for that method to agree with them.
    /// </summary>
    public const int PlayerTeam = 0;

    public const int EnemyTeam = 1;

    private const float StartingMapX = -50;

    /// <summary>
    /// Name of the ability the player has chosen, used as the key into GlobalContent.AbilityInfo.
    /// Null or empty means nothing is selected, so clicks cast nothing.
    /// </summary>
    string mSelectedAbility;

    bool mSetShouldSpawnEvenIfNoEnemyBase = false;

    ScreenScripting.GameScreenScriptEngine mScript;

    bool mIsLogicTimeStopped = false;

    AI.AiPlayer.AiPlayerManager mAiPlayerManager;

    #region Fields

    Entities.GameScreen.CreepBase mEndOfLevelBaron = null;

    // ...where do I start?
    // These are just for music, but there's a lot of 'em. 
    static Microsoft.Xna.Framework.Media.Song mNora;
    static Microsoft.Xna.Framework.Media.Song mNora2;
    static Microsoft.Xna.Framework.Media.Song mNorab;
    static Microsoft.Xna.Framework.Media.Song mRobaron;
    static Microsoft.Xna.Framework.Media.Song mShip1;
    static Microsoft.Xna.Framework.Media.Song mSmartlee2;
    static Microsoft.Xna.Framework.Media.Song mSnow1;
    static Microsoft.Xna.Framework.Media.Song mSnow2;
    static Microsoft.Xna.Framework.Media.Song mCave1;
    static Microsoft.Xna.Framework.Media.Song mCaveBoss;
    static Microsoft.Xna.Framework.Media.Song mDesert1;
    static Microsoft.Xna.Framework.Media.Song mJungle1;
    static Microsoft.Xna.Framework.Media.Song mJungle2;
    static Microsoft.Xna.Framework.Media.Song mLava1;
    static Microsoft.Xna.Framework.Media.Song mBeach1;
    static Microsoft.Xna.Framework.Media.Song mFinalBoss;
    static Microsoft.Xna.Framework.Media.Song mHappy1;
    static Microsoft.Xna.Framework.Media.Song mDefeat;
    static Microsoft.Xna.Framework.Media.Song mLoveLetter;
    static Microsoft.Xna.Framework.Media.Song mNight1;
    static Microsoft.Xna.Framework.Media.Song mTitleTheme;
    static Microsoft.Xna.Framework.Media.Song mVictory;
    public static Microsoft.Xna.Framework.Media.Song mBaron;

    double mLastMoneyAward;
    bool mWasPausedByScript;
    bool mHasSent;

    // This is for animated tile maps
    FlatRedBall.TileGraphics.LayeredTileMapAnimation mLayeredTileMapAnimation;
    FlatRedBall.TileGraphics.LayeredTileMap mTileMap; 


    
    // ...TWO for sound! Even ones that are always loaded.
    bool mPlayRain;
    bool mPlayThunder;

    bool mIsTransitioning;

    #endregion

    bool mDialogVisibleBeforeValue = false;


    // state for Variable stuff
    protected int mCurrentState = 2; // default
    // state for pause category stuff
    protected int mCurrentPauseCategoryState = 4; // default

    /// <summary>
    /// Static content fields are shared by every GameScreen instance, so whatever they reference
    /// stays reachable after one screen is destroyed and the next is created.
    /// </summary>
    static FlatRedBall.Graphics.Particle.EmitterList mSmokePuffEmitter;
    static string mLastContentManagerForSmokePuffEmitter;
    static FlatRedBall.TileGraphics.LayeredTileMap mBeach01;
    static string mLastContentManagerForBeach01;
    static System.Collections.Generic.List<NewBaron.DataTypes.TileAnimationInfo> mBeach01AnimationInfo;
    static string mLastContentManagerForBeach01AnimationInfo;
    static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> mBeach01LayerInfo;
    static string mLastContentManagerForBeach01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mBeach02;
    static string mLastContentManagerForBeach02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Beach02LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mBeach03;
    static string mLastContentManagerForBeach03;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Beach03LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mBeach04;
    static string mLastContentManagerForBeach04;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Beach04LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mBeach05;
    static string mLastContentManagerForBeach05;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Beach05LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mBlueprintLevel;
    static string mLastContentManagerForBlueprintLevel;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> BlueprintLevelLayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mCave01;
    static string mLastContentManagerForCave01;
    static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> mCave01LayerInfo;
    static string mLastContentManagerForCave01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mForest01;
    static string mLastContentManagerForForest01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Forest01LayerInfo;
    protected FlatRedBall.Graphics.Animation.AnimationChainList TileAnimations;
    static FlatRedBall.TileGraphics.LayeredTileMap mWaterfall01;
    static string mLastContentManagerForWaterfall01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Waterfall01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mDesert02;
    static string mLastContentManagerForDesert02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Desert02LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mForest02;
    static string mLastContentManagerForForest02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Forest02LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mBeach06;
    static string mLastContentManagerForBeach06;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Beach06LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mExtended01;
    static string mLastContentManagerForExtended01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Extended01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mShip01;
    static string mLastContentManagerForShip01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Ship01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mSnow01;
    static string mLastContentManagerForSnow01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Snow01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mDesert03;
    static string mLastContentManagerForDesert03;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Desert03LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mCave02;
    static string mLastContentManagerForCave02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Cave02LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mCave03;
    static string mLastContentManagerForCave03;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Cave03LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mSnow02;
    static string mLastContentManagerForSnow02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Snow02LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mCave04;
    static string mLastContentManagerForCave04;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Cave04LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mSnow03;
    static string mLastContentManagerForSnow03;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Snow03LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mDesert04;
    static string mLastContentManagerForDesert04;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Desert04LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mDesert05;
    static string mLastContentManagerForDesert05;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Desert05LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mWaterfall02;
    static string mLastContentManagerForWaterfall02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Waterfall02LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mMountain01;
    static string mLastContentManagerForMountain01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Mountain01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mShip03;
    static string mLastContentManagerForShip03;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Ship03LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mShip02;
    static string mLastContentManagerForShip02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Ship02LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mCave05;
    static string mLastContentManagerForCave05;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Cave05LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mDesert01;
    static string mLastContentManagerForDesert01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Desert01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mCrypt01;
    static string mLastContentManagerForCrypt01;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Crypt01LayerInfo;
    static FlatRedBall.TileGraphics.LayeredTileMap mCrypt02;
    static string mLastContentManagerForCrypt02;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> Crypt02LayerInfo;
    protected static FlatRedBall.Graphics.Animation.AnimationChainList PropsAnimations;
    public static Microsoft.Xna.Framework.Audio.SoundEffect Hit;
    public static Microsoft.Xna.Framework.Audio.SoundEffect ShipCrashPlaceHolder;
    protected static Microsoft.Xna.Framework.Audio.SoundEffect rain_loop;
    protected static Microsoft.Xna.Framework.Audio.SoundEffect thunder_1;
    public static Microsoft.Xna.Framework.Audio.SoundEffect thunder_2;
    protected static Microsoft.Xna.Framework.Audio.SoundEffect thunder_3;
    public static Microsoft.Xna.Framework.Audio.SoundEffect shot_ability;
    protected static Microsoft.Xna.Framework.Audio.SoundEffect heal;
    public static Microsoft.Xna.Framework.Audio.SoundEffect spring_boing;
    public static Microsoft.Xna.Framework.Audio.SoundEffect waterSplash;
    public static Microsoft.Xna.Framework.Audio.SoundEffect rustling;
    public static Microsoft.Xna.Framework.Audio.SoundEffect large_explode;
    public static Microsoft.Xna.Framework.Audio.SoundEffect med_explode;
    public static Microsoft.Xna.Framework.Audio.SoundEffect glassbreak;
    public static Microsoft.Xna.Framework.Audio.SoundEffect grow1;
    public static Microsoft.Xna.Framework.Audio.SoundEffect haha1;
    static FlatRedBall.TileGraphics.LayeredTileMap mCredits;
    static string mLastContentManagerForCredits;
    protected static System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> CreditsLayerInfo;
    public static Microsoft.Xna.Framework.Audio.SoundEffect noooo;

    FlatRedBall.Graphics.Layer FogOfWarLayer;
    FlatRedBall.Graphics.Layer mHudLayer;
    FlatRedBall.Graphics.Layer BuildScreenLayer;
    FlatRedBall.Graphics.Layer AboveBuildScreenLayer;
    FlatRedBall.Graphics.Layer DialogBoxLayer;
    FlatRedBall.Graphics.Layer PauseLayer;
    FlatRedBall.Graphics.Layer EndLevelUnlockLayer;
    FlatRedBall.Graphics.Layer TransitionEntityLayer;
    FlatRedBall.Graphics.Layer AboveTransitionEntityLayer;
    NewBaron.Entities.GameScreen.Hud.PlayerStatHud mPlayerStatHudInstance;
    NewBaron.Entities.GameScreen.Hud.IconButtonStrip mUnitAndAbilityIconStrip;
    FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> mCreepList;
    FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase> mBuildingList;
    FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PoisonCloud> mPoisonCloudList;
    FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.HomingProjectile> mProjectileList;
    NewBaron.Entities.GameScreen.Hud.DebugDisplay DebugDisplayInstance;
    NewBaron.Entities.GameScreen.Hud.SelectTargetDisplay SelectTargetDisplayInstance;
    NewBaron.Entities.GeneralGui.GenericButton mPauseButton;
    NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuEntity mBuildMenuInstance;
    NewBaron.Entities.GeneralGui.BuildButton1 mBuildButton;
    NewBaron.Entities.GeneralGui.DialogBox mDialogBoxInstance;
    NewBaron.Entities.GameScreen.Hud.TutorialArrow mTutorialArrowInstance;
    NewBaron.Entities.GameScreen.Hud.TutorialArrow mTutorialArrowInstance3;
    NewBaron.Entities.GameScreen.Hud.TutorialArrow mTutorialArrowInstance2;
    NewBaron.Entities.GameScreen.Hud.TutorialArrow mYouCanBuildArrowInstance;
    NewBaron.Entities.GameScreen.Hud.MiniMap.MiniMap mMiniMapInstance;
    NewBaron.Entities.GameScreen.FogOfWar mFogOfWarInstance;
    NewBaron.Entities.GameScreen.BuildingCompletionNotificationEntity BuildingCompletionNotificationEntityInstance;
    FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.IconWithNumber> mIconWithNumberList;
    NewBaron.Entities.GameScreen.PauseMenu PauseMenuInstance;
    NewBaron.Entities.GeneralGui.OkCancelWindow OkCancelWindowInstance;
    NewBaron.Entities.GameScreen.EndLevelEntity mEndLevelEntityInstance;
    FlatRedBall.Scene EnvironmentScene;
    FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase> DeadBuildings;
    FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.ObjectiveStatus> mObjectiveStatusList;
    NewBaron.Entities.GameScreen.Hud.ObjectiveStatus mObjectiveStatusInstance;
    NewBaron.Entities.GameScreen.Hud.ObjectiveStatus mObjectiveStatusInstance2;
    NewBaron.Entities.GameScreen.Hud.ObjectiveStatus mObjectiveStatusInstance3;
    NewBaron.Entities.GameScreen.CameraController mCameraControllerInstance;
    NewBaron.Entities.GameScreen.TransitionEntity mTransitionEntityInstance;
    NewBaron.Entities.GeneralGui.ScrollButton mSkipButton;
    FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> Props;
    NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash mDemoObject;
    Microsoft.Xna.Framework.Audio.SoundEffectInstance RainLoopInstance;
    Microsoft.Xna.Framework.Audio.SoundEffectInstance Thunder1Instance;
    Microsoft.Xna.Framework.Audio.SoundEffectInstance Thunder2Instance;
    Microsoft.Xna.Framework.Audio.SoundEffectInstance Thunder3Instance;
    Microsoft.Xna.Framework.Audio.SoundEffectInstance ShotAbilityInstance;
    Microsoft.Xna.Framework.Audio.SoundEffectInstance HealInstance;
    NewBaron.Entities.Title.CreditsEntity mCreditsEntityInstance;
    NewBaron.DataTypes.LevelInfo mLevelInfo;

    FlatRedBall.Glue.StateInterpolation.Tweener mVariableStateTweener;
    GameScreen.VariableState mFromVariableStateTween;
    GameScreen.VariableState mToVariableStateTween;
    FlatRedBall.Glue.StateInterpolation.Tweener mPauseCategoryTweener;
    GameScreen.PauseCategory mFromPauseCategoryTween;
    GameScreen.PauseCategory mToPauseCategoryTween;

    bool mShouldUpdateIcons;
    bool mCanBuildUnits;
    bool mCanCastAbilities;

    /// <summary>
    /// Returns the live list, not a copy. It is cleared at the start of every
    /// ActivityIfPlayerHasSelectedAbility call, so readers see only the current frame's entries and
    /// should not hold on to it across frames.
    /// </summary>
    public System.Collections.Generic.List<string> AbilitiesCastThisFrame
    {
        get { return mAbilitiesCastThisFrame; }
    }

    /// <summary>
    /// Read-only view of mSelectedAbility. Null or empty means no ability is chosen.
    /// </summary>
    public string SelectedAbility
    {
        get { return mSelectedAbility; }
    }

    /// <summary>
    /// Input comes before application. The click for the selected ability is handled first, then
    /// active and aura abilities are applied, both within the same frame.
    /// </summary>
    private void AbilityActivity()
    {
        ActivityIfPlayerHasSelectedAbility();

        ApplyAbilitiesToCreeps();
    }

    /// <summary>
    /// Does nothing while paused, so during a pause abilities neither tick, apply nor expire.
    /// </summary>
    private void ApplyAbilitiesToCreeps()
    {
        if (!IsPaused)
        {
            // Aura abilities carried by creeps run before the free-standing abilities in
            // mCurrentAbilities.
            ApplyAuraAbilitiesToCreeps(mCreepList, mPlayerCreeps, mEnemyCreeps);



            // Walks backwards because finished abilities are removed inside the loop, and a
            // forward index would skip the entry after each removal. For example, with 3 abilities
            // where index 1 finishes, the loop visits 2, then 1 (removed), then 0, so nothing is
            // missed.
            for (int i = mCurrentAbilities.Count - 1; i > -1; i--)
            {
                NewBaron.Abilities.RuntimeAbility runtimeAbility = mCurrentAbilities[i];
                // Every ability is updated on each unpaused frame whatever its target type. Only
                // the landscape types are then applied by area here; other types get no area
                // application in this loop.
                runtimeAbility.UpdateActivity();

                NewBaron.DataTypes.TargetType targetType = runtimeAbility.AbilityInfo.TargetType;

                switch (targetType)
                {
                    case (DataTypes.TargetType.LandscapeFriendly):
                    case (DataTypes.TargetType.LandscapeFriendlyAndHostile):
                    case (DataTypes.TargetType.LandscapeHostile):
                        ApplyAbilityToCreepsInRange(runtimeAbility);
                        break;

                }

                // Destroyed before it is removed, so the list never holds a destroyed ability. An
                // ability that finishes this frame has still been updated and applied once above.
                if (runtimeAbility.IsFinished)
                {
                    runtimeAbility.Destroy();
                    mCurrentAbilities.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Static and driven only by its arguments, so it works on whatever creep lists are passed in.
    /// Each ability placed on each creep is either applied to that creep alone or applied to the
    /// creeps in range of the ability's own position.
    /// </summary>
    public static void ApplyAuraAbilitiesToCreeps(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> allCreeps, FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> playerCreeps, FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> enemyCreeps)
    {
        for (int i = 0; i < allCreeps.Count; i++)
        {
            NewBaron.Entities.GameScreen.CreepBase creep = allCreeps[i];

            for (int j = 0; j < creep.AbilitiesPlacedOnThis.Count; j++)
            {
                NewBaron.Abilities.RuntimeAbility runtimeAbility = creep.AbilitiesPlacedOnThis[j];
                NewBaron.DataTypes.TargetType targetType = runtimeAbility.AbilityInfo.TargetType;

                // A collision radius of exactly zero marks aura mode, in which the ability affects
                // only the creep carrying it.
                bool isInAuraMode = runtimeAbility.Collision.Radius == 0;

                // Working through the conditions, this is false only when the radius is nonzero
                // and the target type is LandscapeHostile; every other case applies to the
                // carrying creep. For example, radius 40 with LandscapeHostile takes the range
                // path, while radius 40 with Friendly does not.
                bool shouldAppyAbilityToSpecificTarget = isInAuraMode ||
                    targetType == NewBaron.DataTypes.TargetType.LandscapeFriendly ||
                    targetType == NewBaron.DataTypes.TargetType.LandscapeFriendlyAndHostile ||
                    targetType != NewBaron.DataTypes.TargetType.LandscapeHostile;

                if (shouldAppyAbilityToSpecificTarget)
                {
                    runtimeAbility.ApplicationActivity(creep);
                }
                else
                {
                    // Only nonzero-radius LandscapeHostile abilities reach here, so this applies
                    // the ability to enemy creeps within its radius.
                    ApplyAbilityToCreepsInRange(runtimeAbility, allCreeps, playerCreeps, enemyCreeps);
                }

            }
        }
    }

    /// <summary>
    /// Instance shortcut that supplies this screen's full, player and enemy creep lists.
    /// </summary>
    private void ApplyAbilityToCreepsInRange(NewBaron.Abilities.RuntimeAbility runtimeAbility)
    {
        ApplyAbilityToCreepsInRange(runtimeAbility, mCreepList, mPlayerCreeps, mEnemyCreeps);
    }

    /// <summary>
    /// Applies the ability to creeps in the specified Runtime ability. This looks at the range of the RuntimeAbility.Collision.
    /// </summary>
    /// <param name="runtimeAbility">The runtime ability.</param>
    private static void ApplyAbilityToCreepsInRange(NewBaron.Abilities.RuntimeAbility runtimeAbility, FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> allCreeps, FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> playerCreeps, FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> enemyCreeps)
    {


        // Compares squared distances, so no square root is needed. A zero radius gives zero, and
        // because the test is strict less-than, no creep is hit. For example, radius 30 gives 900,
        // so a creep 29 units away (841) is hit and one exactly 30 away (900) is not.
        float radiusSquared = runtimeAbility.Collision.Radius * runtimeAbility.Collision.Radius;
        var abilityInfo = runtimeAbility.AbilityInfo;

        // Without ability data there is no target type, so nothing is applied.
        if (abilityInfo != null)
        {
            FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToLoopThrough = null;
            // The target type picks the list: types for both sides scan all creeps, friendly types
            // scan player creeps and hostile types scan enemy creeps. Any other type leaves the
            // list null and applies nothing.
            switch (abilityInfo.TargetType)
            {
                case NewBaron.DataTypes.TargetType.FriendlyAndHostile:
                case NewBaron.DataTypes.TargetType.LandscapeFriendlyAndHostile:
                    listToLoopThrough = allCreeps;
                    break;
                case NewBaron.DataTypes.TargetType.Friendly:
                case NewBaron.DataTypes.TargetType.LandscapeFriendly:
                    listToLoopThrough = playerCreeps;
                    break;
                case NewBaron.DataTypes.TargetType.Hostile:
                case NewBaron.DataTypes.TargetType.LandscapeHostile:
                    listToLoopThrough = enemyCreeps;
                    break;
            }


            if (listToLoopThrough != null)
            {
                for (int i = 0; i < listToLoopThrough.Count; i++)
                {
                    NewBaron.Entities.GameScreen.CreepBase creepToCheck = listToLoopThrough[i];

                    // Distance is measured in 2D from the ability's position to the creep's
                    // position. The creep's own circle radius is not added here, unlike in
                    // FillWithEnemiesInRangeFromList.
                    float distanceSquared = FlatRedBall.Math.MathFunctions.LengthSquared2D(
                        creepToCheck.Position - runtimeAbility.Position);

                    if (distanceSquared < radiusSquared)
                    {
                        // ApplicationActivity can run several times per ability per frame, once
                        // for each creep in range.
                        runtimeAbility.ApplicationActivity(creepToCheck);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Appends the creeps near a building to listToFill without clearing it first, so anything
    /// already in the list stays and the caller decides when to empty it.
    /// </summary>
    public void FillWithCreepsInRange(NewBaron.Entities.GameScreen.BuildingBase buildingToMeasureFrom, float radius,
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToFill, NewBaron.DataTypes.EnemyInfoTypes.CreepTargetType targetType)
    {
        // Both scans the player list and then the enemy list. Otherwise, team 0 asking for Player
        // or team 1 asking for Enemy scans player creeps, and every other pairing, including any
        // team index other than 0 or 1, scans enemy creeps.
        if (targetType == NewBaron.DataTypes.EnemyInfoTypes.CreepTargetType.Both)
        {
            FillWithEnemiesInRangeFromList(buildingToMeasureFrom, radius, mPlayerCreeps, listToFill);
            FillWithEnemiesInRangeFromList(buildingToMeasureFrom, radius, mEnemyCreeps, listToFill);
        }
        else if(
            (buildingToMeasureFrom.TeamIndex == 0 && targetType == NewBaron.DataTypes.EnemyInfoTypes.CreepTargetType.Player) ||
            (buildingToMeasureFrom.TeamIndex == 1 && targetType == NewBaron.DataTypes.EnemyInfoTypes.CreepTargetType.Enemy))
        {
            FillWithEnemiesInRangeFromList(buildingToMeasureFrom, radius, mPlayerCreeps, listToFill);
        }
        else 
        {
            // Reached for team 0 with Enemy, team 1 with Player, or any other team index.
            FillWithEnemiesInRangeFromList(buildingToMeasureFrom, radius, mEnemyCreeps, listToFill);
        }
    }

    private static void FillWithEnemiesInRangeFromList(NewBaron.Entities.GameScreen.BuildingBase buildingToMeasureFrom, float radius, 
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToLoopThrough,
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToFill)
    {
        for (int i = 0; i < listToLoopThrough.Count; i++)
        {
            NewBaron.Entities.GameScreen.CreepBase listToLoopThroughCreep = listToLoopThrough[i];

            float distanceSquared = FlatRedBall.Math.MathFunctions.LengthSquared2D(
                listToLoopThroughCreep.Position - buildingToMeasureFrom.Position);

            // The range grows by each creep's circle radius, so a creep counts once its edge
            // reaches the radius. For example, radius 100 and creep radius 10 give 110, squared
            // 12100. A creep 105 away (11025) is added; one 111 away (12321) is not.
            float radiusToUse = radius + listToLoopThroughCreep.Circle.Radius;

            radiusToUse *= radiusToUse;

            // Strict less-than, so a creep whose edge lies exactly on the radius is left out.
            if (distanceSquared < radiusToUse)
            {
                listToFill.Add(listToLoopThroughCreep);
            }
        }
    }

    /// <summary>
    /// Clears the per-frame cast list first, even when nothing is selected, so
    /// AbilitiesCastThisFrame never carries entries from an earlier frame.
    /// </summary>
    private void ActivityIfPlayerHasSelectedAbility()
    {
        mAbilitiesCastThisFrame.Clear();


        // No casting while the end-of-level entity is showing, even if an ability is still
        // selected.
        if (!string.IsNullOrEmpty(mSelectedAbility) && EndLevelEntityInstance.Visible == false)
        {
            // PrimaryClickNoSlide counts only a click without a drag. Requiring WindowOver to be
            // null keeps a click on a GUI window from also casting into the world.
            if (FlatRedBall.Gui.GuiManager.Cursor.PrimaryClickNoSlide && FlatRedBall.Gui.GuiManager.Cursor.WindowOver == null)
            {
                // Clicks on fogged ground are ignored.
                if (IsCursorOutOfFogOfWar())
                {
                    // Looks up the ability's data by its selected name.
                    NewBaron.DataTypes.AbilityInfo abilityInfo = GlobalContent.AbilityInfo[mSelectedAbility];

                    var canCast = false;
                    NewBaron.Entities.GameScreen.CreepBase creepOver;
                    // GetCanPerformAbility decides whether casting is allowed and which creep, if
                    // any, is under the cursor. Both results come back through out parameters.
                    GetCanPerformAbility(abilityInfo, out canCast, out creepOver);

                    if (canCast)
                    {
                        // The cursor's world X is taken on the Z 0 plane and passed on as the cast
                        // position.
                        PerformAbility(abilityInfo, creepOver, ActionSource.PlayerInitiated,
                            FlatRedBall.Gui.GuiManager.Cursor.WorldXAt(0));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Casting is allowed when the fog is hidden or the cursor is left of the fog's X, so the fog
    /// is treated as covering everything from its X rightwards. For example, with the fog at X 500,
    /// a click at 480 passes and one at 520 is refused.
    /// </summary>
    private bool IsCursorOutOfFogOfWar()
    {
        return FogOfWarInstance.Visible == false ||
            FlatRedBall.Gui.GuiManager.Cursor.WorldXAt(0) < FogOfWarInstance.X;
    }

    /// <summary>
    /// Overload for callers that supply only X. Y always comes from the cursor's world position on
    /// Z 0, whatever the ability source.
    /// </summary>
    public void PerformAbility(NewBaron.DataTypes.AbilityInfo abilityInfo, NewBaron.Entities.GameScreen.CreepBase creepOver, ActionSource abilitySource, float worldX)
    {
        PerformAbility(abilityInfo, creepOver, abilitySource, worldX, FlatRedBall.Gui.GuiManager.Cursor.WorldYAt(0));
    }
}
