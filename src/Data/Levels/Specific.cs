namespace NewBaron.Data.Levels
{
    /// <summary>
    /// The names the cutscenes give the story characters when they spawn them, which the bubble
    /// and animation calls look the creeps up by.
    /// </summary>
    public static class Specific
    {
        public const string Baron = "Baron";
        public const string Nora = "Nora";
        public const string Norab = "Norab";
        public const string Rob = "Rob";
        public const string Smartlee = "Smartlee";
    }
}
