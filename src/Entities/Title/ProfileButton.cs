using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.IO;
using FlatRedBall.Screens;
#if FRB_MDX
using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
#else
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endif
using FlatRedBall.Localization;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Cursor = FlatRedBall.Gui.Cursor;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using NewBaron.Entities.GeneralGui;
namespace NewBaron.Entities.Title
{
    public class ProfileButton : ScrollButton, FlatRedBall.Graphics.IDestroyable
    {
        #region Fields
        private NewBaron.Data.PlayerSave mPlayerSave;
        private NewBaron.Entities.GeneralGui.GenericButton XButtonGenericButton;
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();
        #endregion
        #region Properties

        public NewBaron.Data.PlayerSave PlayerSave
        {
            get { return mPlayerSave; }
            set
            {
                mPlayerSave = value;
                AfterPlayerSaveSet();
            }
        }

        public static new string ContentManagerName
        {
            get { return ScrollButton.ContentManagerName; }
            set { ScrollButton.ContentManagerName = value; }
        }
        #endregion
        #region Events

        public event WindowEvent XButtonClickNoSlide;

        #endregion
        public ProfileButton () 
			: this (FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }

        public ProfileButton (string contentManagerName) 
			: this (contentManagerName, true)
        {

        }

        public ProfileButton (string contentManagerName, bool addToManagers) 
			: base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
        }


		protected override void InitializeEntity (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            XButtonGenericButton = new GenericButton(ContentManagerName, false);
            XButtonGenericButton.Name = "XButtonGenericButton";

		    base.InitializeEntity(addToManagers);
		}

		public override void ReAddToManagers (Layer layerToAddTo)
		{
            base.ReAddToManagers(layerToAddTo);
            XButtonGenericButton.ReAddToManagers(LayerProvidedByContainer);
		}

	    private void CustomInitialize()
	    {
	    }

		public override void AddToManagers (Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
            XButtonGenericButton.AddToManagers(LayerProvidedByContainer);

			base.AddToManagers(layerToAddTo);
			CustomInitialize();
		}

	    private void CustomActivity()
	    {
	    }

	    private void ReturnToUnselectedStateActivity()
	    {
	    }

		public override void Activity ()
		{
            base.Activity();
            XButtonGenericButton.Activity();
 
			CustomActivity();
		}

        private void CustomDestroy()
        {
        }

        public override void Destroy()
        {
            base.Destroy();
            if (XButtonGenericButton != null)
            {
                XButtonGenericButton.Destroy();
                XButtonGenericButton.Detach();
            }

 			CustomDestroy();
        }

        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAddingValue = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.Push += new WindowEvent(OnPush);
            XButtonGenericButton.ClickNoSlide += new WindowEvent(OnXButtonClickNoSlide);
            XButtonGenericButton.ClickNoSlide += OnXButtonClickNoSlideTunnel;
            base.PostInitialize();
            if (XButtonGenericButton.Parent == null)
            {
                XButtonGenericButton.CopyAbsoluteToRelative();
                XButtonGenericButton.AttachTo(this, false);
            }
            if (XButtonGenericButton.Parent == null)
            {
                XButtonGenericButton.X = -164f;
            }
            else
            {
                XButtonGenericButton.RelativeX = -164f;
            }
            if (XButtonGenericButton.Parent == null)
            {
                XButtonGenericButton.Y = -4f;
            }
            else
            {
                XButtonGenericButton.RelativeY = -4f;
            }
            if (XButtonGenericButton.Parent == null)
            {
                XButtonGenericButton.Z = -0.1f;
            }
            else
            {
                XButtonGenericButton.RelativeZ = -0.1f;
            }
            XButtonGenericButton.CurrentState = NewBaron.Entities.GeneralGui.GenericButton.VariableState.XButton;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAddingValue;
        }

		public override void AddToManagersBottomUp (Layer layerToAddTo)
		{
			base.AddToManagersBottomUp(layerToAddTo);
		}

        public override void RemoveFromManagers ()
        {
			base.RemoveFromManagers();

            base.RemoveFromManagers();
            XButtonGenericButton.RemoveFromManagers();
        }

        public override void AssignCustomVariables(bool callOnContainedElements)
        {
            base.AssignCustomVariables(callOnContainedElements);

            if (callOnContainedElements)
            {
                XButtonGenericButton.AssignCustomVariables(callOnContainedElements);
            }


            if (XButtonGenericButton.Parent == null)
            {
                XButtonGenericButton.X = -164f;
            }
            else
            {
                XButtonGenericButton.RelativeX = -164f;
            }
            if (XButtonGenericButton.Parent == null)
            {
                XButtonGenericButton.Y = -4f;
            }
            else
            {
                XButtonGenericButton.RelativeY = -4f;
            }
            if (XButtonGenericButton.Parent == null)
            {
                XButtonGenericButton.Z = -0.1f;
            }
            else
            {
                XButtonGenericButton.RelativeZ = -0.1f;
            }

            XButtonGenericButton.CurrentState = NewBaron.Entities.GeneralGui.GenericButton.VariableState.XButton;

            if (this.Parent == null)
            {
                this.Y = 0f;
            }
            else
            {
                this.RelativeY = 0f;
            }
        }
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            XButtonGenericButton.ConvertToManuallyUpdated();
        }
		
		private static void CustomLoadStaticContent (string contentManagerName)
		{
 

		}


        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
			ContentManagerName = contentManagerName;
			ScrollButton.LoadStaticContent(contentManagerName);
            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ProfileButtonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            GenericButton.LoadStaticContent(contentManagerName);



			if(registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
			{
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ProfileButtonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
			}


			CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }
		
        [System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			return null;
		}

		public static object GetFile (string memberName)
		{
			return null;
		}

		private object GetMember (string memberName)
		{

			return null;
		}

		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing();
            XButtonGenericButton.SetToIgnorePausing();
		}

        public override void MoveToLayer (Layer layerToMoveTo)
        {
            base.MoveToLayer (layerToMoveTo);
            XButtonGenericButton.MoveToLayer (layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
        }

        void OnAfterAlphaSet(object sender, EventArgs e)
        {
            this.Alpha = Alpha;
            XButtonGenericButton.ImageSpriteAlpha = Alpha;
        }

        private void AfterPlayerSaveSet()
        {
            if (PlayerSave == null)
            {
                DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_NewProfile");
                XButtonGenericButton.Visible = false;
            }
            else
            {
                DisplayText = PlayerSave.Name;
            }
        }

        void OnPush(IWindow callingWindow)
        {

        }

        void OnGenericButtonInstanceClick(FlatRedBall.Gui.IWindow callingWindow)
        {

        }

        void OnXButtonClickNoSlide(IWindow callingWindow)
        {

        }

        void OnXButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.XButtonClickNoSlide != null)
            {
                XButtonClickNoSlide(callingWindow);
            }
        }
    }
}
