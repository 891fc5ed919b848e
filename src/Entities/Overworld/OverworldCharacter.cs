using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;

namespace NewBaron.Entities.Overworld
{
    /// <summary>
    /// The player's figure on the overworld map. Given a NodePath it walks from node to node at
    /// WalkingSpeed, raising ReachLevel at each node it reaches and SettleOnLevel when it stops
    /// on the last one. It stands still (zero Velocity) whenever it has no path to walk.
    /// </summary>
    public class OverworldCharacter : PositionedObject, IDestroyable
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected static AnimationChainList OverworldCharacterAnimations;

        protected Layer LayerProvidedByContainer;

        private Sprite SpriteInstance;

        List<PositionedNode> mNodePath = new List<PositionedNode>();
        int mIndexOfNextNode;

        /// <summary>
        /// Units per second along the path.
        /// </summary>
        const float WalkingSpeed = 300;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// The network the character's paths are on.
        /// </summary>
        public NodeNetwork NodeNetwork { get; set; }

        /// <summary>
        /// The nodes to walk through, in order. Setting it starts the walk toward the first node
        /// (usually the one the character stands on, which it reaches at once).
        /// </summary>
        public List<PositionedNode> NodePath
        {
            get { return mNodePath; }
            set
            {
                mNodePath = value ?? new List<PositionedNode>();
                mIndexOfNextNode = 0;
                Velocity = Vector3.Zero;
                WalkToNextNode();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised at each node of the path the character reaches, the last one included.
        /// </summary>
        public event EventHandler ReachLevel;

        /// <summary>
        /// Raised when the character stops on the last node of its path.
        /// </summary>
        public event EventHandler SettleOnLevel;

        #endregion

        #region Methods

        public OverworldCharacter(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            SpriteInstance = new Sprite();
            SpriteInstance.Name = "SpriteInstance";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(SpriteInstance, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// The engine moves the character by its Velocity; once it has come to or passed the node
        /// it walks to, it is put on that node and turned toward the next.
        /// </summary>
        public virtual void Activity()
        {
            if (mIndexOfNextNode < mNodePath.Count)
            {
                Vector3 toNode = mNodePath[mIndexOfNextNode].Position - Position;
                toNode.Z = 0;
                if (Vector3.Dot(toNode, Velocity) <= 0)
                {
                    WalkToNextNode();
                }
            }
        }

        /// <summary>
        /// Steps to each node the character already stands on, raising ReachLevel for it, then
        /// sets the Velocity toward the next node, or stops and raises SettleOnLevel at the end of
        /// the path.
        /// </summary>
        void WalkToNextNode()
        {
            while (mIndexOfNextNode < mNodePath.Count)
            {
                var node = mNodePath[mIndexOfNextNode];
                Vector3 toNode = node.Position - Position;
                toNode.Z = 0;
                bool isAtNode = toNode == Vector3.Zero || (Velocity != Vector3.Zero && Vector3.Dot(toNode, Velocity) <= 0);
                if (!isAtNode)
                {
                    toNode.Normalize();
                    Velocity = toNode * WalkingSpeed;
                    return;
                }

                X = node.X;
                Y = node.Y;
                Velocity = Vector3.Zero;
                mIndexOfNextNode++;
                ReachLevel?.Invoke(this, EventArgs.Empty);
                if (mIndexOfNextNode == mNodePath.Count)
                {
                    SettleOnLevel?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (SpriteInstance != null)
            {
                SpriteManager.RemoveSprite(SpriteInstance);
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (SpriteInstance.Parent == null)
            {
                SpriteInstance.CopyAbsoluteToRelative();
                SpriteInstance.AttachTo(this, false);
            }
            SpriteInstance.AnimationChains = OverworldCharacterAnimations;
            SpriteInstance.PixelSize = 1f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            if (SpriteInstance != null)
            {
                SpriteManager.RemoveSpriteOneWay(SpriteInstance);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            SpriteInstance.AnimationChains = OverworldCharacterAnimations;
            SpriteInstance.PixelSize = 1f;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(SpriteInstance);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("OverworldCharacterStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                OverworldCharacterAnimations = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/overworld/overworldcharacter/overworldcharacteranimations.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
