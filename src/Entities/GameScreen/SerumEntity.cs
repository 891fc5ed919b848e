namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// What the growth serum does to a creep's stats. A creep grown to SizeMultiplier s has each
    /// stat scaled by 1 + (s - 1) * (multiplier - 1): the serum doubles the size (s = 2), so a
    /// multiplier of 2 doubles the stat and a multiplier of 1 leaves it as it was.
    /// </summary>
    public static class SerumEntity
    {
        public static float HealthMultiplier = 2;

        public static float DamageMultiplier = 2;

        public static float SpeedMultiplier = 1;
    }
}
