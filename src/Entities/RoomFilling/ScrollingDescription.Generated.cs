#define SUPPORTS_UNLOAD
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;

using FlatRedBall.Graphics;
#if MONODROID
using Vector3 = Microsoft.Xna.Framework.Vector3;
#else
using Keys = Microsoft.Xna.Framework.Input.Keys;
#endif
using Microsoft.Xna.Framework;
using FlatRedBall.Input;
using System.Collections.Generic;
using System;
using System.Linq;
using FlatRedBall.Gui;


using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities;
using NewBaron.Screens;
using FlatRedBall.Screens;
namespace NewBaron.Entities.RoomFilling
{
    public partial class ScrollingDescription : SmoothScrollingContainer, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
    {
        public static new string ContentManagerName
        {
            get
            {
                return SmoothScrollingContainer.ContentManagerName;
            }
            set
            {
                SmoothScrollingContainer.ContentManagerName = value;
            }
        }

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        private FlatRedBall.Graphics.Layer FullscreenLayer;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance;

        #region Old Fields

        #region Getting Text Properties
        public string DisplayText
        {
            get
            {
                return TextAlphaBetaInstance.DisplayText;
            }
            set
            {
                BeforeDisplayTextSet?.Invoke(this, null);
                TextAlphaBetaInstance.DisplayText = value;
                AfterDisplayTextSet?.Invoke(this, null);
            }
        }

        public event EventHandler BeforeDisplayTextSet;

        public event EventHandler AfterDisplayTextSet;

        #endregion

        #region Getting ScaleY Properties
        public override float ScaleY
        {
            get
            {
                return base.ScaleY;
            }
            set
            {
                BeforeScaleYSet?.Invoke(this, null);
                base.ScaleY = value;
                AfterScaleYSet?.Invoke(this, null);

            }
        }

        public event EventHandler BeforeScaleYSet;

        public event EventHandler AfterScaleYSet;

        #endregion


        #region Setting Text Properties

        public float TextInstanceRed
        {
            get
            {
                return TextAlphaBetaInstance.TextInstanceRed;
            }
            set
            {
                TextAlphaBetaInstance.TextInstanceRed = value;
            }
        }
        public float TextInstanceGreen
        {
            get
            {
                return TextAlphaBetaInstance.TextInstanceGreen;
            }
            set
            {
                TextAlphaBetaInstance.TextInstanceGreen = value;
            }
        }
        public float TextInstanceBlue
        {
            get
            {
                return TextAlphaBetaInstance.TextInstanceBlue;
            }
            set
            {
                TextAlphaBetaInstance.TextInstanceBlue = value;
            }
        }
        public float TextInstanceAlpha
        {
            get
            {
                return TextAlphaBetaInstance.TextInstanceAlpha;
            }
            set
            {
                TextAlphaBetaInstance.TextInstanceAlpha = value;
            }
        }
        public float TextInstanceSpacing
        {
            get
            {
                return TextAlphaBetaInstance.Spacing;
            }
            set
            {
                TextAlphaBetaInstance.Spacing = value;
            }
        }
        public float TextInstanceNewLineDistance
        {
            get
            {
                return TextAlphaBetaInstance.TextInstanceNewLineDistance;
            }
            set
            {
                TextAlphaBetaInstance.TextInstanceNewLineDistance = value;
            }
        }
        public float TextMaxWidth
        {
            get
            {
                return TextAlphaBetaInstance.TextInstanceMaxWidth;
            }
            set
            {
                TextAlphaBetaInstance.TextInstanceMaxWidth = value;
            }
        }
        #endregion

        #region Getting Visible Properties
        public event EventHandler BeforeVisibleSet;

