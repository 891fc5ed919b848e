/*
 * Test screen for one building. It loads a building's info from GlobalContent.BuildingInfo, points
 * it right as an enemy and shows it as rubble. Pressing Space kills the building and reloads this
 * screen after three seconds.
 */
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using static NewBaron.Entities.GameScreen.BuildingBase;

namespace NewBaron.Screens
{
	public partial class TestBuildingsScreen : FlatRedBall.Screens.Screen
	{
		void CustomInitialize()
		{
            // Turns off the orthogonal view, so the camera uses perspective.
            Camera.Main.Orthogonal = false;
            string buildingToTest = "TreeBase";

            BuildingBaseInstance.BuildingInfo = GlobalContent.BuildingInfo[buildingToTest];
            BuildingBaseInstance.Direction = Direction.Right;
            // The team changes only when the building faces right. With any other direction the
            // instance keeps its current team.
            if(BuildingBaseInstance.Direction == Direction.Right)
            {
                BuildingBaseInstance.CurrentTeamState = Team.Enemy;
            }
            BuildingBaseInstance.ShowRubbleAndHideConstructionSprite();

        }

		void CustomActivity(bool firstTimeCalled)
		{
            // so we can restart after our rubble is removed
            if(InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space))
            {
                BuildingBaseInstance.Die(false);
                // Moves to a new copy of this same screen after three seconds, so the test starts
                // again.
                this.Call(() => MoveToScreen(this.GetType())).After(3);
            }
			
		}

		void CustomDestroy()
		{


		}

        static void CustomLoadStaticContent(string contentManagerName)
        {


        }
	}
}
