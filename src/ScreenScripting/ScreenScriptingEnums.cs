
/*
 * Defines the text styles, and the level sizes that SetLevelConfigurationSize accepts.
 */
namespace NewBaron.ScreenScripting
{
    public enum TextStyle
    {
        Normal,
        Emphasized,
        Angry
    }

    public enum LevelSize
    {
        Tiny, Small, Medium, Large, ExtraLarge
    }
}
