/*
 * Counts and gathers creeps for a game screen, measuring range by X distance only. The team-aware
 * helper chooses which screen lists to scan from the target type and the measuring creep's team
 * index. It then hands each chosen list to the shared range scan. That scan appends matches to a
 * caller-supplied list without clearing it, so repeated calls accumulate.
 */
using System;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using NewBaron.Entities.GameScreen;
using FlatRedBall.Math;

namespace NewBaron.Screens
{
    public static class IGameScreenExtensionMethods
    {
        /// <summary>
        /// Counts player creeps that are not dead and whose EnemyInfo.Name equals creepType; an
        /// empty list gives 0.
        /// </summary>
        public static int NumberOfPlayerOwnedCreepInstances(this IGameScreen gameScreen, string creepType)
        {
            var index = 0;

            for (int i = 0; i < gameScreen.PlayerCreeps.Count; i++)
            {
                var creep = gameScreen.PlayerCreeps[i];

                if (!creep.IsDead && creep.EnemyInfo.Name == creepType)
                {
                    index++;
                }
            }

            return index;
        }




        /// <summary>
        /// Y is ignored, and a creep counts as in range when its circle's edge reaches the radius.
        /// Example: radius 50, circle radius 10, creep at X 155 measured from 100 gives distance 55
        /// ≤ 60, so it is added.
        /// </summary>
        public static void FillWithEnemiesInRangeFromList(float xToMeasureFrom, float radius, PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToLoopThrough, PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToFill)
        {
            for (int i = 0; i < listToLoopThrough.Count; i++)
            {
                var creep = listToLoopThrough[i];
                var xDistance = Math.Abs(creep.Position.X - xToMeasureFrom);
                var radiusPlusEnemyRadius = radius + creep.Circle.Radius; // a little more forgiving than just the radius on its own

                if (xDistance <= radiusPlusEnemyRadius)
                {
                    listToFill.Add(creep);
                }
            }
        }

        /// <summary>
        /// Forwards to the shared scan over the supplied list.
        /// </summary>
        public static void FillWithEnemiesInRangeOfPosition(this IGameScreen gameScreen, float x, float radius, PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToLoopThrough, PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToFill)
        {
            FillWithEnemiesInRangeFromList(x, radius, listToLoopThrough, listToFill);
        }

        public static void FillWithCreepsInRangeOfCreep(this IGameScreen gameScreen, NewBaron.Entities.GameScreen.CreepBase creepToMeasureFrom, float radius, PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> listToFill, DataTypes.EnemyInfoTypes.CreepTargetType targetType)
        {
            var xToMeasureFrom = creepToMeasureFrom.X;


            // Both scans the two lists in turn. Team 0 with Civilian, or team 1 with Enemy, scans
            // player creeps. Every other combination scans enemy creeps.
            if (targetType == DataTypes.EnemyInfoTypes.CreepTargetType.Both)
            {
                FillWithEnemiesInRangeFromList(xToMeasureFrom, radius, gameScreen.PlayerCreeps, listToFill);
                FillWithEnemiesInRangeFromList(xToMeasureFrom, radius, gameScreen.EnemyCreeps, listToFill);
            }
            else if (creepToMeasureFrom.TeamIndex == 0 && targetType == DataTypes.EnemyInfoTypes.CreepTargetType.Civilian ||
                creepToMeasureFrom.TeamIndex == 1 && targetType == DataTypes.EnemyInfoTypes.CreepTargetType.Enemy)
            {
                FillWithEnemiesInRangeFromList(xToMeasureFrom, radius, gameScreen.PlayerCreeps, listToFill);
            }
            else
            {
                FillWithEnemiesInRangeFromList(xToMeasureFrom, radius, gameScreen.EnemyCreeps, listToFill);
            }
        }
    }
}
