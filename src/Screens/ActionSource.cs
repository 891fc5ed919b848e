namespace NewBaron.Screens
{
    /// <summary>
    /// Indicates what the action was a result of.
    /// </summary>
    public enum ActionSource
    {
        /// <summary>
        /// Lets the same action tell whether the player, a creep or a script caused it.
        /// </summary>
        PlayerInitiated, Creep, Script,
        Player = PlayerInitiated
    }
}
