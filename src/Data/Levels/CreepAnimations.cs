namespace NewBaron.Data.Levels
{
    /// <summary>
    /// Animation chain names of the creeps' sprites, as AnimateCreep plays them.
    /// </summary>
    public static class CreepAnimations
    {
        public const string IdleLeft = "IdleLeft";
        public const string IdleRight = "IdleRight";
        public const string TalkLeft = "TalkLeft";
        public const string TalkRight = "TalkRight";
        public const string WalkRight = "WalkRight";
        public const string RunRight = "RunRight";
        public const string CelebrateRight = "CelebrateRight";
        public const string UpsetLeft = "UpsetLeft";
        public const string UpsetRight = "UpsetRight";
    }
}