        public event EventHandler AfterVisibleSet;

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                BeforeVisibleSet?.Invoke(this, null);
                base.Visible = value; 
                AfterVisibleSet?.Invoke(this, null);

            }
        }

        #endregion


        #endregion

        public ScrollingDescription()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public ScrollingDescription(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public ScrollingDescription(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            FullscreenLayer = new FlatRedBall.Graphics.Layer();
            FullscreenLayer.Name = "FullscreenLayer";
            TextAlphaBetaInstance = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            TextAlphaBetaInstance.Name = "TextAlphaBetaInstance";

            base.InitializeEntity(addToManagers);
        }

        public override void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.ReAddToManagers(layerToAddTo);
            FlatRedBall.SpriteManager.AddLayer(FullscreenLayer);
            FlatRedBall.SpriteManager.MoveLayerAboveLayer(FullscreenLayer, LayerProvidedByContainer);
            FullscreenLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                FullscreenLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                FullscreenLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            TextAlphaBetaInstance.ReAddToManagers(LayerProvidedByContainer);
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddLayer(FullscreenLayer);
            FlatRedBall.SpriteManager.MoveLayerAboveLayer(FullscreenLayer, LayerProvidedByContainer);
            FullscreenLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                FullscreenLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                FullscreenLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            TextAlphaBetaInstance.AddToManagers(LayerProvidedByContainer);
            base.AddToManagers(layerToAddTo);
            CustomInitialize();
        }

        public override void Activity()
        {
            base.Activity();
            TextAlphaBetaInstance.Activity();
            CustomActivity();
        }

        public override void Destroy()
        {
            base.Destroy();

            if (FullscreenLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(FullscreenLayer);
            }
            if (TextAlphaBetaInstance != null)
            {
                TextAlphaBetaInstance.Destroy();
                TextAlphaBetaInstance.Detach();
            }

            CustomDestroy();
        }

        public override void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.AfterDisplayTextSet += OnAfterDisplayTextSet;
            this.AfterScaleYSet += OnAfterScaleYSet;
            base.PostInitialize();
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.CopyAbsoluteToRelative();
                TextAlphaBetaInstance.AttachTo(this, false);
            }
            TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello.  This should wrap because it's really long.");
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = -190f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = -190f;
            }
            TextAlphaBetaInstance.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Top;
            TextAlphaBetaInstance.TextInstanceMaxWidth = 380f;
            TextAlphaBetaInstance.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Wrap;
            TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
        }

        public override void RemoveFromManagers()
        {
            base.RemoveFromManagers();
            base.RemoveFromManagers();
            if (FullscreenLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(FullscreenLayer);
            }
            TextAlphaBetaInstance.RemoveFromManagers();
        }

        public override void AssignCustomVariables(bool callOnContainedElements)
        {
            base.AssignCustomVariables(callOnContainedElements);
            if (callOnContainedElements)
            {
                TextAlphaBetaInstance.AssignCustomVariables(true);
            }
            TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello.  This should wrap because it's really long.");
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = -190f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = -190f;
            }
            TextAlphaBetaInstance.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Top;
            TextAlphaBetaInstance.TextInstanceMaxWidth = 380f;
            TextAlphaBetaInstance.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Wrap;
            TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;
            DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello.  This should wrap because it's really long.");
            ScrollsHorizontally = false;
            ScrollsVertically = true;
            ScaleX = 45f;
            ScaleY = 40f;
            if (Parent == null)
            {
                X = 0f;
            }
            else
            {
                RelativeX = 0f;
            }
            if (Parent == null)
            {
                Y = 0f;
            }
            else
            {
                RelativeY = 0f;
            }
            if (Parent == null)
            {
                Z = 0f;
            }
            else if (Parent is FlatRedBall.Camera)
            {
                RelativeZ = -40f;
            }
            else
            {
                RelativeZ = 0f;
            }
            Visible = true;
            TextInstanceSpacing = 13f;
            TextInstanceNewLineDistance = 19.5f;
            TextMaxWidth = float.PositiveInfinity;
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            TextAlphaBetaInstance.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            SmoothScrollingContainer.LoadStaticContent(contentManagerName);
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ScrollingDescriptionStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
        }

        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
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

        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            TextAlphaBetaInstance.SetToIgnorePausing();
        }

        public override void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            base.MoveToLayer(layerToMoveTo);
            TextAlphaBetaInstance.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }

    public static class ScrollingDescriptionExtensionMethods
    {
        #region Setting Visible Properties
        public static void SetVisible(this PositionedObjectList<ScrollingDescription> list, bool value)
        {
            for(int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
        #endregion
    }

}
