/*
 * Builds a dimmed menu entity out of three ScrollButton children and one full-screen Sprite, all
 * attached to the menu so they move with it. The constructor creates the children, PostInitialize
 * parents them, and AddToManagers registers them on a layer and then, through
 * AddToManagersBottomUp, has AssignCustomVariables lay them out; a menu built with addToManagers
 * false skips that layout step. Activity forwards to each button every frame and clears the pause
 * flag that Pause sets. HasCursorOver combines that flag, the visibility chain and the layer to
 * decide whether the menu catches the cursor, and static content always goes to the global content
 * manager.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.Performance;
using NewBaron.Factories;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// Three scroll buttons stacked one above the other over a dark sheet that dims the screen
    /// behind them. The menus built on it (PauseMenu, ChallengeModeSelectionEntity) name the
    /// buttons and report their clicks.
    /// </summary>
    public class MultiButtonMenu : PositionedObject, IDestroyable, IPoolable, IVisible, IClickable
    {
        /// <summary>
        /// These are created in InitializeEntity and null-checked in Destroy and
        /// RemoveFromManagers; being protected, they are reachable by menus that derive from this
        /// class.
        /// </summary>
        protected ScrollButton TopButton;
        protected ScrollButton MiddleButton;
        protected ScrollButton BottomButton;
        protected Sprite DimmingSprite;

        /// <summary>
        /// Null means the children sit outside any layer. AddToManagers, ReAddToManagers and
        /// MoveToLayer keep this pointing at the layer the sheet is on, and HasCursorOver tests the
        /// cursor against it.
        /// </summary>
        protected Layer LayerProvidedByContainer = null;
        protected bool mIsPaused;
        protected bool mVisible = true;

        /// <summary>
        /// These are static and so shared by every menu instance: the lock guards the unload
        /// registry, and the two lists record which content manager names have been seen so
        /// registration runs once per name.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Index and Used are pool bookkeeping. Destroy returns the menu to MultiButtonMenuFactory
        /// only while Used is true.
        /// </summary>
        public int Index { get; set; }
        public bool Used { get; set; }

        public virtual ColorOperation DimmingSpriteColorOperation
        {
            get
            {
                return DimmingSprite.ColorOperation;
            }
            set
            {
                DimmingSprite.ColorOperation = value;
            }
        }

        /// <summary>
        /// How dark the screen behind the menu gets; 0 leaves it as it is.
        /// </summary>
        public virtual float DimmingSpriteAlpha
        {
            get
            {
                return DimmingSprite.Alpha;
            }
            set
            {
                DimmingSprite.Alpha = value;
            }
        }

        /// <summary>
        /// The buttons and the dimming sheet are attached to the menu, so they show and take
        /// clicks only while it is visible.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                mVisible = value;
            }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // A missing parent, a parent that is not an IVisible, or IgnoresParentVisibility
                // leaves the result to Visible alone; otherwise every IVisible ancestor up the
                // chain must be absolutely visible too.
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible IVisible.Parent
        {
            get
            {
                // This is null when the menu is unparented or its parent carries no visibility,
                // which AbsoluteVisible treats the same as having no parent.
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }

        public MultiButtonMenu(string contentManagerName, bool addToManagers)
        {
            // The argument is not used: every menu loads into the global content manager, and
            // since ContentManagerName is static this write is seen by all instances.
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // Buttons are created with addToManagers false so that this menu adds them, on its own
            // layer, in AddToManagers.
            TopButton = new ScrollButton(ContentManagerName, false);
            TopButton.Name = "TopButton";
            MiddleButton = new ScrollButton(ContentManagerName, false);
            MiddleButton.Name = "MiddleButton";
            BottomButton = new ScrollButton(ContentManagerName, false);
            BottomButton.Name = "BottomButton";
            DimmingSprite = new Sprite();
            DimmingSprite.Name = "DimmingSprite";

            // The children are attached before AddToManagers, so the relative positions that
            // AssignCustomVariables sets afterwards are measured from the menu.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            // Unlike AddToManagers, re-adding neither reassigns the layout values nor runs
            // CustomInitialize, so positions and alpha changed since then keep their values.
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            TopButton.ReAddToManagers(LayerProvidedByContainer);
            MiddleButton.ReAddToManagers(LayerProvidedByContainer);
            BottomButton.ReAddToManagers(LayerProvidedByContainer);
            SpriteManager.AddToLayer(DimmingSprite, LayerProvidedByContainer);
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            TopButton.AddToManagers(LayerProvidedByContainer);
            MiddleButton.AddToManagers(LayerProvidedByContainer);
            BottomButton.AddToManagers(LayerProvidedByContainer);
            SpriteManager.AddToLayer(DimmingSprite, LayerProvidedByContainer);
            // Layout is applied only after every child is in the managers; AddToManagersBottomUp
            // passes false, which leaves the buttons' own variables as they are.
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        public virtual void Activity()
        {
            // Activity runs only while the menu is not paused (or ignores pausing), so hit tests
            // resume here.
            mIsPaused = false;
            TopButton.Activity();
            MiddleButton.Activity();
            BottomButton.Activity();
            CustomActivity();
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (Used)
            {
                MultiButtonMenuFactory.MakeUnused(this, false);
            }
            // Each button is destroyed and then detached so it no longer follows the menu; the
            // null checks let Destroy run even if a child was never created.
            if (TopButton != null)
            {
                TopButton.Destroy();
                TopButton.Detach();
            }
            if (MiddleButton != null)
            {
                MiddleButton.Destroy();
                MiddleButton.Detach();
            }
            if (BottomButton != null)
            {
                BottomButton.Destroy();
                BottomButton.Detach();
            }
            if (DimmingSprite != null)
            {
                SpriteManager.RemoveSprite(DimmingSprite);
            }
            CustomDestroy();
        }

        public virtual void PostInitialize()
        {
            // The ShapeManager flag is saved, forced on while the children are attached and then
            // restored, so attaching adds no shapes and other code sees its previous setting
            // again.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            AttachIfUnparented(TopButton);
            AttachIfUnparented(MiddleButton);
            AttachIfUnparented(BottomButton);
            AttachIfUnparented(DimmingSprite);
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// CopyAbsoluteToRelative before AttachTo keeps the child where it is.
        /// </summary>
        private void AttachIfUnparented(PositionedObject child)
        {
            if (child.Parent == null)
            {
                child.CopyAbsoluteToRelative();
                child.AttachTo(this, false);
            }
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // The menu is kept but switched to manual updating instead of being destroyed; the
            // sheet is removed one-way from SpriteManager, so it leaves the engine's lists while
            // staying attached to the menu.
            SpriteManager.ConvertToManuallyUpdated(this);
            TopButton.RemoveFromManagers();
            MiddleButton.RemoveFromManagers();
            BottomButton.RemoveFromManagers();
            if (DimmingSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(DimmingSprite);
            }
        }

        /// <summary>
        /// Buttons 110 units apart with the middle one on the menu's centre, and a black sheet
        /// far larger than the screen just behind them at 0.7 alpha. Shown.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                // When asked, each button resets its own variables first, so the positions set
                // below come after and are not overwritten.
                TopButton.AssignCustomVariables(true);
                MiddleButton.AssignCustomVariables(true);
                BottomButton.AssignCustomVariables(true);
            }
            TopButton.RelativeX = 0f;
            TopButton.RelativeY = 110f;
            MiddleButton.RelativeX = 0f;
            MiddleButton.RelativeY = 0f;
            BottomButton.RelativeX = 0f;
            BottomButton.RelativeY = -110f;
            // Z of -1 puts the sheet one unit behind the buttons. Scale is half the size, so 2000
            // makes a sheet 4000 by 4000 units centred on the menu.
            DimmingSprite.RelativeZ = -1f;
            DimmingSprite.ScaleX = 2000f;
            DimmingSprite.ScaleY = 2000f;
            DimmingSprite.Red = 0f;
            DimmingSprite.Green = 0f;
            DimmingSprite.Blue = 0f;
            Visible = true;
            // With ColorOperation.Color the sprite is drawn in the Red, Green and Blue set above,
            // here black; at alpha 0.7 the screen behind shows through at 0.3 of its brightness.
            DimmingSpriteColorOperation = ColorOperation.Color;
            DimmingSpriteAlpha = 0.7f;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated before the switch, so every child's absolute position is
            // current when it stops being updated automatically.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            TopButton.ConvertToManuallyUpdated();
            MiddleButton.ConvertToManuallyUpdated();
            BottomButton.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(DimmingSprite);
        }

        /// <summary>
        /// The name must not be empty; content always goes to the global content manager.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name throws, even though the next lines replace it with the global
            // manager's name.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            // A name is recorded only once, so later menus skip the registration block;
            // ScrollButton and custom content are still loaded on every call.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MultiButtonMenuStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            ScrollButton.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
        }

        /// <summary>
        /// While paused the menu takes no clicks; Activity clears the flag.
        /// </summary>
        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        public virtual void SetToIgnorePausing()
        {
            // Pausing is bypassed for the menu, each button and the sheet, so a paused screen does
            // not call Pause on them and HasCursorOver keeps answering.
            InstructionManager.IgnorePausingFor(this);
            TopButton.SetToIgnorePausing();
            MiddleButton.SetToIgnorePausing();
            BottomButton.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(DimmingSprite);
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            // Each button moves its own parts; the sheet is handled here because this menu is the
            // one that added it to LayerProvidedByContainer.
            TopButton.MoveToLayer(layerToMoveTo);
            MiddleButton.MoveToLayer(layerToMoveTo);
            BottomButton.MoveToLayer(layerToMoveTo);
            // Sprites can only be in one layer at a time, so the sheet leaves the old one first.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(DimmingSprite);
            }
            SpriteManager.AddToLayer(DimmingSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        /// <summary>
        /// True when the cursor is over one of the buttons, or over the dimming sheet while it
        /// shows, so a visible menu catches the clicks meant for what is behind it.
        /// </summary>
        public virtual bool HasCursorOver(Cursor cursor)
        {
            // The checks run from cheapest to costliest: pause, visibility up the parent chain, a
            // hidden layer and the cursor being on that layer; only then are the buttons and the
            // sheet hit-tested.
            if (mIsPaused)
            {
                return false;
            }
            if (!AbsoluteVisible)
            {
                return false;
            }
            if (LayerProvidedByContainer != null && !LayerProvidedByContainer.Visible)
            {
                return false;
            }
            if (!cursor.IsOn(LayerProvidedByContainer))
            {
                return false;
            }
            if (TopButton.HasCursorOver(cursor))
            {
                return true;
            }
            if (MiddleButton.HasCursorOver(cursor))
            {
                return true;
            }
            if (BottomButton.HasCursorOver(cursor))
            {
                return true;
            }
            // For example, with DimmingSpriteAlpha at 0 the sheet is skipped, so only a cursor
            // over one of the three buttons returns true and clicks elsewhere reach what is
            // behind.
            if (DimmingSprite.Alpha != 0 && DimmingSprite.AbsoluteVisible && cursor.IsOn3D(DimmingSprite, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        public virtual bool WasClickedThisFrame(Cursor cursor)
        {
            // A click counts only on the frame PrimaryClick is set and only where HasCursorOver is
            // true, so a paused or hidden menu reports none.
            return cursor.PrimaryClick && HasCursorOver(cursor);
        }

        private void CustomInitialize()
        {
        }

        private void CustomActivity()
        {
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
    }
}
