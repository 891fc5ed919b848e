/*
 * Shows a tile-map preview for the selected level inside a positioned object, and swaps the
 * displayed map whenever the LevelInfo property is assigned a different object. Assigning
 * LevelInfo raises AfterLevelInfoSet. Its handler reads PreviewScene, looks that name up through
 * GetFile, and attaches the returned map as a child of this object. Each map is a static, lazily
 * loaded property that caches one LayeredTileMap for the whole class, so every preview showing the
 * same level shares the same map object. Construction runs in a fixed order: load static content,
 * create a blank map, wire the event and attach the map in PostInitialize, then (unless asked not
 * to) add everything to the engine managers.
 */
namespace NewBaron.Entities.LevelSelection
{
    using System;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using FlatRedBall;
    using FlatRedBall.Screens;
    using FlatRedBall.Instructions;
    using FlatRedBall.Graphics;
    using Microsoft.Xna.Framework.Graphics;
    using FlatRedBall.Graphics.Animation;
    using FlatRedBall.Graphics.Particle;
    using FlatRedBall.Math;
    using FlatRedBall.Math.Geometry;
    using FlatRedBall.TileGraphics;

    public class LevelPreview : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable
    {
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        /// <summary>
        /// Guards mRegisteredUnloads, which LoadStaticContent and every lazy map getter check and
        /// extend only while holding a lock on this object.
        /// </summary>
        private static object mLockObject = new object();
        /// <summary>
        /// Names of content managers that already carry the LevelPreviewStaticUnload callback, so
        /// each manager gets that callback at most once. Every registration site excludes the
        /// global content manager, so its name is never added here.
        /// </summary>
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Content manager names that LoadStaticContent has already handled. A name found here
        /// makes later calls skip the unload registration and the CSV load, and go straight to
        /// CustomLoadStaticContent.
        /// </summary>
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
        
        #region Fields

        /// <summary>
        /// The LevelInfo that OnAfterLevelInfoSet last acted on. It is compared by reference, so
        /// assigning the same object again does not remove and re-add its map.
        /// </summary>
        private NewBaron.DataTypes.LevelInfo mLastLevelInfo;
        /// <summary>
        /// Cache for the TestFile map. Each map field below is paired with a string that records
        /// the content manager name it was loaded under. A mismatch between that string and
        /// ContentManagerName makes the getter load the map again.
        /// </summary>
        private static FlatRedBall.TileGraphics.LayeredTileMap mTestFile;
        private static string mLastContentManagerForTestFile;
        private static FlatRedBall.TileGraphics.LayeredTileMap mSecondTest;
        private static string mLastContentManagerForSecondTest;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel01;
        private static string mLastContentManagerForLevel01;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel02;
        private static string mLastContentManagerForLevel02;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel03;
        private static string mLastContentManagerForLevel03;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel04;
        private static string mLastContentManagerForLevel04;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel05;
        private static string mLastContentManagerForLevel05;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel06;
        private static string mLastContentManagerForLevel06;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel07;
        private static string mLastContentManagerForLevel07;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel08;
        private static string mLastContentManagerForLevel08;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel09;
        private static string mLastContentManagerForLevel09;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel10;
        private static string mLastContentManagerForLevel10;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel13;
        private static string mLastContentManagerForLevel13;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel14;
        private static string mLastContentManagerForLevel14;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel15;
        private static string mLastContentManagerForLevel15;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel16;
        private static string mLastContentManagerForLevel16;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel17;
        private static string mLastContentManagerForLevel17;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel18;
        private static string mLastContentManagerForLevel18;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel19;
        private static string mLastContentManagerForLevel19;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel20;
        private static string mLastContentManagerForLevel20;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel11;
        private static string mLastContentManagerForLevel11;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel12;
        private static string mLastContentManagerForLevel12;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel21;
        private static string mLastContentManagerForLevel21;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel22;
        private static string mLastContentManagerForLevel22;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel23;
        private static string mLastContentManagerForLevel23;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel24;
        private static string mLastContentManagerForLevel24;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel25;
        private static string mLastContentManagerForLevel25;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel26;
        private static string mLastContentManagerForLevel26;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel27;
        private static string mLastContentManagerForLevel27;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel28;
        private static string mLastContentManagerForLevel28;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel29;
        private static string mLastContentManagerForLevel29;
        private static FlatRedBall.TileGraphics.LayeredTileMap mLevel30;
        private static string mLastContentManagerForLevel30;
        private static FlatRedBall.TileGraphics.LayeredTileMap mCredits;
        private static string mLastContentManagerForCredits;
        /// <summary>
        /// Rows read from creditslayerinfo.csv by LoadStaticContent. The field stays null until the
        /// first such call and is not reloaded afterwards, because the load is guarded by a null
        /// check.
        /// </summary>
        protected static System.Collections.Generic.List<NewBaron.DataTypes.CreditsLayerInfo> CreditsLayerInfo;
        /// <summary>
        /// The map currently shown and attached to this object. It starts as an empty map created
        /// in InitializeEntity. When LevelInfo changes, it is replaced by a cached static map, or
        /// by null when the scene name matches no map.
        /// </summary>
        FlatRedBall.TileGraphics.LayeredTileMap LayeredTileMapInstance;

