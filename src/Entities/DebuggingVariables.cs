namespace NewBaron.Entities
{
    /// <summary>
    /// Build switches for development and for the public demo. All are off in the full game.
    /// </summary>
    public static class DebuggingVariables
    {
        /// <summary>
        /// The public demo: the title shows the demo notice, worlds 2 and 3 are hidden and the
        /// Silver and Gold modes are unavailable.
        /// </summary>
        public static bool RestrictToPublicDemo = false;

        /// <summary>
        /// Counts the Kickstarter units (exclusive ones, and all units for a unit backer) in a
        /// profile's total.
        /// </summary>
        public static bool AreKickStarterCreaturesUnlocked = false;

        /// <summary>
        /// Shows the old level selection screen's path network.
        /// </summary>
        public static bool ShowLevelSelectionNodeNetwork = false;

        /// <summary>
        /// World units per texture pixel in the game world, where sprites use 1/16.
        /// </summary>
        public static float PixelSize3D = .0625f;
    }
}
