/*
 * Per-tile map settings: collision flag, name, an entity to create, and embedded animation frames,
 * which default to null.
 */
using FlatRedBall.Content.AnimationChain;
using FlatRedBall.Instructions.Reflection;
using System.Collections.Generic;

namespace NewBaron.DataTypes
{
    public class TileMapInfo
    {
        public bool HasCollision;
        public string Name;
        public string EntityToCreate;
        public List<AnimationFrameSaveBase> EmbeddedAnimation;
    }
}
