// Stand-in for the FlatRedBall engine: SpriteFrame, a frame of nine sprites drawn around a rectangle.
using FlatRedBall.Graphics;

namespace FlatRedBall.ManagedSpriteGroups
{
    public partial class SpriteFrame : PositionedObject, IVisible
    {
        public virtual bool Visible { get; set; } = true;

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible =>
            Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible visibleParent) || visibleParent.AbsoluteVisible);

        IVisible IVisible.Parent => Parent as IVisible;

        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
    }
}
