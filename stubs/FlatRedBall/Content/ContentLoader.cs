// Stand-in for the FlatRedBall engine: what FlatRedBallServices.Load gives for each kind of content.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace FlatRedBall.Content
{
    /// <summary>
    /// No content file is read but a node network's (.nntx): every other load gives a blank
    /// stand-in of the asked type, never null. Sounds are real MonoGame objects where OpenAL
    /// exists; textures, which nothing draws, and songs are uninitialised objects with just their
    /// size or name set (so no load needs the graphics device's thread).
    /// </summary>
    static class ContentLoader
    {
        /// <summary>The game's atlases are 2048 pixels square, and its hard-coded texture coordinates assume it.</summary>
        const int TextureSize = 2048;

        static readonly ConditionalWeakTable<object, object> mPlaceholders = new ConditionalWeakTable<object, object>();

        internal static T Load<T>(string assetName)
        {
            object asset;
            if (typeof(T) == typeof(Texture2D)) asset = CreateTexture();
            else if (typeof(T) == typeof(SoundEffect)) asset = CreateSoundEffect(assetName);
            else if (typeof(T) == typeof(Song)) asset = CreateSong(assetName);
            else if (typeof(T) == typeof(AnimationChainList)) asset = AnimationChainList.CreatePlaceholder(assetName);
            else if (typeof(T) == typeof(FlatRedBall.Scene)) asset = new FlatRedBall.Scene();
            else if (typeof(T) == typeof(EmitterList)) asset = new EmitterList();
            else if (typeof(T) == typeof(BitmapFont)) asset = new BitmapFont();
            else if (typeof(T) == typeof(NodeNetwork)) asset = NodeNetwork.FromFile(assetName);
            else throw new NotSupportedException("No content of type " + typeof(T).Name + ": " + assetName);
            return (T)asset;
        }

        /// <summary>True for the uninitialised songs, sounds and textures, which MonoGame cannot play or draw.</summary>
        internal static bool IsPlaceholder(object asset)
        {
            return mPlaceholders.TryGetValue(asset, out _);
        }

        static Texture2D CreateTexture()
        {
            var texture = Uninitialized<Texture2D>();
            SetField(typeof(Texture2D), texture, "width", TextureSize);
            SetField(typeof(Texture2D), texture, "height", TextureSize);
            return texture;
        }

        /// <summary>A tenth of a second of silence. Without OpenAL it is an uninitialised placeholder, whose instances cannot be made.</summary>
        static SoundEffect CreateSoundEffect(string assetName)
        {
            SoundEffect soundEffect;
            try
            {
                soundEffect = new SoundEffect(new byte[4410], 22050, AudioChannels.Mono);
            }
            catch (NoAudioHardwareException)
            {
                soundEffect = Uninitialized<SoundEffect>();
            }
            soundEffect.Name = assetName;
            return soundEffect;
        }

        /// <summary>MonoGame makes a song only from a file, so this is always an uninitialised one with its name.</summary>
        static Song CreateSong(string assetName)
        {
            var song = Uninitialized<Song>();
            SetField(typeof(Song), song, "_name", assetName);
            SetField(typeof(Song), song, "_sourceMutex", new object());
            return song;
        }

        static T Uninitialized<T>() where T : class
        {
            var asset = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            GC.SuppressFinalize(asset);
            mPlaceholders.Add(asset, null);
            return asset;
        }

        static void SetField(Type type, object target, string name, object value)
        {
            type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
