/*
 * Objective kinds: custom, kill required units, or time.
 */
namespace NewBaron.Entities.GameScreen.Hud
{
    public enum ObjectiveType
    {
        Custom,
        KillRequiredUnits,
        Time
    }
}
