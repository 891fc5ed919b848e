/*
 * A test screen that spawns falling fire particles where the mouse is clicked and lets the
 * keyboard pan the camera. Initialize loads static content, builds the layer, the Sun entity and
 * the particle list, and then calls AddToManagers when asked to. AddToManagers registers those
 * objects, resets the camera, and finally runs CustomInitialize. CustomInitialize replaces the
 * profile's PlayerSave and rescales the camera. Each frame, Activity updates the Sun and every
 * particle unless the screen is paused, then runs base Screen logic, then CustomActivity. Destroy
 * and RemoveFromManagers undo the same objects in reverse.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Gui;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.IO;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using FlatRedBall.TileGraphics;
using Cursor = FlatRedBall.Gui.Cursor;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using NewBaron.Entities.GameScreen;


namespace NewBaron.Screens
{
    public class TestGeneralScreen : Screen
    {
        #region Fields
        /// <summary>
        /// Set by LoadStaticContent and cleared by Destroy, so they are null before loading and
        /// after teardown. GetFile and GetMember read them by name.
        /// </summary>
        protected static Texture2D creatures_full;
        protected static Texture2D foreground01;
        private FlatRedBall.Graphics.Layer LayerInstance;
        private FlatRedBall.Camera CameraInstance;
        private global::NewBaron.Entities.Environments.Sun SunInstance;
        /// <summary>
        /// Owns every particle spawned by clicks. Activity, Destroy, RemoveFromManagers and
        /// ConvertToManuallyUpdated all walk this list.
        /// </summary>
        private FlatRedBall.Math.PositionedObjectList<BouncingFireParticle> BouncingFireParticleList;
        #endregion
        private void CustomInitialize()
        {
            // Runs last in AddToManagers, after CameraSetup.ResetCamera, so these camera settings
            // are not undone by that reset.
            GlobalData.ProfileManager.PlayerSave = new Data.PlayerSave();

            var playerSave = GlobalData.ProfileManager.PlayerSave;
            playerSave.AddAdditionalInfoToProfile();

            var camera = Camera.Main;

            camera.UsePixelCoordinates();

            // Shrinks the pixel-based view so a world unit covers many pixels. For example, a
            // 600-pixel-high view becomes 27 units tall.
            camera.OrthogonalHeight *= 0.045f;
            // Recomputes the width from the new height so the aspect ratio holds.
            camera.FixAspectRatioYConstant();
            camera.Y = 5;

        }
        private void CreateEndLevelResearch()
        {
            var res = new NewBaron.DataTypes.LevelResearch();
            res.SetKillInfo("BearBlack", 0, 50);
        }
        private void CustomActivity(bool firstTimeCalled)
        {
            var keyboard = FlatRedBall.Input.InputManager.Keyboard;
            // Prints the number of automatically updated sprites each frame.
            FlatRedBall.Debugging.Debugger.Write(SpriteManager.AutomaticallyUpdatedSprites.Count);
            var cursor = GuiManager.Cursor;

            if (cursor.PrimaryClick)
            {
                // Converts the cursor to world coordinates on the Z = 0 plane, where the new
                // particle is placed.
                var xCursor = cursor.WorldXAt(0);
                var yCursor = cursor.WorldYAt(0);

                var newParticle = new BouncingFireParticle();
                // Adding the particle to the list is what gets it updated by Activity and torn
                // down by Destroy.
                BouncingFireParticleList.Add(newParticle);
                // Negative Y acceleration makes the particle fall after it is spawned.
                newParticle.YAcceleration = -6;
                newParticle.X = xCursor;
                newParticle.Y = yCursor;
            }


            // The arrow keys move the main camera at a speed of 100 units per second.
            InputManager.Keyboard.ControlPositionedObject(Camera.Main, 100);
        }
        private void HandleGrowthFinished(ResearchDisplay obj)
        {

        }
        private void StartResearchDisplayGrowth()
        {

        }
        private void CustomDestroy()
        {


        }
        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// "Global" becomes ContentManagerName, which is passed to LoadStaticContent and the Sun.
        /// </summary>
        public TestGeneralScreen()
            : base("Global")
        {
        }

        public override void Initialize(bool addToManagers)
        {
            // Static content must be loaded before the Sun is constructed, because the Sun uses
            // the same content manager.
            LoadStaticContent(ContentManagerName);
            LayerInstance = new FlatRedBall.Graphics.Layer();
            LayerInstance.Name = "LayerInstance";
            CameraInstance = FlatRedBall.SpriteManager.Camera;
            SunInstance = new global::NewBaron.Entities.Environments.Sun(ContentManagerName, false);
            SunInstance.Name = "SunInstance";
            BouncingFireParticleList = new FlatRedBall.Math.PositionedObjectList<BouncingFireParticle>();
            BouncingFireParticleList.Name = "BouncingFireParticleList";
            
            // PostInitialize applies default property values before base.Initialize and before
            // anything is added to the managers.
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }
        public override void AddToManagers()
        {
            FlatRedBall.SpriteManager.AddLayer(LayerInstance);
            // The layer takes the main camera's orthogonal size only when the camera is
            // orthogonal. A perspective camera leaves the layer's settings alone.
            LayerInstance.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                LayerInstance.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                LayerInstance.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            // The Sun is added on the base Screen's mLayer, not on LayerInstance.
            SunInstance.AddToManagers(mLayer);
            base.AddToManagers();
            AddToManagersBottomUp();
            // CustomInitialize runs last, so it sees a fully registered screen and a camera that
            // has already been reset.
            CustomInitialize();
        }
        public override void Activity(bool firstTimeCalled)
        {
            // We do the check for whether the Screen should be paused
            // before calling entity activities because entity activities may
            // perform logic that should not be paused.
            if (!IsPaused)
            {
                
                SunInstance.Activity();
            
                // Iterating backwards, with the bounds check, means a particle that destroys
                // itself and leaves the list during its own Activity does not skip or overrun the
                // others.
                for (int i = BouncingFireParticleList.Count - 1; i > -1; i--)
                {
                    if (i < BouncingFireParticleList.Count)
                    {
                        // We do this because the entity may be destroyed.
                        // Destroying it removes it from the list, which causes
                        // any enumeration to change, which crashes our game.
                        // This is a short-term workaround until a better system is
                        // built.
                        BouncingFireParticleList[i].Activity();
                    }
                }
            }
            


            // Base Screen logic runs even while paused. CustomActivity is skipped once the screen
            // has finished its activity, for example when it is moving to another screen.
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }


        }
        public override void Destroy()
        {
            // The static texture references are dropped first, so GetFile returns null after
            // teardown.
            creatures_full = null;
            foreground01 = null;
            // One-way mode keeps each particle's Destroy from removing it from this list while the
            // loop below walks it. MakeTwoWay restores normal membership afterwards.
            BouncingFireParticleList.MakeOneWay();
            if (LayerInstance != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(LayerInstance);
            }
            if (SunInstance != null)
            {
                SunInstance.Destroy();
                // Detach runs after Destroy, so the Sun no longer follows any parent.
                SunInstance.Detach();
            }
            for (int i = BouncingFireParticleList.Count - 1; i > -1; i--)
            {
                BouncingFireParticleList[i].Destroy();
            }
            BouncingFireParticleList.MakeTwoWay();
            base.Destroy();
            CustomDestroy();
        }
        public virtual void PostInitialize()
        {
            // Shape visibility changes are suppressed from adding shapes to the ShapeManager while
            // defaults are set. The caller's previous setting is then restored, whatever it was.
            bool oldShapeManagerSuppressAddingValue = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            LayerInstance.Visible = true;
            CameraInstance.BackgroundColor = Microsoft.Xna.Framework.Color.LightBlue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAddingValue;
        }
        public virtual void AddToManagersBottomUp()
        {
            // Resets the camera, then reapplies the background colour and layer visibility through
            // AssignCustomVariables.
            CameraSetup.ResetCamera(SpriteManager.Camera);
            AssignCustomVariables(false);
        }
        public virtual void RemoveFromManagers()
        {
            if (LayerInstance != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(LayerInstance);
            }
            SunInstance.RemoveFromManagers();
            // Here the list stays two-way, so each Destroy may remove the particle from the list.
            // The reverse loop still visits every particle once.
            for (int i = BouncingFireParticleList.Count - 1; i > -1; i--)
            {
                BouncingFireParticleList[i].Destroy();
            }
        }
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            // Only a true argument passes the assignment down to the Sun. AddToManagersBottomUp
            // passes false.
            if (callOnContainedElements)
            {
                SunInstance.AssignCustomVariables(true);
            }
            LayerInstance.Visible = true;
            CameraInstance.BackgroundColor = Microsoft.Xna.Framework.Color.LightBlue;
        }
        public virtual void ConvertToManuallyUpdated()
        {
            SunInstance.ConvertToManuallyUpdated();
            // A forward loop is used here because converting a particle does not remove it from
            // the list.
            for (int i = 0; i < BouncingFireParticleList.Count; i++)
            {
                BouncingFireParticleList[i].ConvertToManuallyUpdated();
            }
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name throws an ArgumentException before any texture or entity
            // content is touched.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            creatures_full = GlobalContent.creatures_full;
            // The foreground texture is loaded from disk into the named content manager.
            // creatures_full is taken from GlobalContent instead.
            foreground01 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/screens/gamescreen/foreground01.png", contentManagerName);
            // Also loads the static content of several entity types under the same content
            // manager.
            NewBaron.Entities.GameScreen.EndLevelEntity.LoadStaticContent(contentManagerName);
            ResearchDisplay.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuEntity.LoadStaticContent(contentManagerName);
            NewBaron.Entities.RoomFilling.ColorPreviewer.LoadStaticContent(contentManagerName);
            global::NewBaron.Entities.Environments.Sun.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            // An exact, case-sensitive name match returns the cached texture. Any other name
            // returns null.
            switch(memberName)
            {
                case  "creatures_full":
                    return creatures_full;
                case  "foreground01":
                    return foreground01;
            }
            return null;
        }
        /// <summary>
        /// Same lookup as GetStaticMember.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "creatures_full":
                    return creatures_full;
                case  "foreground01":
                    return foreground01;
            }
            return null;
        }
        /// <summary>
        /// Instance version of the same name lookup. It still reads the static fields.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "creatures_full":
                    return creatures_full;
                case  "foreground01":
                    return foreground01;
            }
            return null;
        }
    }
}
