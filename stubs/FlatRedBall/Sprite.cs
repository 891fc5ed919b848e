// Stand-in for the FlatRedBall engine: Sprite (nothing is drawn; the values the game reads back are kept).
using FlatRedBall.Graphics;

namespace FlatRedBall
{
    public partial class Sprite : PositionedObject, IVisible
    {
        public virtual bool Visible { get; set; } = true;

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible =>
            Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible visibleParent) || visibleParent.AbsoluteVisible);

        IVisible IVisible.Parent => Parent as IVisible;

        public float Alpha { get; set; } = 1;
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
    }
}
