/*
 * Names the tutorial steps a level can use, covering camera moves, pausing, build-menu actions,
 * unit and ability assignment, and shovel upgrades.
 */
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Instructions;
using FlatRedBall.IO.Csv;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math.Geometry;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.DataTypes.EnemyInfoTypes;
using NewBaron.Performance;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Managers;
using NewBaron.Entities.GeneralGui;
using NewBaron.UI;
using NewBaron.Screens;
using FlatRedBall.Scripting;
using FlatRedBall.ManagedSpriteGroups;
using Microsoft.Xna.Framework;
using NewBaron.Data;
using FlatRedBall.Localization;
using FlatRedBall.Gui;
using FlatRedBall.Graphics.Particle;

namespace NewBaron.Actions.LevelActions
{
    public enum TutorialType
    {
        /// <summary>
        /// Members take implicit values 0 to 13 in declaration order, so inserting a member
        /// mid-list renumbers every member after it.
        /// </summary>
        MoveCamera,
        PauseGame,
        UnpauseGame,
        BringUpBuildMenu,
        AddUnitToBuilding,
        AddAbilityToBuilding,
        SwitchCurrentBuilding,
        BringUpColorStrengthPopup,
        SelectUnitOnBuildMenu,
        CloseBuildMenu,
        SelectAbilityTab,
        RemoveUnitFromBuilding,
        /// <summary>
        /// The two shovel steps differ only in the target level, 3 or 7.
        /// </summary>
        UpgradeShovelToLevel3,
        UpgradeShovelToLevel7,
    }
}
