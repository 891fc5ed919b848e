// Stand-in for the FlatRedBall engine: Text (nothing is drawn; the values the game reads back are kept).
namespace FlatRedBall.Graphics
{
    public partial class Text : PositionedObject, IVisible
    {
        public virtual bool Visible { get; set; } = true;

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible =>
            Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible visibleParent) || visibleParent.AbsoluteVisible);

        IVisible IVisible.Parent => Parent as IVisible;

        public string DisplayText { get; set; }

        /// <summary>Half the width of the text as it would be drawn.</summary>
        public float ScaleX { get; }

        /// <summary>Half the height of the text as it would be drawn.</summary>
        public float ScaleY { get; }
    }
}
