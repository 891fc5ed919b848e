namespace NewBaron.Screens
{
    /// <summary>
    /// The two sides as values of a creep's or building's TeamIndex: Red is the player's side
    /// (index 0, walking right) and Enemy the opposing side (index 1, walking left).
    /// </summary>
    public enum Team
    {
        Red = 0,
        Enemy = 1
    }
}
