/*
 * Enums for creep animation states and for how death is handled.
 */
namespace NewBaron.Entities.GameScreen
{
    #region Enums
    public enum AnimationState
    {
        Walk, Attack, Die, Idle, Run
    }

    public enum DeathBehavior
    {
        Die, Destroy,
        /// <summary>
        /// These aliases share the values of Die and Destroy.
        /// </summary>
        PlayAnimation = Die, Disappear = Destroy
    }

    #endregion
}
