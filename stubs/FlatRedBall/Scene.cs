// Stand-in for the FlatRedBall engine: Scene, a named set of sprites, texts and sprite frames loaded from a file.
using FlatRedBall.Graphics;
using FlatRedBall.ManagedSpriteGroups;
using FlatRedBall.Math;

namespace FlatRedBall
{
    public class Scene
    {
        public SceneList<Sprite> Sprites { get; } = new SceneList<Sprite>();
        public SceneList<Text> Texts { get; } = new SceneList<Text>();
        public SceneList<SpriteFrame> SpriteFrames { get; } = new SceneList<SpriteFrame>();

        public void AddToManagers(Layer layer)
        {
            foreach (var positionedObject in AllObjects())
            {
                SpriteManager.AddManaged(positionedObject);
                layer?.Add(positionedObject);
            }
        }

        /// <summary>Everything leaves the engine; the scene's lists are emptied only if clearThis.</summary>
        public void RemoveFromManagers(bool clearThis)
        {
            foreach (var positionedObject in AllObjects())
            {
                SpriteManager.RemoveManaged(positionedObject, oneWay: true);
            }
            if (clearThis)
            {
                Sprites.Clear();
                Texts.Clear();
                SpriteFrames.Clear();
            }
        }

        /// <summary>Once a frame: places every object on its parent, which manually updated objects need.</summary>
        public void ManageAll()
        {
            foreach (var positionedObject in AllObjects())
            {
                positionedObject.UpdateDependencies(TimeManager.CurrentTime);
            }
        }

        public void ConvertToManuallyUpdated()
        {
            foreach (var positionedObject in AllObjects())
            {
                SpriteManager.ConvertToManuallyUpdated(positionedObject);
            }
        }

        /// <summary>A scene of copies, none attached or in the engine.</summary>
        public Scene Clone()
        {
            var clone = new Scene();
            foreach (var sprite in Sprites) clone.Sprites.Add(sprite.Clone());
            foreach (var text in Texts) clone.Texts.Add(text.CloneForScene());
            foreach (var spriteFrame in SpriteFrames) clone.SpriteFrames.Add(spriteFrame.CloneForScene());
            return clone;
        }

        public void CopyAbsoluteToRelative(bool includeItemsWithParent)
        {
            foreach (var positionedObject in AllObjects())
            {
                if (includeItemsWithParent || positionedObject.Parent == null) positionedObject.CopyAbsoluteToRelative();
            }
        }

        public void AttachAllDetachedTo(PositionedObject newParent, bool changeRelative)
        {
            foreach (var positionedObject in AllObjects())
            {
                if (positionedObject.Parent == null) positionedObject.AttachTo(newParent, changeRelative);
            }
        }

        PositionedObject[] AllObjects()
        {
            var all = new PositionedObject[Sprites.Count + Texts.Count + SpriteFrames.Count];
            int index = 0;
            foreach (var sprite in Sprites) all[index++] = sprite;
            foreach (var text in Texts) all[index++] = text;
            foreach (var spriteFrame in SpriteFrames) all[index++] = spriteFrame;
            return all;
        }
    }

    /// <summary>A scene's objects of one kind. A scene is only ever a placeholder here, so it makes any object asked for by name.</summary>
    public class SceneList<T> : PositionedObjectList<T> where T : PositionedObject, new()
    {
        public override T FindByName(string name)
        {
            var found = base.FindByName(name);
            if (found != null) return found;
            var created = new T { Name = name };
            Add(created);
            return created;
        }
    }
}