        /// <summary>
        /// Raised by the LevelInfo setter on either side of the assignment, even when the new value
        /// is the same object as the old one. PostInitialize subscribes OnAfterLevelInfoSet to
        /// AfterLevelInfoSet.
        /// </summary>
        public event System.EventHandler BeforeLevelInfoSet;
        public event System.EventHandler AfterLevelInfoSet;
        private NewBaron.DataTypes.LevelInfo mLevelInfo;
        public NewBaron.DataTypes.LevelInfo LevelInfo
        {
            get
            {
                return mLevelInfo;
            }
            // Both events pass null as their event arguments, so handlers must not read them. The
            // Before event still sees the old value in the field; the After event sees the new
            // one.
            set
            {
                if(BeforeLevelInfoSet != null)
                {
                    BeforeLevelInfoSet(this, null);
                }
                mLevelInfo = value;
                if(AfterLevelInfoSet != null)
                {
                    AfterLevelInfoSet(this, null);
                }
            }
        }

        /// <summary>
        /// Layer handed in by AddToManagers, ReAddToManagers or MoveToLayer. OnAfterLevelInfoSet
        /// passes it to AddToManagers for each newly chosen map, and a null value is passed through
        /// unchanged.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;


        /// <summary>
        /// Set to true by Pause once the base class has paused this object.
        /// </summary>
        protected bool mIsPaused;
        #endregion

        #region Initialize

        /// <summary>
        /// Requires ScreenManager.CurrentScreen to be non-null, because it reads that screen's
        /// content manager name. The name is passed on, but the three-argument constructor sets the
        /// static ContentManagerName to the global content manager regardless of it.
        /// </summary>
        public LevelPreview()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }

        public LevelPreview(string contentManagerName) :
            this(contentManagerName, true)
        {
        }

