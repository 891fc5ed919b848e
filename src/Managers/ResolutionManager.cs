namespace NewBaron.Managers
{
    /// <summary>
    /// How the screen the game runs on relates to the 800 by 480 layout: CursorPositionScaler
    /// multiplies cursor positions by these factors. 1 means the sizes match.
    /// </summary>
    public static class ResolutionManager
    {
        public static float ResolutionWidthMultiplier { get; set; } = 1;

        public static float ResolutionHeightMultiplier { get; set; } = 1;
    }
}
