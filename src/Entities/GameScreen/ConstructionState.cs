/*
 * Construction stages from not started through complete, plus broken.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum ConstructionState
    {
        NotYetStarted,
        UnderInitialConstruction,
        ExpandingRoom,
        Complete,
        Broken
    }
}
