/*
 * Builds the fog from two child sprites, a fade and a solid sheet, that draw from one animation
 * chain list shared by every instance and loaded once per content manager name. The constructor
 * loads that static content, creates the sprites and attaches them in PostInitialize, then, if
 * asked, adds them to the managers. Adding to the managers resets TransitionWidth, VisionBuffer
 * and the sprite sizes through AssignCustomVariables. Each frame, Activity re-derives the fade's
 * size and offset from TransitionWidth, so changing the field moves the fade's start while its end
 * stays at X. Unload callbacks and loaded names are tracked in static lists, and the shared
 * animations are dropped when no loaded name remains.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// The fog that hides the battlefield ahead of the player's side. Its X is where the fog is
    /// full: to the left of it a transition TransitionWidth wide fades it out, to the right a solid
    /// sheet covers the rest. The screen places it VisionBuffer past that transition beyond the
    /// player's farthest object, and hides enemy creeps that are not left of its X.
    /// </summary>
    public class FogOfWar : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Filled by LoadStaticContent and set to null by UnloadStaticContent once its list of
        /// loaded names is empty.
        /// </summary>
        protected static AnimationChainList FogAnimations;

        /// <summary>
        /// Held only around the check and update of mRegisteredUnloads in LoadStaticContent.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Each name is added once, so building more fog with the same content manager does not
        /// load the file again.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        // Half the width of the solid sheet; wide enough to cover any level to the right.
        const float SolidHalfWidth = 1000;

        /// <summary>
        /// Attached to this object in PostInitialize, so both sprites follow X and Y.
        /// </summary>
        private Sprite TransitionSprite;
        private Sprite SolidSprite;

        protected Layer LayerProvidedByContainer;
        protected bool mVisible = true;

        #endregion

        #region Properties

        /// <summary>
        /// Width of the fade from clear to full fog, ending at X.
        /// </summary>
        public float TransitionWidth = 8;

        /// <summary>
        /// Clear distance kept between the player's farthest object and the start of the fade.
        /// </summary>
        public float VisionBuffer = 4;

        public virtual bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // A parent that is not IVisible never hides the fog, and IgnoresParentVisibility
                // skips the parent check entirely.
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }

        #endregion

        #region Methods

        public FogOfWar(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must come before PostInitialize, which hands FogAnimations to both sprites.
            LoadStaticContent(ContentManagerName);
            TransitionSprite = new Sprite();
            TransitionSprite.Name = "TransitionSprite";
            SolidSprite = new Sprite();
            SolidSprite.Name = "SolidSprite";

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
            SpriteManager.AddToLayer(TransitionSprite, LayerProvidedByContainer);
            SpriteManager.AddToLayer(SolidSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// Keeps the fade as wide as TransitionWidth and ending at X.
        /// </summary>
        public virtual void Activity()
        {
            // With TransitionWidth 8, ScaleX 4 makes the sprite 8 wide and RelativeX -4 centres it
            // at X-4, so it spans X-8 to X.
            TransitionSprite.ScaleX = TransitionWidth / 2;
            TransitionSprite.RelativeX = -TransitionWidth / 2;
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (TransitionSprite != null)
            {
                SpriteManager.RemoveSprite(TransitionSprite);
            }
            if (SolidSprite != null)
            {
                SpriteManager.RemoveSprite(SolidSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // The old flag is saved here and restored at the end, so the change holds only while
            // the sprites are set up.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Attaching only when the sprite has no parent keeps a repeated call from attaching it
            // again.
            if (TransitionSprite.Parent == null)
            {
                TransitionSprite.CopyAbsoluteToRelative();
                TransitionSprite.AttachTo(this, false);
            }
            // The chain names "Transition" and "Solid" have to exist in the loaded list.
            TransitionSprite.AnimationChains = FogAnimations;
            TransitionSprite.CurrentChainName = "Transition";
            if (SolidSprite.Parent == null)
            {
                SolidSprite.CopyAbsoluteToRelative();
                SolidSprite.AttachTo(this, false);
            }
            SolidSprite.AnimationChains = FogAnimations;
            SolidSprite.CurrentChainName = "Solid";
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            if (TransitionSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(TransitionSprite);
            }
            if (SolidSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(SolidSprite);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            // Because this runs from AddToManagersBottomUp, values set on these fields before
            // AddToManagers are overwritten.
            TransitionWidth = 8;
            VisionBuffer = 4;
            // The sprites take the sizes given here, not those of their frames.
            TransitionSprite.UseAnimationRelativePosition = false;
            TransitionSprite.TextureScale = 0;
            TransitionSprite.ScaleX = TransitionWidth / 2;
            // A ScaleY of 40 makes both sprites 80 tall, centred on Y.
            TransitionSprite.ScaleY = 40f;
            TransitionSprite.RelativeX = -TransitionWidth / 2;
            TransitionSprite.RelativeZ = 1f;
            SolidSprite.UseAnimationRelativePosition = false;
            SolidSprite.TextureScale = 0;
            // ScaleX 1000 with RelativeX 1000 makes the sheet 2000 wide, spanning X to X+2000 and
            // meeting the fade at X.
            SolidSprite.ScaleX = SolidHalfWidth;
            SolidSprite.ScaleY = 40f;
            SolidSprite.RelativeX = SolidHalfWidth;
            SolidSprite.RelativeZ = 1f;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are brought up to date first, because the SpriteManager no longer updates
            // them after the conversion.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(TransitionSprite);
            SpriteManager.ConvertToManuallyUpdated(SolidSprite);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // The global content manager gets no unload callback, so animations it loads stay
            // loaded.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        // Registered once per name, so unloading that content manager calls
                        // UnloadStaticContent.
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("FogOfWarStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                FogAnimations = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/gamescreen/fogofwar/foganimations.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            // Each call removes the first entry of each list; the animations are cleared only when
            // no loaded name is left.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                FogAnimations = null;
            }
        }

        #endregion
    }
}
