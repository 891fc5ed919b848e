/*
 * Drives a Tweener from 2 to 10 over one second under several easing curves, checking that it
 * keeps running before its duration passes and then lands exactly on the target, raising Ended
 * once.
 */
using System.Collections.Generic;
using FlatRedBall.Glue.StateInterpolation;
using Xunit;

namespace NewBaron.Tests
{
    public class TweenerTests
    {
        [Theory]
        [InlineData(InterpolationType.Linear, Easing.Out)]
        [InlineData(InterpolationType.Quadratic, Easing.InOut)]
        [InlineData(InterpolationType.Back, Easing.Out)]
        [InlineData(InterpolationType.Bounce, Easing.In)]
        public void TweenEndsAtItsTargetAfterItsDuration(InterpolationType type, Easing easing)
        {
            var values = new List<float>();
            int endedCount = 0;
            var tweener = new Tweener();
            tweener.PositionChanged = values.Add;
            tweener.Ended += () => endedCount++;

            tweener.Start(2, 10, 1, Tweener.GetInterpolationFunction(type, easing));
            tweener.Update(0.25f);
            tweener.Update(0.5f);

            Assert.True(tweener.Running);
            Assert.Equal(0, endedCount);
            Assert.NotEqual(10, values[values.Count - 1]);

            // Elapsed time goes from 0.75 to 1.05, past the one-second duration, so this update
            // ends the tween; the following update adds no position, hence the count of three.
            tweener.Update(0.3f);
            tweener.Update(0.3f);

            Assert.False(tweener.Running);
            Assert.Equal(1, endedCount);
            Assert.Equal(3, values.Count);
            Assert.Equal(10, values[2]);
        }
    }
}
