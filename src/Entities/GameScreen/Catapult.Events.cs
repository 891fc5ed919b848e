/*
 * Plays the spring sound when the catapult fires, and skips playback whenever sound effects are
 * turned off.
 */
using System;

using Microsoft.Xna.Framework;
using FlatRedBall.Math.Geometry;

namespace NewBaron.Entities.GameScreen
{
	public partial class Catapult
	{
        private void OnSpringExpandEvent(object sender, System.EventArgs e)
        {
            // The pool is static, so it is built on first use and then shared by every catapult.
            if (springInstance == null)
            {
                springInstance = new Data.SoundEffectPool(spring_boing, 2);
                springInstance.Volume = 0.5f;
            }

            if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
            {
                springInstance.Play();
            }
        }
    }
}
