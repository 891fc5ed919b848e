/*
 * Sets up a one-script test level and hands off to GameScreen. Initialize loads static content,
 * binds the sprite camera and colors its background. When adding to managers, it also resets the
 * camera, reassigns the default unit and ability, and runs CustomInitialize, which writes a script
 * name into the current level, names GameScreen as next and gives the profile a new PlayerSave.
 * Once CustomInitialize has run, IsActivityFinished is true, so CustomActivity is skipped.
 */
using System;
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics;
using Cursor = FlatRedBall.Gui.Cursor;
using FlatRedBall.Gui;
using NewBaron.DataTypes;
using NewBaron.Data;

namespace NewBaron.Screens
{
	public class UnitTestScreen : FlatRedBall.Screens.Screen
    {

        // Public properties
        public EnemyInfo UnitType = GlobalContent.EnemyInfo["BombGuyBlue"];
        /// <summary>
        /// Set by initializers and again in AssignCustomVariables. UnitType takes priority in
        /// CustomInitialize, so AbilityType matters only when UnitType is null.
        /// </summary>
        public AbilityInfo AbilityType = GlobalContent.AbilityInfo["HoTSpell"];

        public UnitTestScreen() : base("UnitTestScreen")
        {
        }

        void CustomInitialize()
		{

            IsActivityFinished = true;
            string script = null;
            // A unit named X gives the script "UnitX"; with no unit, an ability named Y gives
            // "YTestScript"; with neither, the slot is set to null.
            if (UnitType != null)
            {
                script = "Unit" + UnitType.Name;
            }
            else if (AbilityType != null) 
            {
                script = AbilityType.Name + "TestScript";
            }
            
            // Requires a current level whose Script array has at least one slot; the first entry
            // is overwritten.
            GlobalData.LevelDataManager.CurrentLevel.Script[0] = script;

            NextScreen = typeof(GameScreen).FullName;

            // Replaces the profile's save with a new PlayerSave instead of the loaded one.
            GlobalData.ProfileManager.PlayerSave = new NewBaron.Data.PlayerSave();
            GlobalData.ProfileManager.PlayerSave.AddAdditionalInfoToProfile();
		}

		void CustomActivity(bool firstTimeCalled)
		{

		}

		void CustomDestroy()
		{
		}

		static void CustomLoadStaticContent (string contentManagerName)
		{

		}
        /// <summary>
        /// Loading throws first when ContentManagerName is null or empty, and the camera is bound
        /// before PostInitialize uses it.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);


            CameraInstance = SpriteManager.Camera;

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
            CustomInitialize();
        }


        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }

        }

        public override void Destroy()
        {
            base.Destroy();
            CustomDestroy();
        }


        public virtual void PostInitialize()
        {
            // The global ShapeManager flag is saved and restored, so it is unchanged once setup
            // finishes.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            CameraInstance.BackgroundColor = Color.Brown;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp()
        {
            CameraSetup.ResetCamera(SpriteManager.Camera);
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
        }


        /// <summary>
        /// callOnContainedElements is not read here.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            CameraInstance.BackgroundColor = Color.Brown;
            UnitType = GlobalContent.EnemyInfo["BombGuyBlue"];
            AbilityType = GlobalContent.AbilityInfo["HoTSpell"];
        }

        public virtual void ConvertToManuallyUpdated()
        {
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if(string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            CustomLoadStaticContent(contentManagerName);
        }

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName) { return null; }

        public static object GetFile(string memberName) { return null; }
        object GetMember(string memberName) { return null; }
        private FlatRedBall.Camera CameraInstance;
    }
}
