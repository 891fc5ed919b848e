// Stand-in for the FlatRedBall engine: layers and the camera settings a layer may have of its own.
using System.Collections.Generic;

namespace FlatRedBall.Graphics
{
    public interface IVisible
    {
        bool Visible { get; set; }
        bool AbsoluteVisible { get; }
        bool IgnoresParentVisibility { get; set; }
        IVisible Parent { get; }
    }

    public interface IDestroyable
    {
        void Destroy();
    }

    public class LayerCameraSettings
    {
        public bool Orthogonal { get; set; } = true;
        public float OrthogonalWidth { get; set; }
        public float OrthogonalHeight { get; set; }

        // -1 means the layer uses the camera's whole destination.
        public float LeftDestination { get; set; } = -1;
        public float RightDestination { get; set; } = -1;
        public float TopDestination { get; set; } = -1;
        public float BottomDestination { get; set; } = -1;
    }

    public class Layer
    {
        readonly List<object> mObjects = new List<object>();

        public string Name { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>Null while the layer shows the world as the main camera does.</summary>
        public LayerCameraSettings LayerCameraSettings { get; set; }

        internal void Add(object layered)
        {
            if (!mObjects.Contains(layered)) mObjects.Add(layered);
        }

        public void Remove(PositionedObject positionedObject)
        {
            mObjects.Remove(positionedObject);
        }

        /// <summary>Takes the scene's sprites, texts and sprite frames off this layer.</summary>
        public void Remove(Scene scene)
        {
            foreach (var sprite in scene.Sprites) Remove(sprite);
            foreach (var text in scene.Texts) Remove(text);
            foreach (var spriteFrame in scene.SpriteFrames) Remove(spriteFrame);
        }

        /// <summary>One unit is one pixel of the camera's destination.</summary>
        public void UsePixelCoordinates()
        {
            if (LayerCameraSettings == null) LayerCameraSettings = new LayerCameraSettings();
            var destination = Camera.Main.DestinationRectangle;
            LayerCameraSettings.Orthogonal = true;
            LayerCameraSettings.OrthogonalWidth = destination.Width;
            LayerCameraSettings.OrthogonalHeight = destination.Height;
        }

        public override string ToString() => Name;
    }
}
