using FlatRedBall.Math;
using NewBaron.Entities.GameScreen;

namespace NewBaron.Helpers
{
    /// <summary>
    /// Area damage shared by melee splash attacks, projectiles and the giant's stomp.
    /// </summary>
    public static class DamageHelper
    {
        /// <summary>
        /// Damages every living creep and every building not on teamIndex that the circle at x, y
        /// reaches. A creep counts when its own circle overlaps the splash circle; a building when
        /// x is within its range of radius. The lists may hold both teams; members of teamIndex
        /// are left alone, so an attacker never hurts its own side.
        /// </summary>
        public static void DoSplashDamage(double x, double y, float radius, int teamIndex, float damage, CreepBase source,
            PositionedObjectList<CreepBase> creeps, PositionedObjectList<BuildingBase> buildings)
        {
            // Backwards, because damage can set off abilities that take a creep out of the list.
            for (int i = creeps.Count - 1; i > -1; i--)
            {
                CreepBase creep = creeps[i];

                if (creep.TeamIndex != teamIndex && !creep.IsDead)
                {
                    double deltaX = creep.Position.X - x;
                    double deltaY = creep.Position.Y - y;
                    double reach = radius + creep.Circle.Radius;

                    if (deltaX * deltaX + deltaY * deltaY < reach * reach)
                    {
                        creep.TakeDamage(damage, source);
                    }
                }
            }

            for (int i = buildings.Count - 1; i > -1; i--)
            {
                BuildingBase building = buildings[i];

                if (building.TeamIndex != teamIndex && building.IsInRange((float)x, radius))
                {
                    building.TakeDamage(damage, source);
                }
            }
        }
    }
}
