namespace NewBaron.DataTypes
{
    /// <summary>
    /// One frame of a tile's embedded animation in the tile tables (TileAnimationInfo and
    /// TileMapInfo). No map file is read, so the game reads nothing from it.
    /// </summary>
    public class AnimationFrameSaveBase
    {
    }
}
