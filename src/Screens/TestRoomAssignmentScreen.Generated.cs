/*
 * A FlatRedBall screen that loads a scene file, builds three build-menu selection frames, a
 * borderless frame and a text entity, and places them on pixel-coordinate layers. Initialize loads
 * static content, loads and localizes the scene, constructs the entities and positions them in
 * PostInitialize. When addToManagers is true it then calls AddToManagers, which registers the
 * layers and moves the scene onto Layer. AddToManagers also adds the entities, resets the camera,
 * reapplies the screen's variables and finally runs CustomInitialize. Activity ticks each entity
 * while the screen is not paused, and Destroy removes the scene, both layers and every entity.
 */
namespace NewBaron.Screens
{
    public class TestRoomAssignmentScreen : FlatRedBall.Screens.Screen
    {
        #region Entities
        /// <summary>
        /// Holds the Scene loaded from the .scnx file; EntireScene is assigned this same object in
        /// Initialize, so anything done through either field affects one scene.
        /// </summary>
        protected FlatRedBall.Scene SceneFile;
        FlatRedBall.Graphics.Layer Layer;
        /// <summary>
        /// Gets a fixed destination rectangle and orthogonal size in AddToManagers; no entity in
        /// this class is added to it.
        /// </summary>
        FlatRedBall.Graphics.Layer ScrollLayer;
        NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame BuildMenuSelectionFrameInstance;
        NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame BuildMenuSelectionFrameInstance2;
        NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame BuildMenuSelectionFrameInstance3;
        FlatRedBall.Scene EntireScene;
        /// <summary>
        /// Both tab sprites are looked up by name in EntireScene during Initialize rather than
        /// created here.
        /// </summary>
        FlatRedBall.Sprite UnitTabSprite;
        FlatRedBall.Sprite AbilityTabSprite;
        NewBaron.Entities.GeneralGui.BorderlessFrame BorderlessFrameInstance;
        NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance;
        #endregion

        /// <summary>
        /// Runs last in AddToManagers, so it only runs when Initialize was called with
        /// addToManagers true, and it sees the camera and variables already reset.
        /// </summary>
        private void CustomInitialize()
        {


        }

        /// <summary>
        /// Called from Activity after base.Activity, and only while IsActivityFinished is false.
        /// </summary>
        private void CustomActivity(bool firstTimeCalled)
        {


        }

        /// <summary>
        /// Runs after base.Destroy, once the scene, layers and entities have already been removed.
        /// </summary>
        private void CustomDestroy()
        {


        }

