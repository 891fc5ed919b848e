namespace FlatRedBall.Glue.StateInterpolation
{
    #region InterpolationType

    /// <summary>
    /// Specifies the specific type of interpolation to use.  This is complementary to Easing.
    /// </summary>
    public enum InterpolationType
    {
        /// <summary>
        /// Pairs with an Easing value; Linear sits alongside the curved families.
        /// </summary>
        Back,
        Bounce,
        Circular,
        Cubic,
        Elastic,
        Exponential,
        Linear,
        Quadratic,
        Quartic,
        Quintic,
        Sinusoidal

    }

    #endregion
}
