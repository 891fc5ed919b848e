using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Math;

namespace NewBaron.Entities.GameScreen.Hud.MiniMap
{
	public partial class MiniMap
	{
		/// <summary>
		/// The strip's edges relative to the map's centre; markers outside them are hidden.
		/// </summary>
		public static float LeftRelativeX = -200f;
		public static float RightRelativeX = 200f;

		/// <summary>
		/// Map pixels per world unit, the same scale as MiniMapMarker.PositionMultiplier.
		/// </summary>
		private const float PositionMultiplier = 2f;

		/// <summary>
		/// While false the map takes no input (the build menu is open).
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// True for the frame in which a drag on the map moved the camera.
		/// </summary>
		public bool HasScrolledThisFrame { get; private set; }

		private void CustomInitialize()
		{
		}

		private void CustomActivity()
		{
			ScrollingActivity();

			// Markers remove themselves when their creep dies, so the loop runs backwards.
			for (int i = MiniMapMarkerList.Count - 1; i > -1; i--)
			{
				if (i < MiniMapMarkerList.Count)
				{
					MiniMapMarkerList[i].Activity();
				}
			}
			for (int i = 0; i < MiniMapMarkerList.Count; i++)
			{
				MiniMapMarkerList[i].PreDrawUpdate();
			}
		}

		private void CustomDestroy()
		{
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}

		/// <summary>
		/// Gives every living creep of both lists a marker if it has none yet: green for the
		/// player's, red for the enemy's.
		/// </summary>
		public void UpdateToCreepList(PositionedObjectList<CreepBase> playerCreeps, PositionedObjectList<CreepBase> enemyCreeps)
		{
			AddMissingMarkers(playerCreeps, 0);
			AddMissingMarkers(enemyCreeps, 1);
		}

		/// <summary>
		/// Places the marker where its creep is relative to the camera, at the map's scale: a
		/// creep at the middle of the view is at the middle of the map.
		/// </summary>
		public static void UpdateMinimapPosition(MiniMapMarker marker, CreepBase creepBase, CameraController cameraController)
		{
			marker.RelativeX = (creepBase.X - cameraController.X) * marker.PositionMultiplier;
		}

		private void AddMissingMarkers(PositionedObjectList<CreepBase> creeps, int teamIndex)
		{
			for (int i = 0; i < creeps.Count; i++)
			{
				CreepBase creep = creeps[i];
				if (creep.IsDead == false && HasMarkerFor(creep) == false)
				{
					var marker = new MiniMapMarker(ContentManagerName, false);
					marker.AttachTo(this, false);
					marker.RelativeZ = 0.01f;
					marker.AddToManagers(LayerProvidedByContainer);
					marker.CameraController = GetCameraController();
					marker.SetCreepBase(creep, teamIndex);
					MiniMapMarkerList.Add(marker);
				}
			}
		}

		private bool HasMarkerFor(CreepBase creep)
		{
			for (int i = 0; i < MiniMapMarkerList.Count; i++)
			{
				if (MiniMapMarkerList[i].CreepBase == creep)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// While the cursor is held down after a push on the map, the battlefield follows the
		/// drag as it does when dragged directly, scaled down by the map's scale, within the
		/// camera's bounds and only while scrolling is allowed.
		/// </summary>
		private void ScrollingActivity()
		{
			HasScrolledThisFrame = false;
			var cursor = GuiManager.Cursor;
			if (Enabled && cursor.PrimaryDown && cursor.WindowPushed == this)
			{
				CameraController cameraController = GetCameraController();
				if (cameraController.IsScrollingEnabled)
				{
					float oldX = cameraController.X;
					cameraController.X -= cursor.WorldXChangeAt(0, LayerProvidedByContainer) / PositionMultiplier;
					cameraController.X = System.Math.Max(cameraController.X, cameraController.MinimumX);
					cameraController.X = System.Math.Min(cameraController.X, cameraController.MaximumX);
					HasScrolledThisFrame = cameraController.X != oldX;
				}
			}
		}

		private static CameraController GetCameraController()
		{
			return (FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.IGameScreen).CameraControllerInstance;
		}
	}
}
