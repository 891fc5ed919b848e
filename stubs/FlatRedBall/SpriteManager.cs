// Stand-in for the FlatRedBall engine: the objects the engine moves and animates each frame, and the layers.
using System.Collections.Generic;
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace FlatRedBall
{
    public static partial class SpriteManager
    {
        // Every object that the engine updates (sprites, texts, shapes and positioned objects); the
        // managers for texts and shapes add theirs here too.
        static readonly List<PositionedObject> mManagedObjects = new List<PositionedObject>();
        static readonly HashSet<PositionedObject> mManagedSet = new HashSet<PositionedObject>();
        static readonly PositionedObjectList<Sprite> mAutomaticallyUpdatedSprites = new PositionedObjectList<Sprite>();
        static readonly List<Layer> mLayers = new List<Layer>();

        static SpriteManager()
        {
            mAutomaticallyUpdatedSprites.MakeOneWay();
        }

        public static Camera Camera => Camera.Main;

        public static PositionedObjectList<Sprite> AutomaticallyUpdatedSprites => mAutomaticallyUpdatedSprites;

        internal static IEnumerable<PositionedObject> AllManagedObjects() => mManagedObjects.ToArray();

        internal static void AddManaged(PositionedObject positionedObject)
        {
            if (positionedObject == null || !mManagedSet.Add(positionedObject)) return;
            positionedObject.IsManuallyUpdated = false;
            mManagedObjects.Add(positionedObject);
            if (positionedObject is Sprite sprite) mAutomaticallyUpdatedSprites.Add(sprite);
        }

        /// <summary>The engine forgets the object: it leaves the update, the layers, and, unless oneWay, every two-way list.</summary>
        internal static void RemoveManaged(PositionedObject positionedObject, bool oneWay)
        {
            if (positionedObject == null) return;
            if (mManagedSet.Remove(positionedObject))
            {
                mManagedObjects.Remove(positionedObject);
            }
            if (positionedObject is Sprite sprite) mAutomaticallyUpdatedSprites.Remove(sprite);
            foreach (var layer in mLayers) layer.Remove(positionedObject);
            if (!oneWay) positionedObject.RemoveSelfFromListsBelongingTo();
        }

        public static void AddPositionedObject(PositionedObject positionedObject)
        {
            AddManaged(positionedObject);
        }

        public static void RemovePositionedObject(PositionedObject positionedObject)
        {
            RemoveManaged(positionedObject, oneWay: false);
        }

        public static Sprite AddSprite(Sprite sprite)
        {
            AddManaged(sprite);
            return sprite;
        }

        public static void AddToLayer(Sprite sprite, Layer layer)
        {
            AddManaged(sprite);
            layer?.Add(sprite);
        }

        public static void RemoveSprite(Sprite sprite)
        {
            RemoveManaged(sprite, oneWay: false);
        }

        public static void RemoveSpriteOneWay(Sprite sprite)
        {
            RemoveManaged(sprite, oneWay: true);
        }

        /// <summary>The engine stops moving and animating the object; the game steps it itself.</summary>
        public static void ConvertToManuallyUpdated(PositionedObject positionedObject)
        {
            if (positionedObject == null) return;
            positionedObject.IsManuallyUpdated = true;
            if (positionedObject is Sprite sprite) mAutomaticallyUpdatedSprites.Remove(sprite);
        }

        /// <summary>One frame of movement, rates and animation for a manually updated object.</summary>
        public static void ManualUpdate(PositionedObject positionedObject)
        {
            positionedObject.TimedActivity(TimeManager.SecondDifference);
        }

        public static Layer AddLayer()
        {
            // Layers here only hold objects for removal and ordering; unlike FlatRedBall's layers,
            // nothing is drawn from them.
            var layer = new Layer();
            mLayers.Add(layer);
            return layer;
        }

        public static void AddLayer(Layer layer)
        {
            if (!mLayers.Contains(layer)) mLayers.Add(layer);
        }

        public static void RemoveLayer(Layer layer)
        {
            mLayers.Remove(layer);
        }

        /// <summary>Layers are kept in drawing order; the first is drawn first.</summary>
        public static void MoveLayerAboveLayer(Layer layerToMove, Layer layerToBeBelow)
        {
            if (!mLayers.Contains(layerToBeBelow)) return;
            mLayers.Remove(layerToMove);
            mLayers.Insert(mLayers.IndexOf(layerToBeBelow) + 1, layerToMove);
        }

        internal static void Update()
        {
            float secondDifference = TimeManager.SecondDifference;
            double currentTime = TimeManager.CurrentTime;

            Camera.Main.TimedActivity(secondDifference);
            Camera.Main.Instructions.ExecuteDue(currentTime);

            var objects = mManagedObjects.ToArray();
            foreach (var positionedObject in objects)
            {
                if (positionedObject.IsFrozenByPause) continue;
                if (!positionedObject.IsManuallyUpdated) positionedObject.TimedActivity(secondDifference);
                positionedObject.Instructions.ExecuteDue(currentTime);
            }
            foreach (var positionedObject in mManagedObjects.ToArray())
            {
                positionedObject.UpdateDependencies(currentTime);
            }
            Camera.Main.UpdateDependencies(currentTime);
        }
    }
}