        /// <summary>
        /// Runs last in LoadStaticContent, after the three entity types have loaded their static
        /// content under the same content manager name.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// Passes the screen's name string to the base Screen constructor.
        /// </summary>
        public TestRoomAssignmentScreen()
            : base("TestRoomAssignmentScreen")
        {
        }
        /// <summary>
        /// The order matters: entities must exist before PostInitialize positions them, and
        /// positions are set before base.Initialize and AddToManagers put anything on screen.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/screens/testroomassignmentscreen/scenefile.scnx", ContentManagerName);
            SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/testroomassignmentscreen/scenefile.scnx", ContentManagerName);
            // Each scene text has its DisplayText passed through LocalizationManager.Translate and
            // is flagged for pixel-perfect positioning before the scene is shown.
            for (int i = 0; i < SceneFile.Texts.Count; i++)
            {
                SceneFile.Texts[i].DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(SceneFile.Texts[i].DisplayText);
                SceneFile.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
            }
            EntireScene = SceneFile;
            Layer = new FlatRedBall.Graphics.Layer();
            Layer.Name = "Layer";
            ScrollLayer = new FlatRedBall.Graphics.Layer();
            ScrollLayer.Name = "ScrollLayer";
            // Every entity is constructed with false as its second argument and is added to
            // managers later in AddToManagers, on a layer this screen chooses.
            BuildMenuSelectionFrameInstance = new NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame(ContentManagerName, false);
            BuildMenuSelectionFrameInstance.Name = "BuildMenuSelectionFrameInstance";
            BuildMenuSelectionFrameInstance2 = new NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame(ContentManagerName, false);
            BuildMenuSelectionFrameInstance2.Name = "BuildMenuSelectionFrameInstance2";
            BuildMenuSelectionFrameInstance3 = new NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame(ContentManagerName, false);
            BuildMenuSelectionFrameInstance3.Name = "BuildMenuSelectionFrameInstance3";
            UnitTabSprite = EntireScene.Sprites.FindByName("tab_units1");
            AbilityTabSprite = EntireScene.Sprites.FindByName("tab_abilities1");
            BorderlessFrameInstance = new NewBaron.Entities.GeneralGui.BorderlessFrame(ContentManagerName, false);
            BorderlessFrameInstance.Name = "BorderlessFrameInstance";
            TextAlphaBetaInstance = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            TextAlphaBetaInstance.Name = "TextAlphaBetaInstance";
            
            
            // Sets starting positions and sizes while ShapeManager's add-on-visible behaviour is
            // suppressed; AddToManagersBottomUp later writes the same values again.
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }
        /// <summary>
        /// Adds the scene, both layers and all entities to the engine, then resets the camera,
        /// reapplies variables and runs the custom hook, in that order.
        /// </summary>
        public override void AddToManagers()
        {
            SceneFile.AddToManagers(mLayer);
            FlatRedBall.SpriteManager.AddLayer(Layer);
            Layer.UsePixelCoordinates();
            // Only an orthogonal camera has its orthogonal width and height copied, so Layer's
            // pixel coordinates match the main camera's view size.
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                Layer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                Layer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            FlatRedBall.SpriteManager.AddLayer(ScrollLayer);
            ScrollLayer.UsePixelCoordinates();
            // The destination rectangle spans 116 to 372 across (256) and 200 to 402 down (202),
            // which equals OrthogonalWidth 256 and OrthogonalHeight 202, so one unit maps to one
            // pixel inside that viewport.
            ScrollLayer.LayerCameraSettings.LeftDestination = 116f;
            ScrollLayer.LayerCameraSettings.TopDestination = 200f;
            ScrollLayer.LayerCameraSettings.RightDestination = 372f;
            ScrollLayer.LayerCameraSettings.BottomDestination = 402f;
            ScrollLayer.LayerCameraSettings.OrthogonalWidth = 256f;
            ScrollLayer.LayerCameraSettings.OrthogonalHeight = 202f;
            BuildMenuSelectionFrameInstance.AddToManagers(Layer);
            BuildMenuSelectionFrameInstance2.AddToManagers(Layer);
            BuildMenuSelectionFrameInstance3.AddToManagers(Layer);
            EntireScene.RemoveFromManagers(false);
            EntireScene.AddToManagers(Layer);
            BorderlessFrameInstance.AddToManagers(Layer);
            // Unlike the other entities, the text goes onto the screen's mLayer rather than Layer.
            TextAlphaBetaInstance.AddToManagers(mLayer);
            
            base.AddToManagers();
            // Runs after base.AddToManagers, so the camera reset and variable values are applied
            // on top of anything the base class set up.
            AddToManagersBottomUp();
            CustomInitialize();
        }
        public override void Activity(bool firstTimeCalled)
        {
            // While paused, the entities are not ticked, but base.Activity and SceneFile.ManageAll
            // still run every frame.
            if (!IsPaused)
            {
                BuildMenuSelectionFrameInstance.Activity();
                BuildMenuSelectionFrameInstance2.Activity();
                BuildMenuSelectionFrameInstance3.Activity();
                
                BorderlessFrameInstance.Activity();
                
                TextAlphaBetaInstance.Activity();
            }
            base.Activity(firstTimeCalled);
            // Once base.Activity marks the screen finished, the custom per-frame hook is skipped
            // for that call.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            // The scene is managed every frame, paused or not.
            SceneFile.ManageAll();
        }
        /// <summary>
        /// Tears down the scene, both layers and each entity, then runs base.Destroy and the custom
        /// hook.
        /// </summary>
        public override void Destroy()
        {
            // Inside this branch ContentManagerName != "Global" is always true, so the scene gets
            // true only when the content manager unloads on destroy and is not "Global"; every
            // other case passes false.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != "Global")
            {
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
            }
            else
            {
                SceneFile.RemoveFromManagers(false);
            }
            // The null checks let Destroy run even if Initialize stopped before creating a layer
            // or entity.
            if (Layer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(Layer);
            }
            if (ScrollLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(ScrollLayer);
            }
            if (BuildMenuSelectionFrameInstance != null)
            {
                // Each entity is destroyed first and then detached from any parent.
                BuildMenuSelectionFrameInstance.Destroy();
                BuildMenuSelectionFrameInstance.Detach();
            }
            if (BuildMenuSelectionFrameInstance2 != null)
            {
                BuildMenuSelectionFrameInstance2.Destroy();
                BuildMenuSelectionFrameInstance2.Detach();
            }
            if (BuildMenuSelectionFrameInstance3 != null)
            {
                BuildMenuSelectionFrameInstance3.Destroy();
                BuildMenuSelectionFrameInstance3.Detach();
            }
            if (BorderlessFrameInstance != null)
            {
                BorderlessFrameInstance.Destroy();
                BorderlessFrameInstance.Detach();
            }
            if (TextAlphaBetaInstance != null)
            {
                TextAlphaBetaInstance.Destroy();
                TextAlphaBetaInstance.Detach();
            }
            
            base.Destroy();
            CustomDestroy();
        }
        /// <summary>
        /// Sets each entity's position, using absolute X/Y when it has no parent and
        /// RelativeX/RelativeY when attached. For example, frame one ends at (-250, 170), frame
        /// three at (250, 170), and frame two gets only Y = 170, so its X keeps its constructed
        /// value.
        /// </summary>
        public virtual void PostInitialize()
        {
            // The current ShapeManager setting is saved, forced on for the setup below, and
            // restored on the last line so the global setting is unchanged afterwards.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (BuildMenuSelectionFrameInstance.Parent == null)
            {
                BuildMenuSelectionFrameInstance.X = -250f;
            }
            else
            {
                BuildMenuSelectionFrameInstance.RelativeX = -250f;
            }
            if (BuildMenuSelectionFrameInstance.Parent == null)
            {
                BuildMenuSelectionFrameInstance.Y = 170f;
            }
            else
            {
                BuildMenuSelectionFrameInstance.RelativeY = 170f;
            }
            if (BuildMenuSelectionFrameInstance2.Parent == null)
            {
                BuildMenuSelectionFrameInstance2.Y = 170f;
            }
            else
            {
                BuildMenuSelectionFrameInstance2.RelativeY = 170f;
            }
            if (BuildMenuSelectionFrameInstance3.Parent == null)
            {
                BuildMenuSelectionFrameInstance3.X = 250f;
            }
            else
            {
                BuildMenuSelectionFrameInstance3.RelativeX = 250f;
            }
            if (BuildMenuSelectionFrameInstance3.Parent == null)
            {
                BuildMenuSelectionFrameInstance3.Y = 170f;
            }
            else
            {
                BuildMenuSelectionFrameInstance3.RelativeY = 170f;
            }
            if (BorderlessFrameInstance.Parent == null)
            {
                BorderlessFrameInstance.X = 35f;
            }
            else
            {
                BorderlessFrameInstance.RelativeX = 35f;
            }
            if (BorderlessFrameInstance.Parent == null)
            {
                BorderlessFrameInstance.Y = -175f;
            }
            else
            {
                BorderlessFrameInstance.RelativeY = -175f;
            }
            // The frame's sprite-frame scale becomes 180 by 50, and it sits at (35, -175).
            BorderlessFrameInstance.SpriteFrameScaleX = 180f;
            BorderlessFrameInstance.SpriteFrameScaleY = 50f;
            // The label text is passed through LocalizationManager before being shown at (-350,
            // -180).
            TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Selected Item Name");
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = -350f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = -350f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Y = -180f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeY = -180f;
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        /// <summary>
        /// Resets the main camera through CameraSetup and reapplies this screen's variables without
        /// cascading into the entities' own defaults.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            CameraSetup.ResetCamera(FlatRedBall.SpriteManager.Camera);
            AssignCustomVariables(false);
        }
        /// <summary>
        /// Takes layers and entities out of the engine but leaves SceneFile in place. Entities are
        /// used without null checks, so this requires Initialize to have run.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            if (Layer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(Layer);
            }
            if (ScrollLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(ScrollLayer);
            }
            BuildMenuSelectionFrameInstance.RemoveFromManagers();
            BuildMenuSelectionFrameInstance2.RemoveFromManagers();
            BuildMenuSelectionFrameInstance3.RemoveFromManagers();
            BorderlessFrameInstance.RemoveFromManagers();
            TextAlphaBetaInstance.RemoveFromManagers();
        }
        /// <summary>
        /// With callOnContainedElements true, each entity first reapplies its own variables, and
        /// the screen's states and positions below are then written over them.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                BuildMenuSelectionFrameInstance.AssignCustomVariables(true);
                BuildMenuSelectionFrameInstance2.AssignCustomVariables(true);
                BuildMenuSelectionFrameInstance3.AssignCustomVariables(true);
                BorderlessFrameInstance.AssignCustomVariables(true);
                TextAlphaBetaInstance.AssignCustomVariables(true);
            }
            // Frame one is set to RA_Selected and the other two to RA_Deselected. Each state is
            // assigned before its position, so the X/Y values written after it are the ones left
            // in place.
            BuildMenuSelectionFrameInstance.CurrentState = NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame.VariableState.RA_Selected;
            if (BuildMenuSelectionFrameInstance.Parent == null)
            {
                BuildMenuSelectionFrameInstance.X = -250f;
            }
            else
            {
                BuildMenuSelectionFrameInstance.RelativeX = -250f;
            }
            if (BuildMenuSelectionFrameInstance.Parent == null)
            {
                BuildMenuSelectionFrameInstance.Y = 170f;
            }
            else
            {
                BuildMenuSelectionFrameInstance.RelativeY = 170f;
            }
            BuildMenuSelectionFrameInstance2.CurrentState = NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame.VariableState.RA_Deselected;
            if (BuildMenuSelectionFrameInstance2.Parent == null)
            {
                BuildMenuSelectionFrameInstance2.Y = 170f;
            }
            else
            {
                BuildMenuSelectionFrameInstance2.RelativeY = 170f;
            }
            BuildMenuSelectionFrameInstance3.CurrentState = NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame.VariableState.RA_Deselected;
            if (BuildMenuSelectionFrameInstance3.Parent == null)
            {
                BuildMenuSelectionFrameInstance3.X = 250f;
            }
            else
            {
                BuildMenuSelectionFrameInstance3.RelativeX = 250f;
            }
            if (BuildMenuSelectionFrameInstance3.Parent == null)
            {
                BuildMenuSelectionFrameInstance3.Y = 170f;
            }
            else
            {
                BuildMenuSelectionFrameInstance3.RelativeY = 170f;
            }
            if (BorderlessFrameInstance.Parent == null)
            {
                BorderlessFrameInstance.X = 35f;
            }
            else
            {
                BorderlessFrameInstance.RelativeX = 35f;
            }
            if (BorderlessFrameInstance.Parent == null)
            {
                BorderlessFrameInstance.Y = -175f;
            }
            else
            {
                BorderlessFrameInstance.RelativeY = -175f;
            }
            BorderlessFrameInstance.SpriteFrameScaleX = 180f;
            BorderlessFrameInstance.SpriteFrameScaleY = 50f;
            TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Selected Item Name");
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = -350f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = -350f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Y = -180f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeY = -180f;
            }
        }
        /// <summary>
        /// Switches the scene and every entity to manual updating; the layers are not touched.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            SceneFile.ConvertToManuallyUpdated();
            BuildMenuSelectionFrameInstance.ConvertToManuallyUpdated();
            BuildMenuSelectionFrameInstance2.ConvertToManuallyUpdated();
            BuildMenuSelectionFrameInstance3.ConvertToManuallyUpdated();
            BorderlessFrameInstance.ConvertToManuallyUpdated();
            TextAlphaBetaInstance.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Throws ArgumentException for a null or empty name, then loads static content for each
        /// entity type used here before the custom hook.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuSelectionFrame.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.BorderlessFrame.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// Returns null for any name.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }
        /// <summary>
        /// Hides the base member with new and returns null for every name.
        /// </summary>
        public static new object GetFile(string memberName)
        {
            return null;
        }
        /// <summary>
        /// Only the exact, case-sensitive name "SceneFile" returns a value; any other name gives
        /// null.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
            }
            return null;
        }
    }
}