        /// <summary>
        /// Whatever name is passed, the static ContentManagerName becomes the global content
        /// manager, so every preview loads its maps under that one manager. Passing false for
        /// addToManagers builds the entity without registering it with the sprite manager or
        /// running CustomInitialize; the caller must then call AddToManagers itself.
        /// </summary>
        public LevelPreview(string contentManagerName, bool addToManagers) :
            base()
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            
            InitializeEntity(addToManagers);
        }

        /// <summary>
        /// The order matters. Static content loads first so CreditsLayerInfo exists. The blank map
        /// is created before PostInitialize attaches it to this object. AddToManagers runs last
        /// because it registers that map with the engine and resets the position.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {

            // ContentManagerName is non-empty here because the constructor has just set it, so the
            // null-or-empty check in LoadStaticContent passes.
            LoadStaticContent(ContentManagerName);


            LayeredTileMapInstance = new FlatRedBall.TileGraphics.LayeredTileMap();
            LayeredTileMapInstance.Name = "LayeredTileMapInstance";
            

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Differs from AddToManagers by skipping AddToManagersBottomUp and CustomInitialize.
        /// Re-adding therefore keeps the current position instead of resetting it to zero, and does
        /// not run initialization a second time.
        /// </summary>
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {

            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            LayeredTileMapInstance.AddToManagers();
        }
        
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            // The map held at this point is added without a layer argument. Maps chosen later
            // through LevelInfo are added to LayerProvidedByContainer instead.
            LayeredTileMapInstance.AddToManagers();
            // Runs after the map is registered, so AssignCustomVariables resets X, Y and Z before
            // CustomInitialize sees the object.
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        /// <summary>
        /// The map is attached as a child, so it follows this object's position without any
        /// per-frame work here.
        /// </summary>
        public virtual void Activity()
        {
            CustomActivity();
        }
        
        /// <summary>
        /// Destroy is called on whichever map the field holds at this moment. After a LevelInfo
        /// change, that is the object returned by GetFile, which is the same object the matching
        /// static property caches.
        /// </summary>
        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);
            
            if (LayeredTileMapInstance != null)
            {
                LayeredTileMapInstance.Destroy();
            }


            CustomDestroy();
        }

        /// <summary>
        /// Turns on ShapeManager.SuppressAddingOnVisibilityTrue for the duration of setup and
        /// restores the earlier value at the end, so a caller's own setting survives this call.
        /// </summary>
        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Subscribes once per call. If PostInitialize ran twice, a second handler would be
            // attached, but the reference check in OnAfterLevelInfoSet makes the second run for
            // each assignment do nothing.
            AfterLevelInfoSet += OnAfterLevelInfoSet;
            // CopyAbsoluteToRelative runs before attaching, turning the map's current world
            // position into its offset from this object. A map that already has a parent is left
            // where it is.
            if (LayeredTileMapInstance.Parent == null)
            {
                LayeredTileMapInstance.CopyAbsoluteToRelative();
                LayeredTileMapInstance.AttachTo(this, false);
            }

            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Generated code, which subclasses may override
            AssignCustomVariables(false);
        }
        
        /// <summary>
        /// Unlike Destroy, this leaves the entity registered with the sprite manager and only stops
        /// its automatic updates. The held map, by contrast, is destroyed.
        /// </summary>
        public virtual void RemoveFromManagers ()
        {
            // First convert this to "manually updated" so that the Entity won't be updated in the Activity step, and won't have SortCollections called.
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (LayeredTileMapInstance != null)
            {
                LayeredTileMapInstance.Destroy();;
            }
        }

        /// <summary>
        /// Resets the position to the origin: world X, Y and Z when the object is unattached, or
        /// the relative offsets when it is attached to a parent.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (this.Parent == null)
            {
                this.X = 0;
            }
            else
            {
                this.RelativeX = 0;
            }
            if (this.Parent == null)
            {
                this.Y = 0;
            }
            else
            {
                this.RelativeY = 0;
            }
            if (this.Parent == null)
            {
                this.Z = 0f;
            }
            else
            {
                // When the parent is a Camera, the relative Z becomes -40, placing the preview 40
                // units along negative Z from the camera. For example, an unrotated camera at Z 40
                // puts the preview at world Z 0.
                if (this.Parent is FlatRedBall.Camera)
                {
                    this.RelativeZ = (0 - 40);
                }
                else
                {
                    this.RelativeZ = 0;
                }
            }
    
        }

        /// <summary>
        /// ForceUpdateDependenciesDeep runs first so the absolute positions of this object and its
        /// attached map are current before the sprite manager stops updating them.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        }


        /// <summary>
        /// Throws ArgumentException for a null or empty name, then discards the argument and uses
        /// the global content manager. For example, a call with a screen's manager name passes the
        /// check and becomes the global name. On the first call that name is added to
        /// LoadedContentManagers and the CSV is loaded; every later call finds the name already
        /// listed and only reaches CustomLoadStaticContent.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;


            // Only the first call for a given manager name enters this block, so the CSV read and
            // unload registration happen once per name.
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
    
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
    
                if (CreditsLayerInfo == null)
                {
                    // The CSV delimiter is a shared static setting. The old value is saved, forced
                    // to a comma for this read, and restored afterwards so other CSV readers see
                    // their own setting.
                    var oldDelimiter = FlatRedBall.IO.Csv.CsvFileManager.Delimiter;
                    FlatRedBall.IO.Csv.CsvFileManager.Delimiter = ',';
                    // Rows go into a temporary list and are copied to CreditsLayerInfo only after
                    // the read completes. If deserialization throws, the field stays null and a
                    // later first-time call can try again.
                    var temporaryCreditsLayerInfo = new System.Collections.Generic.List<NewBaron.DataTypes.CreditsLayerInfo>();
                    FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(NewBaron.DataTypes.CreditsLayerInfo), "content/entities/levelselection/levelpreview/creditslayerinfo.csv", temporaryCreditsLayerInfo);
                    FlatRedBall.IO.Csv.CsvFileManager.Delimiter = oldDelimiter;
                    CreditsLayerInfo = temporaryCreditsLayerInfo;
                }
            }
    
            // Runs on every call, including repeat calls for a manager that is already in
            // LoadedContentManagers.
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Added to a content manager's unload methods under the key LevelPreviewStaticUnload. The
        /// getters reload a map only when its field is null or the recorded manager name differs
        /// from ContentManagerName.
        /// </summary>
        public static void UnloadStaticContent ()
        {
        }

        /// <summary>
        /// Returns the same objects as GetFile for the same names. Reading a map name triggers that
        /// map's lazy load.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "TestFile":
                    return TestFile;
                case  "SecondTest":
                    return SecondTest;
                case  "Level01":
                    return Level01;
                case  "Level02":
                    return Level02;
                case  "Level03":
                    return Level03;
                case  "Level04":
                    return Level04;
                case  "Level05":
                    return Level05;
                case  "Level06":
                    return Level06;
                case  "Level07":
                    return Level07;
                case  "Level08":
                    return Level08;
                case  "Level09":
                    return Level09;
                case  "Level10":
                    return Level10;
                case  "Level13":
                    return Level13;
                case  "Level14":
                    return Level14;
                case  "Level15":
                    return Level15;
                case  "Level16":
                    return Level16;
                case  "Level17":
                    return Level17;
                case  "Level18":
                    return Level18;
                case  "Level19":
                    return Level19;
                case  "Level20":
                    return Level20;
                case  "Level11":
                    return Level11;
                case  "Level12":
                    return Level12;
                case  "Level21":
                    return Level21;
                case  "Level22":
                    return Level22;
                case  "Level23":
                    return Level23;
                case  "Level24":
                    return Level24;
                case  "Level25":
                    return Level25;
                case  "Level26":
                    return Level26;
                case  "Level27":
                    return Level27;
                case  "Level28":
                    return Level28;
                case  "Level29":
                    return Level29;
                case  "Level30":
                    return Level30;
                case  "Credits":
                    return Credits;
                case  "CreditsLayerInfo":
                    return CreditsLayerInfo;
            }
            return null;
        }
        /// <summary>
        /// Maps a case-sensitive name to the matching static property and returns it as object, or
        /// returns null for any other name. Reading a map name runs that property's getter: for
        /// example, "Level12" loads level12.tilb on first use and returns the cached map
        /// afterwards. "CreditsLayerInfo" returns the CSV rows, which are null if LoadStaticContent
        /// has not run yet.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "TestFile":
                    return TestFile;
                case  "SecondTest":
                    return SecondTest;
                case  "Level01":
                    return Level01;
                case  "Level02":
                    return Level02;
                case  "Level03":
                    return Level03;
                case  "Level04":
                    return Level04;
                case  "Level05":
                    return Level05;
                case  "Level06":
                    return Level06;
                case  "Level07":
                    return Level07;
                case  "Level08":
                    return Level08;
                case  "Level09":
                    return Level09;
                case  "Level10":
                    return Level10;
                case  "Level13":
                    return Level13;
                case  "Level14":
                    return Level14;
                case  "Level15":
                    return Level15;
                case  "Level16":
                    return Level16;
                case  "Level17":
                    return Level17;
                case  "Level18":
                    return Level18;
                case  "Level19":
                    return Level19;
                case  "Level20":
                    return Level20;
                case  "Level11":
                    return Level11;
                case  "Level12":
                    return Level12;
                case  "Level21":
                    return Level21;
                case  "Level22":
                    return Level22;
                case  "Level23":
                    return Level23;
                case  "Level24":
                    return Level24;
                case  "Level25":
                    return Level25;
                case  "Level26":
                    return Level26;
                case  "Level27":
                    return Level27;
                case  "Level28":
                    return Level28;
                case  "Level29":
                    return Level29;
                case  "Level30":
                    return Level30;
                case  "Credits":
                    return Credits;
                case  "CreditsLayerInfo":
                    return CreditsLayerInfo;
            }
            return null;
        }
        /// <summary>
        /// Instance counterpart of GetFile that covers the map names only. Any unmatched name,
        /// including CreditsLayerInfo, returns null.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "TestFile":
                    return TestFile;
                case  "SecondTest":
                    return SecondTest;
                case  "Level01":
                    return Level01;
                case  "Level02":
                    return Level02;
                case  "Level03":
                    return Level03;
                case  "Level04":
                    return Level04;
                case  "Level05":
                    return Level05;
                case  "Level06":
                    return Level06;
                case  "Level07":
                    return Level07;
                case  "Level08":
                    return Level08;
                case  "Level09":
                    return Level09;
                case  "Level10":
                    return Level10;
                case  "Level13":
                    return Level13;
                case  "Level14":
                    return Level14;
                case  "Level15":
                    return Level15;
                case  "Level16":
                    return Level16;
                case  "Level17":
                    return Level17;
                case  "Level18":
                    return Level18;
                case  "Level19":
                    return Level19;
                case  "Level20":
                    return Level20;
                case  "Level11":
                    return Level11;
                case  "Level12":
                    return Level12;
                case  "Level21":
                    return Level21;
                case  "Level22":
                    return Level22;
                case  "Level23":
                    return Level23;
                case  "Level24":
                    return Level24;
                case  "Level25":
                    return Level25;
                case  "Level26":
                    return Level26;
                case  "Level27":
                    return Level27;
                case  "Level28":
                    return Level28;
                case  "Level29":
                    return Level29;
                case  "Level30":
                    return Level30;
                case  "Credits":
                    return Credits;
            }
            return null;
        }
        /// <summary>
        /// Lazy getter that loads testfile.tilb through FromReducedTileMapInfo when the field is
        /// null or was loaded under another manager name, then caches the result. For example, the
        /// first read loads the map and records the global name; a second read with the name
        /// unchanged returns the same object without loading again.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap TestFile
        {
            get
            {
                if (mTestFile == null  || mLastContentManagerForTestFile != ContentManagerName )
                {
                    // The name is recorded before the load call. If the load throws, the field
                    // stays null, so the next read tries again.
                    mLastContentManagerForTestFile = ContentManagerName;
                    mTestFile = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/testfile.tilb", ContentManagerName );

                    // The unload callback is registered inside the lock, and is skipped for the
                    // global manager and for managers already listed, so no manager gets the
                    // callback twice.
                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mTestFile;
            }
        }
        /// <summary>
        /// Pauses through the base class first, then records that this preview is paused.
        /// </summary>
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        }
        /// <summary>
        /// Only stores the layer. The map already shown stays on its current layer; the new layer
        /// is used for the next map attached by OnAfterLevelInfoSet.
        /// </summary>
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            LayerProvidedByContainer = layerToMoveTo;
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
        /// <summary>
        /// Runs after every LevelInfo assignment but acts only when the reference has changed. For
        /// example, switching from a level whose PreviewScene is "Level03" to one with "Level07"
        /// removes the Level03 map from the managers one way, fetches the cached Level07 map
        /// through GetFile, adds it on the stored layer and attaches it to this object.
        /// </summary>
        private void OnAfterLevelInfoSet(object sender, System.EventArgs e)
        {
            if (LevelInfo != mLastLevelInfo)
            {
                mLastLevelInfo = LevelInfo;
                if (LayeredTileMapInstance != null)
                {
                    // The old map is taken out of the managers rather than having Destroy called
                    // on it. This matters because the map may be the cached static object that
                    // other selections return.
                    LayeredTileMapInstance.RemoveFromManagersOneWay();
                }
                // With a null LevelInfo or an empty PreviewScene, nothing replaces the removed
                // map, so the preview shows no map after this call.
                if (LevelInfo != null && !string.IsNullOrEmpty(LevelInfo.PreviewScene))
                {
                    // An unknown scene name, or the name CreditsLayerInfo, makes the as-cast yield
                    // null. The field then becomes null and nothing is added or attached.
                    LayeredTileMapInstance = GetFile(LevelInfo.PreviewScene) as FlatRedBall.TileGraphics.LayeredTileMap;
                    if (LayeredTileMapInstance != null)
                    {
                        LayeredTileMapInstance.AddToManagers(LayerProvidedByContainer);
                        // AttachTo with false keeps the map's existing relative values instead of
                        // deriving them from its world position.
                        LayeredTileMapInstance.AttachTo(this, false);
                    }
                }
            }
        }
        /// <summary>
        /// Same lazy pattern as TestFile, for secondtest.tilb. The returned object is shared by
        /// every caller, so any preview showing it and any direct reader hold the same map.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap SecondTest
        {
            get
            {
                if (mSecondTest == null  || mLastContentManagerForSecondTest != ContentManagerName )
                {
                    mLastContentManagerForSecondTest = ContentManagerName;
                    mSecondTest = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/secondtest.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mSecondTest;
            }
        }
        /// <summary>
        /// Loads level01.tilb on first read. The constructors fix ContentManagerName to the global
        /// manager, so after the first load the name check matches and the cached map is returned.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level01
        {
            get
            {
                if (mLevel01 == null  || mLastContentManagerForLevel01 != ContentManagerName )
                {
                    mLastContentManagerForLevel01 = ContentManagerName;
                    mLevel01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level01.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel01;
            }
        }
        /// <summary>
        /// Reached from GetFile when a LevelInfo's PreviewScene is "Level02". The first such
        /// selection pays the load cost; later selections reuse the cached map.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level02
        {
            get
            {
                if (mLevel02 == null  || mLastContentManagerForLevel02 != ContentManagerName )
                {
                    mLastContentManagerForLevel02 = ContentManagerName;
                    mLevel02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level02.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel02;
            }
        }
        /// <summary>
        /// If ContentManagerName has changed since the last load, mLevel03 is replaced by a fresh
        /// load. The previous object is only dropped from the field; nothing here destroys it.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level03
        {
            get
            {
                if (mLevel03 == null  || mLastContentManagerForLevel03 != ContentManagerName )
                {
                    mLastContentManagerForLevel03 = ContentManagerName;
                    mLevel03 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level03.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel03;
            }
        }
        /// <summary>
        /// If FromReducedTileMapInfo returns null, the field stays null, so the next read attempts
        /// the load again.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level04
        {
            get
            {
                if (mLevel04 == null  || mLastContentManagerForLevel04 != ContentManagerName )
                {
                    mLastContentManagerForLevel04 = ContentManagerName;
                    mLevel04 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level04.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel04;
            }
        }
        /// <summary>
        /// This getter shares mRegisteredUnloads with every other getter, so once any map has
        /// registered a manager, later loads under that manager skip the registration.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level05
        {
            get
            {
                if (mLevel05 == null  || mLastContentManagerForLevel05 != ContentManagerName )
                {
                    mLastContentManagerForLevel05 = ContentManagerName;
                    mLevel05 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level05.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel05;
            }
        }
        /// <summary>
        /// Lazy loader for level06.tilb. The null test and the manager-name test are both needed:
        /// the first covers a never-loaded map, the second a map loaded under a different manager.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level06
        {
            get
            {
                if (mLevel06 == null  || mLastContentManagerForLevel06 != ContentManagerName )
                {
                    mLastContentManagerForLevel06 = ContentManagerName;
                    mLevel06 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level06.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel06;
            }
        }
        /// <summary>
        /// Lazy loader for level07.tilb. A preview selecting "Level07" receives this cached object,
        /// attaches it to itself, and removes it from the managers again when the selection
        /// changes.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level07
        {
            get
            {
                if (mLevel07 == null  || mLastContentManagerForLevel07 != ContentManagerName )
                {
                    mLastContentManagerForLevel07 = ContentManagerName;
                    mLevel07 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level07.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel07;
            }
        }
        /// <summary>
        /// Lazy loader for level08.tilb. The check and the load happen outside the lock; only the
        /// unload registration is inside it.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level08
        {
            get
            {
                if (mLevel08 == null  || mLastContentManagerForLevel08 != ContentManagerName )
                {
                    mLastContentManagerForLevel08 = ContentManagerName;
                    mLevel08 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level08.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel08;
            }
        }
        /// <summary>
        /// Lazy loader for level09.tilb. The returned map is the same object on every read until
        /// ContentManagerName changes.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level09
        {
            get
            {
                if (mLevel09 == null  || mLastContentManagerForLevel09 != ContentManagerName )
                {
                    mLastContentManagerForLevel09 = ContentManagerName;
                    mLevel09 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level09.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel09;
            }
        }
        /// <summary>
        /// Lazy loader for level10.tilb, reachable through GetFile, GetMember and the obsolete
        /// GetStaticMember under the name "Level10".
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level10
        {
            get
            {
                if (mLevel10 == null  || mLastContentManagerForLevel10 != ContentManagerName )
                {
                    mLastContentManagerForLevel10 = ContentManagerName;
                    mLevel10 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level10.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel10;
            }
        }
        /// <summary>
        /// Lazy loader for level13.tilb. Its position in this class has no effect; each property is
        /// looked up by name in the switches.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level13
        {
            get
            {
                if (mLevel13 == null  || mLastContentManagerForLevel13 != ContentManagerName )
                {
                    mLastContentManagerForLevel13 = ContentManagerName;
                    mLevel13 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level13.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel13;
            }
        }
        /// <summary>
        /// Lazy loader for level14.tilb. The recorded manager name is updated together with the
        /// field, so a later read under the same name does not reload.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level14
        {
            get
            {
                if (mLevel14 == null  || mLastContentManagerForLevel14 != ContentManagerName )
                {
                    mLastContentManagerForLevel14 = ContentManagerName;
                    mLevel14 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level14.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel14;
            }
        }
        /// <summary>
        /// Lazy loader for level15.tilb. Reading the property is enough to trigger the load, so
        /// switching on a name in GetFile also loads the map.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level15
        {
            get
            {
                if (mLevel15 == null  || mLastContentManagerForLevel15 != ContentManagerName )
                {
                    mLastContentManagerForLevel15 = ContentManagerName;
                    mLevel15 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level15.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel15;
            }
        }
        /// <summary>
        /// Lazy loader for level16.tilb. A PreviewScene value must match "Level16" exactly,
        /// including case, for GetFile to reach this getter.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level16
        {
            get
            {
                if (mLevel16 == null  || mLastContentManagerForLevel16 != ContentManagerName )
                {
                    mLastContentManagerForLevel16 = ContentManagerName;
                    mLevel16 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level16.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel16;
            }
        }
        /// <summary>
        /// Lazy loader for level17.tilb. Like every map property, it is static, so it is loaded
        /// once per class rather than once per preview instance.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level17
        {
            get
            {
                if (mLevel17 == null  || mLastContentManagerForLevel17 != ContentManagerName )
                {
                    mLastContentManagerForLevel17 = ContentManagerName;
                    mLevel17 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level17.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel17;
            }
        }
        /// <summary>
        /// Lazy loader for level18.tilb. The registration check compares against the global manager
        /// name, so loads under the global manager never add an unload callback.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level18
        {
            get
            {
                if (mLevel18 == null  || mLastContentManagerForLevel18 != ContentManagerName )
                {
                    mLastContentManagerForLevel18 = ContentManagerName;
                    mLevel18 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level18.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel18;
            }
        }
        /// <summary>
        /// Lazy loader for level19.tilb, following the same null-or-name-changed rule as the other
        /// map properties.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level19
        {
            get
            {
                if (mLevel19 == null  || mLastContentManagerForLevel19 != ContentManagerName )
                {
                    mLastContentManagerForLevel19 = ContentManagerName;
                    mLevel19 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level19.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel19;
            }
        }
        /// <summary>
        /// Lazy loader for level20.tilb. A preview already showing this map keeps its reference
        /// even if a later read under a new manager name replaces the cached field.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level20
        {
            get
            {
                if (mLevel20 == null  || mLastContentManagerForLevel20 != ContentManagerName )
                {
                    mLastContentManagerForLevel20 = ContentManagerName;
                    mLevel20 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level20.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel20;
            }
        }
        /// <summary>
        /// Lazy loader for level11.tilb. Selecting "Level11" through LevelInfo and reading this
        /// property directly give the same object.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level11
        {
            get
            {
                if (mLevel11 == null  || mLastContentManagerForLevel11 != ContentManagerName )
                {
                    mLastContentManagerForLevel11 = ContentManagerName;
                    mLevel11 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level11.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel11;
            }
        }
        /// <summary>
        /// Lazy loader for level12.tilb, used in the GetFile example above: the first read loads
        /// the file, and later reads return the cached map.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level12
        {
            get
            {
                if (mLevel12 == null  || mLastContentManagerForLevel12 != ContentManagerName )
                {
                    mLastContentManagerForLevel12 = ContentManagerName;
                    mLevel12 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level12.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel12;
            }
        }
        /// <summary>
        /// Lazy loader for level21.tilb. The manager name recorded here is the one
        /// ContentManagerName held at load time.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level21
        {
            get
            {
                if (mLevel21 == null  || mLastContentManagerForLevel21 != ContentManagerName )
                {
                    mLastContentManagerForLevel21 = ContentManagerName;
                    mLevel21 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level21.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel21;
            }
        }
        /// <summary>
        /// Lazy loader for level22.tilb. Because loading happens on first read, the first selection
        /// of this level can take longer than later ones.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level22
        {
            get
            {
                if (mLevel22 == null  || mLastContentManagerForLevel22 != ContentManagerName )
                {
                    mLastContentManagerForLevel22 = ContentManagerName;
                    mLevel22 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level22.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel22;
            }
        }
        /// <summary>
        /// Lazy loader for level23.tilb. Registering the unload callback happens only on the load
        /// path, not on reads served from the cache.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level23
        {
            get
            {
                if (mLevel23 == null  || mLastContentManagerForLevel23 != ContentManagerName )
                {
                    mLastContentManagerForLevel23 = ContentManagerName;
                    mLevel23 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level23.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel23;
            }
        }
        /// <summary>
        /// Lazy loader for level24.tilb, returned by GetFile under the exact name "Level24".
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level24
        {
            get
            {
                if (mLevel24 == null  || mLastContentManagerForLevel24 != ContentManagerName )
                {
                    mLastContentManagerForLevel24 = ContentManagerName;
                    mLevel24 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level24.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel24;
            }
        }
        /// <summary>
        /// Lazy loader for level25.tilb. Its field and recorded name change together on each load
        /// and stay untouched on cached reads.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level25
        {
            get
            {
                if (mLevel25 == null  || mLastContentManagerForLevel25 != ContentManagerName )
                {
                    mLastContentManagerForLevel25 = ContentManagerName;
                    mLevel25 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level25.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel25;
            }
        }
        /// <summary>
        /// Lazy loader for level26.tilb. The cached object is shared, so attaching it to one
        /// preview also moves it for any other holder of the same reference.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level26
        {
            get
            {
                if (mLevel26 == null  || mLastContentManagerForLevel26 != ContentManagerName )
                {
                    mLastContentManagerForLevel26 = ContentManagerName;
                    mLevel26 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level26.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel26;
            }
        }
        /// <summary>
        /// Lazy loader for level27.tilb, with the same lock-protected, at-most-once unload
        /// registration per manager as the other getters.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level27
        {
            get
            {
                if (mLevel27 == null  || mLastContentManagerForLevel27 != ContentManagerName )
                {
                    mLastContentManagerForLevel27 = ContentManagerName;
                    mLevel27 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level27.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel27;
            }
        }
        /// <summary>
        /// Lazy loader for level28.tilb. A null field always forces a load, whatever manager name
        /// was recorded before.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level28
        {
            get
            {
                if (mLevel28 == null  || mLastContentManagerForLevel28 != ContentManagerName )
                {
                    mLastContentManagerForLevel28 = ContentManagerName;
                    mLevel28 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level28.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel28;
            }
        }
        /// <summary>
        /// Lazy loader for level29.tilb, reached by a LevelInfo whose PreviewScene is "Level29".
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level29
        {
            get
            {
                if (mLevel29 == null  || mLastContentManagerForLevel29 != ContentManagerName )
                {
                    mLastContentManagerForLevel29 = ContentManagerName;
                    mLevel29 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level29.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel29;
            }
        }
        /// <summary>
        /// Lazy loader for level30.tilb, the highest-numbered level map exposed by the GetFile
        /// switch.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Level30
        {
            get
            {
                if (mLevel30 == null  || mLastContentManagerForLevel30 != ContentManagerName )
                {
                    mLastContentManagerForLevel30 = ContentManagerName;
                    mLevel30 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/level30.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mLevel30;
            }
        }
        /// <summary>
        /// Lazy loader for credits.tilb. It is a map like the level previews, separate from the
        /// CreditsLayerInfo rows that LoadStaticContent reads from CSV. A LevelInfo with
        /// PreviewScene "Credits" shows it like any other level.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Credits
        {
            get
            {
                if (mCredits == null  || mLastContentManagerForCredits != ContentManagerName )
                {
                    mLastContentManagerForCredits = ContentManagerName;
                    mCredits = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/entities/levelselection/levelpreview/credits.tilb", ContentManagerName );

                    lock (mLockObject)
                    {
                        if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelPreviewStaticUnload", UnloadStaticContent);
                            mRegisteredUnloads.Add(ContentManagerName);
                        }
                    }
                }
                return mCredits;
            }
        }
        #endregion
    }
}
