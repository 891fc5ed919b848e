#region Using Statements
using Microsoft.Xna.Framework;

using Matrix = Microsoft.Xna.Framework.Matrix;
using FlatRedBall.Gui;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Instructions.Reflection;

using System;
#if !(XB360 || ANDROID || IOS || WINDOWS_8)
#endif

using FlatRedBall.Math;
using NewBaron.Entities.GameScreen;
#endregion

namespace NewBaron.Entities.GameScreen
{
    public static class EnumerableExtensionMethods
    {
        public static bool Contains(this IEnumerable<string> enumerable, string value)
        {
            foreach (string s in enumerable)
            {
                if (s == value) return true;
            }

            return false;
        }
    }
	
	public class BuildingCompletionNotificationEntity : PositionedObject, IDestroyable
	{
        #region Fields        
        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();
        
        public static string ContentManagerName{get;set;}
        
        #region Entities
        private PositionedObjectList<ClickableNotification> ClickableList;
        private ClickableNotification ClickableNotificationInstance;
        private ClickableNotification ClickableNotificationInstance2;
        private ClickableNotification ClickableNotificationInstance3;
        #endregion

        public event WindowEvent Notification1Click;
        public event WindowEvent Notification2Click;
        public event WindowEvent Notification3Click;
		
        protected Layer LayerProvidedByContainer = null;
        protected bool mIsPaused;
        #endregion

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

        // This is called when the Entity is loaded by something
        // like the Factory.
        public BuildingCompletionNotificationEntity()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }
		
        public BuildingCompletionNotificationEntity(string contentManagerName)
            : this(contentManagerName, true)
        {
        }
		
        public BuildingCompletionNotificationEntity(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }
		
		protected virtual void InitializeEntity(bool addToManagers)
		{
            LoadStaticContent(ContentManagerName);
            ClickableList = new PositionedObjectList<ClickableNotification>();
            ClickableList.Name = "ClickableList";
            ClickableNotificationInstance = new ClickableNotification(ContentManagerName, false);
            ClickableNotificationInstance.Name = "ClickableNotificationInstance";
            ClickableNotificationInstance2 = new ClickableNotification(ContentManagerName, false);
            ClickableNotificationInstance2.Name = "ClickableNotificationInstance2";
            ClickableNotificationInstance3 = new ClickableNotification(ContentManagerName, false);
            ClickableNotificationInstance3.Name = "ClickableNotificationInstance3";
			
			
			PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
		}

