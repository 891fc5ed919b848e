namespace FlatRedBall.Glue.StateInterpolation
{
    #region Easing
    /// <summary>
    /// Specifies how the easing is to be done.
    /// </summary>
    public enum Easing
    {
        /// <summary>
        /// Used together with an InterpolationType to pick a tweening curve.
        /// </summary>
        In,
        Out,
        InOut,
    }

    #endregion
}
