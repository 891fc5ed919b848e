// Stand-in for the FlatRedBall engine: ShapeManager, which gives shapes to the engine so they move with the rest.
using FlatRedBall.Graphics;

namespace FlatRedBall.Math.Geometry
{
    public static class ShapeManager
    {
        /// <summary>Only stored: shapes are not drawn, so making one visible adds it nowhere.</summary>
        public static bool SuppressAddingOnVisibilityTrue { get; set; }

        public static void AddToLayer(Circle circle, Layer layer)
        {
            Add(circle, layer);
        }

        public static void AddToLayer(AxisAlignedRectangle rectangle, Layer layer)
        {
            Add(rectangle, layer);
        }

        public static Polygon AddPolygon(Polygon polygon)
        {
            Add(polygon, null);
            return polygon;
        }

        /// <summary>The circle leaves the engine and every two-way list that holds it.</summary>
        public static void Remove(Circle circle)
        {
            SpriteManager.RemoveManaged(circle, oneWay: false);
        }

        public static void Remove(AxisAlignedRectangle rectangle)
        {
            SpriteManager.RemoveManaged(rectangle, oneWay: false);
        }

        /// <summary>The circle leaves the engine; the lists that hold it keep it.</summary>
        public static void RemoveOneWay(Circle circle)
        {
            SpriteManager.RemoveManaged(circle, oneWay: true);
        }

        public static void RemoveOneWay(AxisAlignedRectangle rectangle)
        {
            SpriteManager.RemoveManaged(rectangle, oneWay: true);
        }

        static void Add(PositionedObject shape, Layer layer)
        {
            SpriteManager.AddManaged(shape);
            layer?.Add(shape);
        }
    }
}
