/*
 * Keeps a fixed set of instances of one SoundEffect so that the sound can overlap with itself up
 * to poolCount times. Play starts the first instance that is not playing, Volume sets every
 * instance at once, and Stop halts them all immediately.
 */
using Microsoft.Xna.Framework.Audio;
using System.Collections.Generic;

namespace NewBaron.Data
{
    public class SoundEffectPool
    {
        List<SoundEffectInstance> mSoundEffectPool;
        float mVolume;

        public float Volume
        {
            get
            {
                return mVolume;
            }
            set
            {
                mVolume = value;
                foreach (SoundEffectInstance soundEffectInstance in mSoundEffectPool)
                {
                    soundEffectInstance.Volume = mVolume;
                }
            }
        }

        public SoundEffectPool(SoundEffect soundEffect, int poolCount)
        {
            mSoundEffectPool = new List<SoundEffectInstance>();
            for (int i = 0; i < poolCount; i++)
            {
                SoundEffectInstance newSoundEffectInstance = soundEffect.CreateInstance();
                mSoundEffectPool.Add(newSoundEffectInstance);
            }

        }

        public void Play()
        {
            // Passes 1.0f, not the Volume property, so the instance that plays has any earlier
            // Volume setting replaced.
            Play(1.0f);
        }

        public void Play(float volume)
        {
            foreach (SoundEffectInstance soundEffectInstance in mSoundEffectPool)
            {
                // If all instances are playing, the call does nothing. With a pool of 3, a fourth
                // Play while three still sound is dropped; a pool built with poolCount 0 never
                // plays.
                if (soundEffectInstance.State != SoundState.Playing)
                {
                    soundEffectInstance.Volume = volume;
                    soundEffectInstance.Play();
                    break;
                }
            }
        }

        public void Stop()
        {
            foreach (SoundEffectInstance soundEffectInstance in mSoundEffectPool)
            {
                soundEffectInstance.Stop(true);
            }
        }
    }
}
