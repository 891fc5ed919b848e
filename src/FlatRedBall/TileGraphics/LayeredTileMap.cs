using System.Collections.Generic;
using System.IO;
using FlatRedBall.Graphics;

namespace FlatRedBall.TileGraphics
{
    /// <summary>
    /// A tile map as a stack of layers (MapLayers), each attached to the map with its index as
    /// RelativeZ, so layer 0 is at the back. No map file exists to read, so a loaded map is an
    /// empty one with a fixed number of layers; the screens index them for the parallax rows and
    /// the layers in front of the player, and remove the ones they draw on their own.
    /// </summary>
    public class LayeredTileMap : PositionedObject
    {
        /// <summary>
        /// Enough for each parallax row of a level and the layers in front of the player.
        /// </summary>
        const int EmptyMapLayerCount = 8;

        public List<MapDrawableBatch> MapLayers { get; } = new List<MapDrawableBatch>();

        public static LayeredTileMap FromReducedTileMapInfo(string fileName, string contentManagerName)
        {
            var map = new LayeredTileMap();
            map.Name = Path.GetFileNameWithoutExtension(fileName);
            for (int i = 0; i < EmptyMapLayerCount; i++)
            {
                var layer = new MapDrawableBatch();
                layer.Name = "Layer " + i;
                layer.RelativeZ = i;
                layer.AttachTo(map, false);
                map.MapLayers.Add(layer);
            }
            return map;
        }

        public void AddToManagers()
        {
            AddToManagers(null);
        }

        /// <summary>
        /// The layer decides only where the map is drawn, and nothing is drawn, so it is not kept.
        /// </summary>
        public void AddToManagers(Layer layer)
        {
            SpriteManager.AddPositionedObject(this);
            foreach (MapDrawableBatch mapLayer in MapLayers)
            {
                SpriteManager.AddDrawableBatch(mapLayer);
            }
        }

        public void RemoveFromManagersOneWay()
        {
            SpriteManager.RemovePositionedObject(this);
            foreach (MapDrawableBatch mapLayer in MapLayers)
            {
                SpriteManager.RemoveDrawableBatchOneWay(mapLayer);
            }
        }

        public void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            foreach (MapDrawableBatch mapLayer in MapLayers)
            {
                SpriteManager.RemoveDrawableBatch(mapLayer);
            }
        }
    }
}
