/*
 * Debug screen that draws a level's spawn costs over time as a stepped polygon. ShowLevel takes
 * the level's timed spawn info from GlobalContent, converts it to costs and hands them to
 * CreatePolyFor. Each frame, keyboard input moves the main camera so the graph can be panned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Screens;
using NewBaron.AggregateData;
using FlatRedBall.Math.Geometry;

namespace NewBaron.Screens
{
	public partial class StatAggregator : FlatRedBall.Screens.Screen
	{
        string mCurrentStat;

        void CustomInitialize()
        {
            FlatRedBall.FlatRedBallServices.GraphicsOptions.SetResolution(800, 480);
        }
        
        void ShowLevel(string levelName, Color color)
        {
            NewBaron.Debug.SpawnInfoOutputter outputter = new Debug.SpawnInfoOutputter();

            var costList = outputter.GetTimedCosts(GlobalContent.LevelSpawnInfoTimed[levelName]);

            CreatePolyFor(costList, color);

        }

        private void CreatePolyFor(List<NewBaron.Debug.TimedCost> timedCosts, Color color)
        {
            // Time maps to x and running cost to y: x is seconds times 3.5, y is cost times 0.23.
            float xStretch = 3.5f;
            float yStretch = .23f;

            List<FlatRedBall.Math.Geometry.Point> pointList = new List<FlatRedBall.Math.Geometry.Point>();

            pointList.Add(new FlatRedBall.Math.Geometry.Point(0, 0));

            float cost = 0;

            // Each item adds two points at the same x, one before and one after its cost, so the
            // line climbs in vertical steps. Example: (t=2, cost 10) then (t=4, cost 5) gives
            // (0,0), (7,0), (7,2.3), (14,2.3), (14,3.45). An empty list leaves only the origin.
            foreach(var item in timedCosts.OrderBy(item=>item.Time))
            {
                pointList.Add(new FlatRedBall.Math.Geometry.Point(
                    item.Time * xStretch,
                    cost * yStretch));

                cost += item.Cost;

                pointList.Add(new FlatRedBall.Math.Geometry.Point(
                    item.Time * xStretch,
                    cost * yStretch));
            }


            ShapeManager.AddPolygon(new Polygon()
            {
                Points = pointList,
                Color = color
            });
        }

        private void AddLevelStats(string levelName, List<LevelSpecificAggregateStats> statList)
        {

        }

        void CustomActivity(bool firstTimeCalled)
        {
            // The second argument is the speed at which the keys move the camera.
            InputManager.Keyboard.ControlPositionedObject(FlatRedBall.Camera.Main, 100);
        }


		void CustomDestroy()
		{


		}

        static void CustomLoadStaticContent(string contentManagerName)
        {


        }
	}
}
