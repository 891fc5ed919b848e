/*
 * A death ability that shakes the camera with the set magnitude, point count and interval, but
 * only when the dying creep is horizontally inside the camera view.
 */
using NewBaron.Entities.GameScreen;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ShakeScreenOnDeath : CreepAbility
    {
        public float Magnitude;
        public int NumberOfPoints;
        public double TimeBetweenPoints;

        public override void OnOwnerDeath(CreepBase abilityOwner)
        {
            // Only X is tested, against the camera edges at the creep's own Z; a creep exactly on
            // an edge counts as off screen.
            var isOnScreen = ((abilityOwner.X > FlatRedBall.SpriteManager.Camera.AbsoluteLeftXEdgeAt(abilityOwner.Z)) && (abilityOwner.X < FlatRedBall.SpriteManager.Camera.AbsoluteRightXEdgeAt(abilityOwner.Z)) );


            if (isOnScreen)
            {
                abilityOwner.GameScreen.CameraControllerInstance.PerformShake(Magnitude, NumberOfPoints, TimeBetweenPoints);
            }
        }
    }
}
