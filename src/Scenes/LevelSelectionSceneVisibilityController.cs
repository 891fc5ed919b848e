using FlatRedBall.Math;
using FlatRedBall.TileGraphics;
using NewBaron.Entities.Overworld;

namespace NewBaron.Scenes
{
    /// <summary>
    /// Hides the parts of the overworld map that belong to levels the player cannot reach yet.
    /// The map's base layer (index 2, the layer the screen later merges the upper layers onto)
    /// names its tiles after the levels they surround; the tiles of each locked level are taken
    /// out of it, so only the land around available levels is drawn.
    /// </summary>
    public class LevelSelectionSceneVisibilityController
    {
        const int IndexOfBaseMapLayer = 2;

        LayeredTileMap mTileMap;

        public LevelSelectionSceneVisibilityController(LayeredTileMap tileMap)
        {
            mTileMap = tileMap;
        }

        public void SetVisibility(PositionedObjectList<OverworldLevel> overworldLevels)
        {
            var baseLayer = mTileMap.MapLayers[IndexOfBaseMapLayer];

            foreach (var level in overworldLevels)
            {
                if (level.CurrentState == OverworldLevel.VariableState.Locked)
                {
                    baseLayer.NamedTileOrderedIndexes.Remove(level.Name);
                }
            }
        }
    }
}
