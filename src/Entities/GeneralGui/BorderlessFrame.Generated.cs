using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall.Math;
using NewBaron.Entities;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall.Debugging;

namespace NewBaron.Entities.GeneralGui
{
    public static class BorderlessFrameExtensionMethods
    {
        public static void SetVisible (this PositionedObjectList<BorderlessFrame> list, bool value)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
    public class BorderlessFrame : FlatRedBall.PositionedObject, IDestroyable, IVisible
    {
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
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        protected int mCurrentColorCategoryState;
        public enum ColorCategory
        {
            Uninitialized, Unknown, RoomAssignmentGreen, Black
        }
        public ColorCategory CurrentColorCategoryState
        {
            get
            {
                if (Enum.IsDefined(typeof(ColorCategory), mCurrentColorCategoryState))
                {
                    return (ColorCategory)mCurrentColorCategoryState;
                }
                else
                {
                    return ColorCategory.Unknown;
                }
            }
            set
            {
                mCurrentColorCategoryState = (int)value;
                switch(CurrentColorCategoryState)
                {
                    case  ColorCategory.RoomAssignmentGreen:
                        SpriteFrameRed = 0.306f;
                        SpriteFrameGreen = 0.388f;
                        SpriteFrameBlue = 0.271f;
                        break;
                    case  ColorCategory.Black:
                        SpriteFrameRed = 0f;
                        SpriteFrameGreen = 0f;
                        SpriteFrameBlue = 0f;
                        break;
                }
            }
        }
        public float SpriteFrameRed
        {
            get
            {
                return SpriteFrame.Red;
            }
            set
            {
                SpriteFrame.Red = value;
            }
        }
        public float SpriteFrameGreen
        {
            get
            {
                return SpriteFrame.Green;
            }
            set
            {
                SpriteFrame.Green = value;
            }
        }
        public float SpriteFrameBlue
        {
            get
            {
                return SpriteFrame.Blue;
            }
            set
            {
                SpriteFrame.Blue = value;
            }
        }
        public float SpriteFrameScaleX
        {
            get
            {
                return SpriteFrame.ScaleX;
            }
            set
            {
                SpriteFrame.ScaleX = value;
            }
        }
        public float SpriteFrameScaleY
        {
            get
            {
                return SpriteFrame.ScaleY;
            }
            set
            {
                SpriteFrame.ScaleY = value;
            }
        }
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }
        public bool IgnoresParentVisibility
        {
            get;
            set;
        }
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }
        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                else
                {
                    return null;
                }
            }
        }
        public BorderlessFrame () : 
                this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }
        protected bool mVisible = true;
        public BorderlessFrame(string contentManagerName) : 
                this(contentManagerName, true)
        {
        }
        public BorderlessFrame(string contentManagerName, bool addToManagers) : 
                base()
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }
        protected virtual void InitializeEntity (bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            EntireScene = SceneFile.Clone();
            for (int i = 0; i < this.EntireScene.Texts.Count; i++)
            {
                EntireScene.Texts[i].DisplayText = LocalizationManager.Translate(EntireScene.Texts[i].DisplayText);
                EntireScene.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
            }
            SpriteFrame = EntireScene.SpriteFrames.FindByName("RoundedFrame");
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            EntireScene.AddToManagers(LayerProvidedByContainer);
        }
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            EntireScene.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
        public virtual void Activity ()
        {
            CustomActivity();
            EntireScene.ManageAll();
        }
        public virtual void Destroy ()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);
            if (EntireScene != null)
            {
                EntireScene.RemoveFromManagers(ContentManagerName != "Global");
            }
            if (SpriteFrame != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteFrame(SpriteFrame);
            }
            CustomDestroy();
        }
        public virtual void PostInitialize ()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            EntireScene.CopyAbsoluteToRelative(false);
            EntireScene.AttachAllDetachedTo(this, false);
            if (SpriteFrame.Parent == null)
            {
                SpriteFrame.AttachTo(this, false);
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }
        public virtual void RemoveFromManagers ()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (EntireScene != null)
            {
                EntireScene.RemoveFromManagers(false);
            }
            if (SpriteFrame != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteFrame(SpriteFrame);
            }
        }
        public virtual void AssignCustomVariables (bool callOnContainedElements)
        {
            this.SpriteFrameRed = 1f;
            this.SpriteFrameGreen = 0f;
            this.SpriteFrameBlue = 0f;
            if (Parent == null)
            {
                this.X = 0f;
            }
            else
            {
                this.RelativeX = 0f;
            }
            if (Parent == null)
            {
                this.Y = 0f;
            }
            else
            {
                this.RelativeY = 0f;
            }
            if (Parent == null)
            {
                this.Z = 0f;
            }
            else if (Parent is Camera)
            {
                this.RelativeZ = -40f;
            }
            else
            {
                this.RelativeZ = 0f;
            }
            this.SpriteFrameScaleX = 20f;
            this.SpriteFrameScaleY = 20f;
        }
        public virtual void ConvertToManuallyUpdated ()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            EntireScene.ConvertToManuallyUpdated();
        }
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BorderlessFrameStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/generalgui/borderlessframe/scenefile.scnx", ContentManagerName);
            }
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent ()
        {
        }
        public FlatRedBall.Instructions.Instruction InterpolateToState (ColorCategory stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrame.RedRate = (0.306f - SpriteFrame.Red) / (float)secondsToTake;
                    SpriteFrame.GreenRate = (0.388f - SpriteFrame.Green) / (float)secondsToTake;
                    SpriteFrame.BlueRate = (0.271f - SpriteFrame.Blue) / (float)secondsToTake;
                    break;
                case  ColorCategory.Black:
                    SpriteFrame.RedRate = (0f - SpriteFrame.Red) / (float)secondsToTake;
                    SpriteFrame.GreenRate = (0f - SpriteFrame.Green) / (float)secondsToTake;
                    SpriteFrame.BlueRate = (0f - SpriteFrame.Blue) / (float)secondsToTake;
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<ColorCategory>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (ColorCategory stateToStop)
        {
            switch(stateToStop)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrame.RedRate = 0f;
                    SpriteFrame.GreenRate = 0f;
                    SpriteFrame.BlueRate = 0f;
                    break;
                case  ColorCategory.Black:
                    SpriteFrame.RedRate = 0f;
                    SpriteFrame.GreenRate = 0f;
                    SpriteFrame.BlueRate = 0f;
                    break;
            }
            CurrentColorCategoryState = stateToStop;
        }
        public void InterpolateBetween (ColorCategory firstState, ColorCategory secondState, float interpolationValue)
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            bool setSpriteFrameRed = true;
            float SpriteFrameRedFirstValue= 0;
            float SpriteFrameRedSecondValue= 0;
            switch(firstState)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrameRedFirstValue = 0.306f;
                    break;
                case  ColorCategory.Black:
                    SpriteFrameRedFirstValue = 0f;
                    break;
            }
            switch(secondState)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrameRedSecondValue = 0.306f;
                    break;
                case  ColorCategory.Black:
                    SpriteFrameRedSecondValue = 0f;
                    break;
            }
            bool setSpriteFrameGreen = true;
            float SpriteFrameGreenFirstValue= 0;
            float SpriteFrameGreenSecondValue= 0;
            switch(firstState)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrameGreenFirstValue = 0.388f;
                    break;
                case  ColorCategory.Black:
                    SpriteFrameGreenFirstValue = 0f;
                    break;
            }
            switch(secondState)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrameGreenSecondValue = 0.388f;
                    break;
                case  ColorCategory.Black:
                    SpriteFrameGreenSecondValue = 0f;
                    break;
            }
            bool setSpriteFrameBlue = true;
            float SpriteFrameBlueFirstValue= 0;
            float SpriteFrameBlueSecondValue= 0;
            switch(firstState)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrameBlueFirstValue = 0.271f;
                    break;
                case  ColorCategory.Black:
                    SpriteFrameBlueFirstValue = 0f;
                    break;
            }
            switch(secondState)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    SpriteFrameBlueSecondValue = 0.271f;
                    break;
                case  ColorCategory.Black:
                    SpriteFrameBlueSecondValue = 0f;
                    break;
            }
            if (setSpriteFrameRed)
            {
                SpriteFrameRed = SpriteFrameRedFirstValue * (1 - interpolationValue) + SpriteFrameRedSecondValue * interpolationValue;
            }
            if (setSpriteFrameGreen)
            {
                SpriteFrameGreen = SpriteFrameGreenFirstValue * (1 - interpolationValue) + SpriteFrameGreenSecondValue * interpolationValue;
            }
            if (setSpriteFrameBlue)
            {
                SpriteFrameBlue = SpriteFrameBlueFirstValue * (1 - interpolationValue) + SpriteFrameBlueSecondValue * interpolationValue;
            }
            if (interpolationValue < 1)
            {
                mCurrentColorCategoryState = (int)firstState;
            }
            else
            {
                mCurrentColorCategoryState = (int)secondState;
            }
        }
        public static void PreloadStateContent (ColorCategory state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  ColorCategory.RoomAssignmentGreen:
                    break;
                case  ColorCategory.Black:
                    break;
            }
        }
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();
        protected static FlatRedBall.Scene SceneFile;
        private FlatRedBall.Scene EntireScene;
        private FlatRedBall.ManagedSpriteGroups.SpriteFrame SpriteFrame;
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                default:
                    return null;
            }
        }
        public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                default:
                    return null;
            }
        }
        private object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "SceneFile":
                    return SceneFile;
                default:
                    return null;
            }
        }
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
        public virtual void SetToIgnorePausing ()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(EntireScene);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SpriteFrame);
        }
        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(EntireScene);
            }
            EntireScene.AddToManagers(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        protected bool mIsPaused;
    }
}
