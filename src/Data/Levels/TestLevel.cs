/*
 * Sets up a small level at time 0: sets both building start positions, gives the player the first
 * entry of BuildingInfo.BuildingOrder, moves and bounds the camera, awards 75 money and creates an
 * enemy Armory.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.TileGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities;
using NewBaron.Screens;


namespace NewBaron.Data.Levels
{
    class TestLevel : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);

            Do.GameScreen.EnemyBuildingStartX = 80;
            Do.GameScreen.PlayerBuildingStartX = -40;

            Do.CreatePlayerBuilding(DataTypes.BuildingInfo.BuildingOrder[0]);

            Do.Camera.MoveTo(-20, 0);
            Do.Camera.SetBounds(-35, 200);

            Do.AwardMoney(75);

            Do.CreateEnemyBuilding("Armory", "base");
        }
    }
}
