/*
 * A GUI window that also exposes a settable highlighted flag.
 */
using FlatRedBall.Gui;

namespace NewBaron.Entities.GeneralGui
{
    public interface IHighlightable : IWindow
    {
        bool IsHighlighted { get; set; }
    }
}
