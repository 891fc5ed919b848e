using System.Collections.Generic;
using FlatRedBall.Graphics;

namespace FlatRedBall.TileGraphics
{
    /// <summary>
    /// One layer of a tile map, drawn as a whole. It is attached to its map, so its relative
    /// position follows the map's. Nothing is drawn and no map file is read, so it holds no tiles.
    /// </summary>
    public class MapDrawableBatch : PositionedObject, IDrawableBatch
    {
        public SortAxis SortAxis { get; set; }

        /// <summary>
        /// For each tile name, the indexes of the tiles of that name in draw order.
        /// </summary>
        public Dictionary<string, List<int>> NamedTileOrderedIndexes { get; } = new Dictionary<string, List<int>>();

        /// <summary>
        /// Takes the named tiles of the other layers into this one, so that one layer stands for
        /// all; the caller removes the others. Layers hold no tiles, so no index needs renumbering.
        /// </summary>
        public void MergeOntoThis(IEnumerable<MapDrawableBatch> batchesToMerge)
        {
            foreach (MapDrawableBatch batch in batchesToMerge)
            {
                foreach (KeyValuePair<string, List<int>> namedTiles in batch.NamedTileOrderedIndexes)
                {
                    if (!NamedTileOrderedIndexes.TryGetValue(namedTiles.Key, out List<int> indexes))
                    {
                        indexes = new List<int>();
                        NamedTileOrderedIndexes.Add(namedTiles.Key, indexes);
                    }
                    indexes.AddRange(namedTiles.Value);
                }
            }
        }
    }
}