        public virtual void ReAddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
        }


        public virtual void AddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            ClickableNotificationInstance.AddToManagers(LayerProvidedByContainer);
            ClickableNotificationInstance2.AddToManagers(LayerProvidedByContainer);
            ClickableNotificationInstance3.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
		
        public virtual void Activity()
        {
            // We do the extra loop so we can remove items from the list
            for (int i = ClickableList.Count - 1; i > -1; i--)
            {
                if (i < ClickableList.Count)
                {
                    ClickableList[i].Activity();
                }
            }
            CustomActivity();
		}
		

        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);
            // Destroy calls may remove other objects.  Therefore we have to loop
            // through backwards in case the indexes change.
            ClickableList.MakeOneWay();
            for (int i = ClickableList.Count - 1; i > -1; i--)
            {
                ClickableList[i].Destroy();
            }
            ClickableList.MakeTwoWay();
            CustomDestroy();
        }


        public virtual void PostInitialize ()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            ClickableNotificationInstance.ClickNoSlide += OnNotification1Click;
            ClickableNotificationInstance.ClickNoSlide += OnNotification1ClickTunnel;
            ClickableNotificationInstance2.ClickNoSlide += OnNotification2Click;
            ClickableNotificationInstance2.ClickNoSlide += OnNotification2ClickTunnel;
            ClickableNotificationInstance3.ClickNoSlide += OnNotification3Click;
            ClickableNotificationInstance3.ClickNoSlide += OnNotification3ClickTunnel;
            ClickableList.Add(ClickableNotificationInstance);
            if (ClickableNotificationInstance.Parent == null)
            {
                ClickableNotificationInstance.CopyAbsoluteToRelative();
                ClickableNotificationInstance.AttachTo(this, false);
            }
            ClickableNotificationInstance.CurrentXPositionState = ClickableNotification.XPosition.OffScreen;
            ClickableNotificationInstance.CurrentYPositionState = ClickableNotification.YPosition.Top;
            ClickableList.Add(ClickableNotificationInstance2);
            if (ClickableNotificationInstance2.Parent == null)
            {
                ClickableNotificationInstance2.CopyAbsoluteToRelative();
                ClickableNotificationInstance2.AttachTo(this, false);
            }
            ClickableNotificationInstance2.CurrentXPositionState = ClickableNotification.XPosition.OffScreen;
            ClickableNotificationInstance2.CurrentYPositionState = ClickableNotification.YPosition.Middle;
            ClickableList.Add(ClickableNotificationInstance3);
            if (ClickableNotificationInstance3.Parent == null)
            {
                ClickableNotificationInstance3.CopyAbsoluteToRelative();
                ClickableNotificationInstance3.AttachTo(this, false);
            }
            ClickableNotificationInstance3.CurrentXPositionState = ClickableNotification.XPosition.OffScreen;
            ClickableNotificationInstance3.CurrentYPositionState = ClickableNotification.YPosition.Bottom;

            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public void ShowNotificationForBuilding(NewBaron.DataTypes.BuildingInfo buildingInfo)
        {
            for(int i = 0; i < ClickableList.Count; i ++)
            {
                ClickableNotification clickableNotification = ClickableList[i];
                if(clickableNotification.BuildingInfo == null)
                {
                    clickableNotification.BuildingInfo = buildingInfo;
                    return;
                }
            }
        }

        private void OnNotification1Click(FlatRedBall.Gui.IWindow callingWindow)
        {
            
        }

        private void OnNotification2Click(FlatRedBall.Gui.IWindow callingWindow)
        {
            
        }

        private void OnNotification3Click(FlatRedBall.Gui.IWindow callingWindow)
        {
            
        }

        public virtual void AddToManagersBottomUp (Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }
        public virtual void RemoveFromManagers()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = ClickableList.Count - 1; i > -1; i--)
            {
                ClickableList[i].Destroy();
            }
        }
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                ClickableNotificationInstance.AssignCustomVariables(true);
                ClickableNotificationInstance2.AssignCustomVariables(true);
                ClickableNotificationInstance3.AssignCustomVariables(true);
            }
            ClickableNotificationInstance.CurrentXPositionState = ClickableNotification.XPosition.OffScreen;
            ClickableNotificationInstance.CurrentYPositionState = ClickableNotification.YPosition.Top;
            ClickableNotificationInstance2.CurrentXPositionState = ClickableNotification.XPosition.OffScreen;
            ClickableNotificationInstance2.CurrentYPositionState = ClickableNotification.YPosition.Middle;
            ClickableNotificationInstance3.CurrentXPositionState = ClickableNotification.XPosition.OffScreen;
            ClickableNotificationInstance3.CurrentYPositionState = ClickableNotification.YPosition.Bottom;
        }
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = 0; i < ClickableList.Count; i++)
            {
                ClickableList[i].ConvertToManuallyUpdated();
            }
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }

            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildingCompletionNotificationEntityStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
			}
            
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent()
        {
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
		object GetMember (string memberName)
		{
			
			return null;
		}
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
			mIsPaused = true;
        }
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            ClickableNotificationInstance.SetToIgnorePausing();
            ClickableNotificationInstance2.SetToIgnorePausing();
            ClickableNotificationInstance3.SetToIgnorePausing();
			
			
        }
        public virtual void MoveToLayer (Layer layerToMoveTo)
        {
            ClickableNotificationInstance.MoveToLayer(layerToMoveTo);
            ClickableNotificationInstance2.MoveToLayer(layerToMoveTo);
            ClickableNotificationInstance3.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
        
        private void OnNotification1ClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (Notification1Click != null)
                Notification1Click(callingWindow);
        }
        
        private void OnNotification2ClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (Notification2Click != null)
                Notification2Click(callingWindow);
        }
        
        private void OnNotification3ClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (Notification3Click != null)
                Notification3Click(callingWindow);
        }
	}
}
