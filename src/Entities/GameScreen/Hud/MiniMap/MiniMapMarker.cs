/*
 * Binds a minimap marker to one CreepBase and team. Each Activity call positions it via MiniMap,
 * destroys it once the creep dies, and shows it only within the map's horizontal bounds.
 */
using FlatRedBall;
using FlatRedBall.Graphics;

namespace NewBaron.Entities.GameScreen.Hud.MiniMap
{
	public partial class MiniMapMarker 
	{
        private int mTeamIndex;
        public CreepBase CreepBase { get; private set; }
        public int TeamIndex
        {
            get { return mTeamIndex; }
            private set
            {
                // Team 0 maps to Friendly (Green chain), and any other index maps to Enemy (Red).
                mTeamIndex = value;
                if (mTeamIndex == 0)
                    CurrentState = VariableState.Friendly;
                else
                    CurrentState = VariableState.Enemy;
            }
        }

        public CameraController CameraController { get; set; }

        private void CustomInitialize()
        {
            ConvertToManuallyUpdated();
        }

        private void CustomActivity()
        {
            PositioningActivity();
            RemovalActivity();
            VisibleActivity();
        }

        private void PositioningActivity()
        {
            MiniMap.UpdateMinimapPosition(this, CreepBase, CameraController);
        }

        public void PreDrawUpdate()
        {
            // The sprite is manually updated after CustomInitialize, so its position is rebuilt
            // from Parent here, and Parent must be non-null.
            Position = RelativePosition + Parent.Position;
            SpriteManager.ManualUpdate(this);
        }

        private void RemovalActivity()
        {
            if (CreepBase.IsDead)
                Destroy();
        }

        private void VisibleActivity()
        {
            // Bounds are strict, so a marker exactly at either edge is hidden.
            Visible = CreepBase.Visible
                && RelativeX > MiniMap.LeftRelativeX
                && RelativeX < MiniMap.RightRelativeX;
        }

		private void CustomDestroy()
		{


		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// Call before Activity, which reads CreepBase in every step.
        /// </summary>
        public void SetCreepBase(CreepBase creepBase, int teamIndex)
        {
            CreepBase = creepBase;
            TeamIndex = teamIndex;
        }
	}
}
