/*
 * A test screen that shows a large grid of IconFrame portraits for playable enemies and for
 * abilities, for visual checking. The arrow keys scroll the camera across the grid.
 * CustomInitialize builds five sections in a fixed order. Each section lays its frames out on an
 * 8-column grid from the shared baseX and xGap fields, then shifts baseX right for the next
 * section, so changing the call order moves or overlaps sections. Each frame writes its debug info
 * when the mouse rolls over it. IconFrameList owns every frame for per-frame Activity and
 * teardown.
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
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.GeneralGui;

namespace NewBaron.Screens
{
    public class TestPortraitScreen : Screen
    {
        #region Fields
        private FlatRedBall.Math.PositionedObjectList<IconFrame> IconFrameList;
        /// <summary>
        /// The layout values below are shared mutable state. The Show methods overwrite xGap and
        /// advance baseX as they run.
        /// </summary>
        private float yGap = 80;
        private float xGap = 60;
        /// <summary>
        /// The grid wraps after this many columns. index % numberOfRows gives the column and index
        /// / numberOfRows gives the row.
        /// </summary>
        private int numberOfRows = 8;
        /// <summary>
        /// Left edge of the first section. With the call order in CustomInitialize, the sections
        /// start at X = -360, 140, 640, 1740 and 3640.
        /// </summary>
        private float baseX = -360;
        #endregion
        private void CustomInitialize()
        {
            FlatRedBall.SpriteManager.Camera.UsePixelCoordinates();

            // The order matters: each call reads the baseX left by the previous one.
            // ShowOneRoomSets also relies on the xGap of 60 left over from the field's initial
            // value.
            ShowOnlyWithEnemyInfoSets();
            ShowOneRoomSets();
            ShowTwoRoomSets();
            ShowFourRoomSets();
            ShowOneRoomAbilities();

        }

        private void ShowOneRoomAbilities()
        {
            int index = 0;
            xGap = 60;
            // One shared four-slot array is reused for every ability. Only slot 0 is written, so
            // slots 1 to 3 stay null.
            var stringIds = new string[4];
            // Abilities are not filtered. Every entry in GlobalContent.AbilityInfo gets a frame.
            foreach(var abilityInfo in GlobalContent.AbilityInfo.Values)
            {
                ShowOneRoomAbility(index, stringIds, abilityInfo);
                index++;
            }
            baseX += 500;

        }

        private void ShowOneRoomAbility(int index, string[] stringIds, NewBaron.DataTypes.AbilityInfo abilityInfo)
        {
            var iconFrame = MakeIconFrame();

            iconFrame.AbilityInfo = abilityInfo;

            stringIds[0] = abilityInfo.Name;
            iconFrame.SetFrameState(0, stringIds);
            // For example, index 10 with xGap 60 and baseX 3640 falls in column 2, row 1. That
            // gives X = 3760 and Y = -190 + 80 = -110.
            iconFrame.X = baseX + xGap * (index % numberOfRows);
            iconFrame.Y = -190 + yGap * (index / numberOfRows);
            iconFrame.RollOn += HandleIconRollOn;
        }

        private void ShowFourRoomSets()
        {
            var stringIds = new string[4];
            int index = 0;
            // Wide columns leave room for four frames per enemy, offset 0, 52, 104 and 156.
            xGap = 230;
            foreach (var enemyInfo in GlobalContent.EnemyInfo.Values)
            {
                // Unplayable enemies are skipped, and index advances only for shown enemies, so
                // the grid has no gaps.
                if (!enemyInfo.IsNotPlayable)
                {
                    Create4RoomItem(stringIds, index, enemyInfo);
                    index++;
                }
                
            }
            baseX += 1900;
        }

        private void ShowTwoRoomSets()
        {
            var stringIds = new string[4];
            int index = 0;
            // Columns of 130 hold two frames per enemy, at offsets 0 and 52.
            xGap = 130;
            foreach (var enemyInfo in GlobalContent.EnemyInfo.Values)
            {
                if (!enemyInfo.IsNotPlayable)
                {
                    Create2RoomItem(stringIds, index, enemyInfo);
                    index++;
                }

            }
            baseX += 1100;
        }

        /// <summary>
        /// Fills all four slots with the enemy name, then makes four frames in a row. Frame n gets
        /// state n and sits 52·n to the right of the cell's left edge, so each state of the enemy
        /// sits side by side in one cell.
        /// </summary>
        private void Create4RoomItem(string[] stringIds, int index, NewBaron.DataTypes.EnemyInfo enemyInfo)
        {
            stringIds[0] = enemyInfo.Name;
            stringIds[1] = enemyInfo.Name;
            stringIds[2] = enemyInfo.Name;
            stringIds[3] = enemyInfo.Name;
            var iconFrame = MakeIconFrame();

            iconFrame.EnemyInfo = enemyInfo;

            iconFrame.SetFrameState(0, stringIds);
            iconFrame.X = baseX + xGap * (index % numberOfRows);
            iconFrame.Y = -190 + yGap * (index / numberOfRows);
            iconFrame.RollOn += HandleIconRollOn;

            iconFrame = MakeIconFrame();

            iconFrame.EnemyInfo = enemyInfo;

            iconFrame.SetFrameState(1, stringIds);
            iconFrame.X = 52 + baseX + xGap * (index % numberOfRows);
            iconFrame.Y = -190 + yGap * (index / numberOfRows);
            iconFrame.RollOn += HandleIconRollOn;

            iconFrame = MakeIconFrame();

            iconFrame.EnemyInfo = enemyInfo;

            iconFrame.SetFrameState(2, stringIds);
            iconFrame.X = 104 + baseX + xGap * (index % numberOfRows);
            iconFrame.Y = -190 + yGap * (index / numberOfRows);
            iconFrame.RollOn += HandleIconRollOn;

            iconFrame = MakeIconFrame();

            iconFrame.EnemyInfo = enemyInfo;

            iconFrame.SetFrameState(3, stringIds);
            iconFrame.X = 156 + baseX + xGap * (index % numberOfRows);
            iconFrame.Y = -190 + yGap * (index / numberOfRows);
            iconFrame.RollOn += HandleIconRollOn;
        }

        private void Create2RoomItem(string[] stringIds, int index, NewBaron.DataTypes.EnemyInfo enemyInfo)
        {

            // Only slots 0 and 1 are written. Slots 2 and 3 of the fresh array stay null for every
            // enemy in this section.
            var iconFrame = MakeIconFrame();

            iconFrame.EnemyInfo = enemyInfo;
            stringIds[0] = enemyInfo.Name;
            stringIds[1] = enemyInfo.Name;
            iconFrame.SetFrameState(0, stringIds);
            iconFrame.X = baseX + xGap * (index % numberOfRows);
            iconFrame.Y = -190 + yGap * (index / numberOfRows);
            iconFrame.RollOn += HandleIconRollOn;

            iconFrame = MakeIconFrame();

            iconFrame.EnemyInfo = enemyInfo;

            iconFrame.SetFrameState(1, stringIds);
            iconFrame.X = 52 + baseX + xGap * (index % numberOfRows);
            iconFrame.Y = -190 + yGap * (index / numberOfRows);
            iconFrame.RollOn += HandleIconRollOn;
        }

        /// <summary>
        /// Reuses whatever xGap is current, which is the initial 60 when called from
        /// CustomInitialize.
        /// </summary>
        private void ShowOneRoomSets()
        {
            int index = 0;

            var stringIds = new string[4];
            foreach(var enemyInfo in GlobalContent.EnemyInfo.Values)
            {
                if(!enemyInfo.IsNotPlayable)
                {
                    var iconFrame = MakeIconFrame();

                    iconFrame.EnemyInfo = enemyInfo;
                    stringIds[0] = enemyInfo.Name;
                    iconFrame.SetFrameState(0, stringIds);
                    iconFrame.X = baseX + xGap * (index % numberOfRows);
                    iconFrame.Y = -190 + yGap * (index / numberOfRows);
                    iconFrame.RollOn += HandleIconRollOn;
                    index++;
                }

            }
            baseX += 500;
        }

        /// <summary>
        /// The first section sets no frame state, showing each playable enemy with only EnemyInfo
        /// assigned.
        /// </summary>
        private void ShowOnlyWithEnemyInfoSets()
        {
            int index = 0;

            foreach(var enemyInfo in GlobalContent.EnemyInfo.Values)
            {
                if(!enemyInfo.IsNotPlayable)
                {
                    IconFrame iconFrame = MakeIconFrame();

                    iconFrame.EnemyInfo = enemyInfo;
                    iconFrame.X = baseX + xGap * (index % numberOfRows);
                    iconFrame.Y = -190 + yGap * (index / numberOfRows);
                    iconFrame.RollOn += this.HandleIconRollOn;

                    index++;
                }

            }
            baseX += 500;
        }

        private IconFrame MakeIconFrame()
        {
            // Every frame is created with this screen's content manager and tracked in
            // IconFrameList, so Activity and Destroy reach it.
            IconFrame iconFrame = new IconFrame(ContentManagerName);
            IconFrameList.Add(iconFrame);
            return iconFrame;
        }

        private void HandleIconRollOn(IWindow window)
        {
            // The cast assumes the event came from an IconFrame, which holds because this handler
            // is subscribed only on frames made by MakeIconFrame.
            FlatRedBall.Debugging.Debugger.CommandLineWrite(((IconFrame)window).GetIconDebugInfo());
        }

        private void CustomActivity(bool firstTimeCalled)
        {
            var keyboard = FlatRedBall.Input.InputManager.Keyboard;

            // A speed of 420 units per second lets the camera cross grid sections several thousand
            // units wide.
            keyboard.ControlPositionedObject(FlatRedBall.Camera.Main, 420);

        }

        private void CustomDestroy()
        {


        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// The frames' content manager is named after this screen.
        /// </summary>
        public TestPortraitScreen()
            : base("TestPortraitScreen")
        {
        }

        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // The list is created before PostInitialize and before AddToManagers, because
            // CustomInitialize fills it.
            IconFrameList = new FlatRedBall.Math.PositionedObjectList<IconFrame>();
            IconFrameList.Name = "IconFrameList";
            
            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }
        public override void AddToManagers()
        {
            base.AddToManagers();
            AddToManagersBottomUp();
            // The frames are built only here, after the base registration and the camera reset.
            // Initialize(false) therefore creates an empty grid.
            CustomInitialize();
        }
        public override void Activity(bool firstTimeCalled)
        {
            // We do the check for whether the Screen should be paused
            // before calling entity activities because entity activities may
            // perform logic that should not be paused.
            if (!IsPaused)
            {
                
                // Iterating backwards, with the bounds check, tolerates a frame leaving the list
                // during its own Activity.
                for (int i = IconFrameList.Count - 1; i > -1; i--)
                {
                    if (i < IconFrameList.Count)
                    {
                        IconFrameList[i].Activity();
                    }
                }
            }
            


            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }


        }
        public override void Destroy()
        {
            // One-way mode stops each frame's Destroy from removing it from the list mid-loop.
            // Two-way mode is restored before base.Destroy.
            IconFrameList.MakeOneWay();
            for (int i = IconFrameList.Count - 1; i > -1; i--)
            {
                IconFrameList[i].Destroy();
            }
            IconFrameList.MakeTwoWay();
            base.Destroy();
            CustomDestroy();
        }
        public virtual void PostInitialize()
        {
            // Saves and immediately restores the ShapeManager flag. No defaults are applied in
            // between.
            bool oldShapeManagerSuppressAddingValue = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAddingValue;
        }
        public virtual void AddToManagersBottomUp()
        {
            CameraSetup.ResetCamera(SpriteManager.Camera);
            AssignCustomVariables(false);
        }
        public virtual void RemoveFromManagers()
        {
            // The list stays two-way here, and the reverse loop still reaches every frame even if
            // Destroy removes it.
            for (int i = IconFrameList.Count - 1; i > -1; i--)
            {
                IconFrameList[i].Destroy();
            }
        }
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
        }
        public virtual void ConvertToManuallyUpdated()
        {
            for (int i = 0; i < IconFrameList.Count; i++)
            {
                IconFrameList[i].ConvertToManuallyUpdated();
            }
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            // Rejects a null or empty name. The screen has no files of its own to load.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            CustomLoadStaticContent(contentManagerName);
        }

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            // No static files exist, so every name returns null.
            return null;
        }
        public static object GetFile(string memberName)
        {
            return null;
        }
        object GetMember(string memberName)
        {
            return null;
        }
    }
}
