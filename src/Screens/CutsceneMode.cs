/*
 * Names cutscene phases; None is an alias of Gameplay and shares its value 0.
 */
namespace NewBaron.Screens
{
    public enum CutsceneMode
    {
        Gameplay, Pre, Post,
        None = Gameplay
    }
}
