// Stand-in for the FlatRedBall engine: the frame, content managers and shared services.
using System;
using System.Collections.Generic;
using FlatRedBall.Content;
using FlatRedBall.Instructions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    /// <summary>A part of a game that the engine updates once per frame.</summary>
    public interface IManager
    {
        void Update();
    }

    public static partial class FlatRedBallServices
    {
        static readonly Dictionary<string, ContentManager> mContentManagers = new Dictionary<string, ContentManager>();
        static readonly List<IManager> mManagers = new List<IManager>();

        public static string GlobalContentManager => "Global";

        public static Game Game { get; private set; }

        public static GraphicsDevice GraphicsDevice => Game?.GraphicsDevice;

        public static Random Random { get; } = new Random();

        public static void InitializeFlatRedBall(Game game, GraphicsDeviceManager graphics)
        {
            // Unlike FlatRedBall, which sets up its renderer and managers here, this stub only
            // keeps the game and sizes the main camera's destination to the back buffer.
            Game = game;
            Camera.Main.DestinationRectangle = new Rectangle(0, 0, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight);
        }

        public static void AddManager(IManager manager)
        {
            mManagers.Add(manager);
        }

        /// <summary>One frame of the engine: time, input, instructions, movement and animation, then the added managers.</summary>
        public static void Update(GameTime gameTime)
        {
            TimeManager.Update(gameTime.ElapsedGameTime.TotalSeconds);
            Input.InputManager.Update();
            Gui.GuiManager.Control();
            InstructionManager.Update();
            SpriteManager.Update();
            foreach (var manager in mManagers.ToArray()) manager.Update();
        }

        /// <summary>Nothing is drawn: the window is cleared to the camera's background colour.</summary>
        public static void Draw()
        {
            GraphicsDevice?.Clear(Camera.Main.BackgroundColor);
        }

        public static ContentManager GetContentManagerByName(string contentManagerName)
        {
            if (!mContentManagers.TryGetValue(contentManagerName, out var contentManager))
            {
                contentManager = new ContentManager();
                mContentManagers.Add(contentManagerName, contentManager);
            }
            return contentManager;
        }

        public static T Load<T>(string assetName, string contentManagerName)
        {
            var contentManager = GetContentManagerByName(contentManagerName);
            if (contentManager.TryGet(assetName, out T loaded)) return loaded;
            var asset = ContentLoader.Load<T>(assetName);
            contentManager.Add(assetName, asset);
            return asset;
        }

        public static bool IsLoaded<T>(string assetName, string contentManagerName)
        {
            return GetContentManagerByName(contentManagerName).TryGet(assetName, out T _);
        }

        public static void AddDisposable(string disposableName, IDisposable disposable, string contentManagerName)
        {
            GetContentManagerByName(contentManagerName).Add(disposableName, disposable);
        }

        internal static void Unload(string contentManagerName)
        {
            if (mContentManagers.TryGetValue(contentManagerName, out var contentManager))
            {
                contentManager.Unload();
                mContentManagers.Remove(contentManagerName);
            }
        }
    }
}

namespace FlatRedBall.Content
{
    /// <summary>Keeps what was loaded under one name, and the methods to call when it is unloaded.</summary>
    public class ContentManager
    {
        readonly Dictionary<string, object> mAssets = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Action> mUnloadMethods = new Dictionary<string, Action>();

        internal bool TryGet<T>(string assetName, out T asset)
        {
            if (mAssets.TryGetValue(assetName, out var value) && value is T typed)
            {
                asset = typed;
                return true;
            }
            asset = default(T);
            return false;
        }

        internal void Add(string assetName, object asset)
        {
            mAssets[assetName] = asset;
        }

        public void AddUnloadMethod(string uniqueID, Action unloadMethod)
        {
            if (!mUnloadMethods.ContainsKey(uniqueID)) mUnloadMethods.Add(uniqueID, unloadMethod);
        }

        internal void Unload()
        {
            foreach (var unloadMethod in mUnloadMethods.Values) unloadMethod();
            mUnloadMethods.Clear();
            // Assets are dropped without being disposed, unlike FlatRedBall, whose unload disposes
            // them, including those given to AddDisposable.
            mAssets.Clear();
        }
    }
}
