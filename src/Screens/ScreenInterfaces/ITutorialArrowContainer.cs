/*
 * Gives access to the three tutorial arrow instances a screen exposes, each through its own
 * property.
 */
using NewBaron.Entities.GameScreen.Hud;
namespace NewBaron.Screens.ScreenInterfaces
{
    public interface ITutorialArrowContainer
    {
        TutorialArrow TutorialArrowInstance { get; }
        TutorialArrow TutorialArrowInstance2 { get; }
        TutorialArrow TutorialArrowInstance3 { get; }
    }
}
