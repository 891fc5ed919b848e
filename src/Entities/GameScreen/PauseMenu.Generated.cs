namespace NewBaron.Entities.GameScreen
{
    public class PauseMenu : NewBaron.Entities.GeneralGui.MultiButtonMenu , FlatRedBall.Graphics.IDestroyable, FlatRedBall.Performance.IPoolable, FlatRedBall.Graphics.IVisible
    {
        // This is made static so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            get
            {
                return NewBaron.Entities.GeneralGui.MultiButtonMenu.ContentManagerName;
            }
            set
            {
                NewBaron.Entities.GeneralGui.MultiButtonMenu.ContentManagerName = value;
            }
        }
        public enum TransitionCategory
        {
            Uninitialized,
            Unknown,
            OffScreen,
            OnScreen
        }
        protected int mCurrentTransitionCategoryState;
        public Microsoft.Xna.Framework.Media.Song SongToPlay
        {
            set
            {
                OptionsEntityInstance.SongToPlay = value;
            }
        }
        public TransitionCategory CurrentTransitionCategoryState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(TransitionCategory), mCurrentTransitionCategoryState) == false)
                {
                    return TransitionCategory.Unknown;
                }
                else
                {
                    return (TransitionCategory)mCurrentTransitionCategoryState;
                }
            }
            set
            {
                mCurrentTransitionCategoryState = (int)value;
                switch(CurrentTransitionCategoryState)
                {
                    case  TransitionCategory.OffScreen:
                        this.DimmingSpriteAlpha = 0F;
                        if (TopButton.Parent == null)
                        {
                            this.TopButtonX = 550F;
                        }
                        else
                        {
                            TopButton.RelativeX = 550F;
                        }
                        if (MiddleButton.Parent == null)
                        {
                            this.MiddleButtonX = 550F;
                        }
                        else
                        {
                            MiddleButton.RelativeX = 550F;
                        }
                        if (BottomButton.Parent == null)
                        {
                            this.BottomButtonX = 550F;
                        }
                        else
                        {
                            BottomButton.RelativeX = 550F;
                        }
                        break;
                    case  TransitionCategory.OnScreen:
                        this.DimmingSpriteAlpha = 0.7F;
                        if (TopButton.Parent == null)
                        {
                            this.TopButtonX = 0F;
                        }
                        else
                        {
                            TopButton.RelativeX = 0F;
                        }
                        if (MiddleButton.Parent == null)
                        {
                            this.MiddleButtonX = 0F;
                        }
                        else
                        {
                            MiddleButton.RelativeX = 0F;
                        }
                        if (BottomButton.Parent == null)
                        {
                            this.BottomButtonX = 0F;
                        }
                        else
                        {
                            BottomButton.RelativeX = 0F;
                        }
                        break;
                }
            }
        }
        public override FlatRedBall.Graphics.ColorOperation DimmingSpriteColorOperation
        {
            get
            {
                return this.DimmingSprite.ColorOperation;
            }
            set
            {
                this.DimmingSprite.ColorOperation = value;
            }
        }
        public override float DimmingSpriteAlpha
        {
            get
            {
                return this.DimmingSprite.Alpha;
            }
            set
            {
                this.DimmingSprite.Alpha = value;
            }
        }
        public float TopButtonX
        {
            get
            {
                if (TopButton.Parent == null)
                {
                    return TopButton.X;
                }
                else
                {
                    return TopButton.RelativeX;
                }
            }
            set
            {
                if (TopButton.Parent == null)
                {
                    TopButton.X = value;
                }
                else
                {
                    TopButton.RelativeX = value;
                }
            }
        }
        public float MiddleButtonX
        {
            get
            {
                if (MiddleButton.Parent == null)
                {
                    return MiddleButton.X;
                }
                else
                {
                    return MiddleButton.RelativeX;
                }
            }
            set
            {
                if (MiddleButton.Parent == null)
                {
                    MiddleButton.X = value;
                }
                else
                {
                    MiddleButton.RelativeX = value;
                }
            }
        }
        public float BottomButtonX
        {
            get
            {
                if (BottomButton.Parent == null)
                {
                    return BottomButton.X;
                }
                else
                {
                    return BottomButton.RelativeX;
                }
            }
            set
            {
                if (BottomButton.Parent == null)
                {
                    BottomButton.X = value;
                }
                else
                {
                    BottomButton.RelativeX = value;
                }
            }
        }
        private NewBaron.Entities.Title.OptionsEntity OptionsEntityInstance;
        public bool AllButtonsVisible
        {
            set
            {
                BottomButton.Visible = value;
                TopButton.Visible = value;
                MiddleButton.Visible = value;
            }
        }
        private void CustomInitialize()
        {
            MakeButtonsDominant();
            TopButton.RelativeX += 0.25f;
            MiddleButton.RelativeX += 0.25f;
            BottomButton.RelativeX += 0.25f;
            TopButton.RelativeY += 0.25f;
            MiddleButton.RelativeY += 0.25f;
            BottomButton.RelativeY += 0.25f;
        }
        void MakeButtonsDominant()
        {
            FlatRedBall.Gui.GuiManager.AddDominantWindow(this.BottomButton);
            FlatRedBall.Gui.GuiManager.AddDominantWindow(this.TopButton);
            FlatRedBall.Gui.GuiManager.AddDominantWindow(this.MiddleButton);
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
        public void FadeIn()
        {
            Visible = true;
            this.CurrentTransitionCategoryState = TransitionCategory.OffScreen;
            this.InterpolateToState(PauseMenu.TransitionCategory.OffScreen, PauseMenu.TransitionCategory.OnScreen, 0.4, FlatRedBall.Glue.StateInterpolation.InterpolationType.Sinusoidal, FlatRedBall.Glue.StateInterpolation.Easing.Out);
        }
        public void FadeOut()
        {
            this.CurrentTransitionCategoryState = TransitionCategory.OnScreen;
            float secondsToTake = 0.4F;
            this.InterpolateToState(PauseMenu.TransitionCategory.OnScreen, PauseMenu.TransitionCategory.OffScreen, secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType.Sinusoidal, FlatRedBall.Glue.StateInterpolation.Easing.In);
            this.Set("Visible").To(false).After(secondsToTake);
        }
        public void SetOptionsEntitySong()
        {
            OptionsEntityInstance.SongToPlay = FlatRedBall.Audio.AudioManager.CurrentlyPlayingSong;
        }
        public void PerformAndroidGameScreenAdjustments()
        {
            OptionsEntityInstance.PerformAndroidGameScreenAdjustments();
        }
        public event FlatRedBall.Gui.WindowEvent ResumeButtonClick;
        public event FlatRedBall.Gui.WindowEvent OptionsButtonClick;
        public event FlatRedBall.Gui.WindowEvent ExitButtonClick;
        public event FlatRedBall.Gui.WindowEvent OptionsEntityInstanceOkClick;
        private void OnResumeButtonClick (FlatRedBall.Gui.IWindow callingWindow) 
        {
        }
        private void OnOptionsButtonClick (FlatRedBall.Gui.IWindow callingWindow) 
        {
            var action = new FlatRedBall.Instructions.DelegateInstruction(OptionsButtonClickDelayed);
            action.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + NewBaron.Entities.GeneralGui.ScrollButton.ClickDelay;
            this.Instructions.Add(action);
        }
        private void OptionsButtonClickDelayed()
        {
            this.AllButtonsVisible = false;
            this.OptionsEntityInstance.Visible = true;
            FlatRedBall.Gui.GuiManager.SortZAndLayerBased();
        }
        private void OnExitButtonClick (FlatRedBall.Gui.IWindow callingWindow) 
        {
        }
        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (this.BeforeVisibleSet != null)
                    this.BeforeVisibleSet(this, null);
                base.Visible = value;
                if (this.AfterVisibleSet != null)
                    this.AfterVisibleSet(this, null);
            }
        }
        private void OnAfterVisibleSet(object sender, System.EventArgs e)
        {
            this.TopButton.ResetButton();
            this.BottomButton.ResetButton();
            this.MiddleButton.ResetButton();
            if(this.Visible)
            {
                this.MakeButtonsDominant();
            }
        }
        private void OnOptionsEntityInstanceOkClick (FlatRedBall.Gui.IWindow callingWindow) 
        {
            NewBaron.Entities.GeneralGui.ScrollButton.Delay(OptionsOkayDelay);
        }
        private void OptionsOkayDelay()
        {
            this.AllButtonsVisible = true;
            this.OptionsEntityInstance.Visible = false;
            this.TopButton.ResetButton();
            this.BottomButton.ResetButton();
            this.MiddleButton.ResetButton();
        }
        private FlatRedBall.Glue.StateInterpolation.Tweener mTransitionCategoryTweener;
        private TransitionCategory mFromTransitionCategoryTween;
        private TransitionCategory mToTransitionCategoryTween;
        public PauseMenu () : 
                this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }
        public PauseMenu (string contentManagerName) : 
                this(contentManagerName, true)
        {
        }
        public PauseMenu (string contentManagerName, bool addToManagers) : 
                base(contentManagerName, addToManagers)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
        }
        protected override void InitializeEntity (bool addToManagers) 
        {
            LoadStaticContent(ContentManagerName);
            OptionsEntityInstance = new NewBaron.Entities.Title.OptionsEntity(ContentManagerName, false);
            OptionsEntityInstance.Name = "OptionsEntityInstance";
            this.mTransitionCategoryTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            this.mTransitionCategoryTweener.PositionChanged = (value) => InterpolateBetween(mFromTransitionCategoryTween, mToTransitionCategoryTween, value);
            this.mTransitionCategoryTweener.Ended += () => this.CurrentTransitionCategoryState = mToTransitionCategoryTween;
            
            base.InitializeEntity(addToManagers);
        }
        public override void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo) 
        {
            base.ReAddToManagers(layerToAddTo);
            OptionsEntityInstance.ReAddToManagers(LayerProvidedByContainer);
        }
        public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo) 
        {
            LayerProvidedByContainer = layerToAddTo;
            OptionsEntityInstance.AddToManagers(LayerProvidedByContainer);
            base.AddToManagers(layerToAddTo);
            CustomInitialize();
        }
        public override void Activity () 
        {
            base.Activity();
            
            OptionsEntityInstance.Activity();
            
            mTransitionCategoryTweener.Update(FlatRedBall.TimeManager.SecondDifference);
                                                                    
            CustomActivity();
        }
        public override void Destroy () 
        {
            base.Destroy();
            if (Used)
            {
                NewBaron.Factories.PauseMenuFactory.MakeUnused(this, false);
            }
            if (OptionsEntityInstance != null)
            {
                OptionsEntityInstance.Destroy();
                OptionsEntityInstance.Detach();
            }
            
            CustomDestroy();
        }
        public override void PostInitialize () 
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.TopButton.ClickNoSlide += this.OnResumeButtonClick;
            TopButton.ClickNoSlide += OnResumeButtonClickTunnel;
            this.MiddleButton.ClickNoSlide += this.OnOptionsButtonClick;
            MiddleButton.ClickNoSlide += OnOptionsButtonClickTunnel;
            this.BottomButton.ClickNoSlide += this.OnExitButtonClick;
            BottomButton.ClickNoSlide += OnExitButtonClickTunnel;
            this.AfterVisibleSet += this.OnAfterVisibleSet;
            this.OptionsEntityInstance.OkClick += this.OnOptionsEntityInstanceOkClick;
            OptionsEntityInstance.OkClick += OnOptionsEntityInstanceOkClickTunnel;
            base.PostInitialize();
            if (TopButton.Parent == null)
            {
                TopButton.CopyAbsoluteToRelative();
                TopButton.AttachTo(this, false);
            }
            TopButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Resume");
            if (MiddleButton.Parent == null)
            {
                MiddleButton.CopyAbsoluteToRelative();
                MiddleButton.AttachTo(this, false);
            }
            MiddleButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Options");
            if (BottomButton.Parent == null)
            {
                BottomButton.CopyAbsoluteToRelative();
                BottomButton.AttachTo(this, false);
            }
            BottomButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Exit");
            if (DimmingSprite.Parent == null)
            {
                DimmingSprite.CopyAbsoluteToRelative();
                DimmingSprite.AttachTo(this, false);
            }
            if (DimmingSprite.Parent == null)
            {
                DimmingSprite.Z = -1F;
            }
            else
            {
                DimmingSprite.RelativeZ = -1F;
            }
            if (OptionsEntityInstance.Parent == null)
            {
                OptionsEntityInstance.CopyAbsoluteToRelative();
                OptionsEntityInstance.AttachTo(this, false);
            }
            OptionsEntityInstance.Visible = false;
            if (OptionsEntityInstance.Parent == null)
            {
                OptionsEntityInstance.Y = 44F;
            }
            else
            {
                OptionsEntityInstance.RelativeY = 44F;
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo) 
        {
            base.AddToManagersBottomUp(layerToAddTo);
        }
        public override void RemoveFromManagers () 
        {
            base.RemoveFromManagers();
            base.RemoveFromManagers();
            OptionsEntityInstance.RemoveFromManagers();
        }
        public override void AssignCustomVariables (bool callOnContainedElements) 
        {
            base.AssignCustomVariables(callOnContainedElements);
            if (callOnContainedElements)
            {
                OptionsEntityInstance.AssignCustomVariables(true);
            }
            TopButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Resume");
            MiddleButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Options");
            BottomButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Exit");
            if (DimmingSprite.Parent == null)
            {
                DimmingSprite.Z = -1F;
            }
            else
            {
                DimmingSprite.RelativeZ = -1F;
            }
            OptionsEntityInstance.Visible = false;
            if (OptionsEntityInstance.Parent == null)
            {
                OptionsEntityInstance.Y = 44F;
            }
            else
            {
                OptionsEntityInstance.RelativeY = 44F;
            }
            Visible = true;
            this.DimmingSpriteColorOperation = FlatRedBall.Graphics.ColorOperation.Color;
            this.DimmingSpriteAlpha = 0.7F;
            this.TopButtonX = 0F;
            this.MiddleButtonX = 0F;
            this.BottomButtonX = 0F;
        }
        public override void ConvertToManuallyUpdated () 
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            OptionsEntityInstance.ConvertToManuallyUpdated();
        }
        public static new void LoadStaticContent (string contentManagerName) 
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            NewBaron.Entities.GeneralGui.MultiButtonMenu.LoadStaticContent(contentManagerName);
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PauseMenuStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            NewBaron.Entities.GeneralGui.ScrollButton.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Title.OptionsEntity.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent () 
        {
        }
        public FlatRedBall.Instructions.Instruction InterpolateToState (TransitionCategory stateToInterpolateTo, double secondsToTake) 
        {
            switch(stateToInterpolateTo)
            {
                case  TransitionCategory.OffScreen:
                    DimmingSprite.AlphaRate = (0 - DimmingSprite.Alpha) / (float)secondsToTake;
                    if (TopButton.Parent != null)
                    {
                        TopButton.RelativeXVelocity = (550 - TopButton.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        TopButton.XVelocity = (550 - TopButton.X) / (float)secondsToTake;
                    }
                    if (MiddleButton.Parent != null)
                    {
                        MiddleButton.RelativeXVelocity = (550 - MiddleButton.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        MiddleButton.XVelocity = (550 - MiddleButton.X) / (float)secondsToTake;
                    }
                    if (BottomButton.Parent != null)
                    {
                        BottomButton.RelativeXVelocity = (550 - BottomButton.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        BottomButton.XVelocity = (550 - BottomButton.X) / (float)secondsToTake;
                    }
                    break;
                case  TransitionCategory.OnScreen:
                    DimmingSprite.AlphaRate = (0.7F - DimmingSprite.Alpha) / (float)secondsToTake;
                    if (TopButton.Parent != null)
                    {
                        TopButton.RelativeXVelocity = (0 - TopButton.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        TopButton.XVelocity = (0 - TopButton.X) / (float)secondsToTake;
                    }
                    if (MiddleButton.Parent != null)
                    {
                        MiddleButton.RelativeXVelocity = (0 - MiddleButton.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        MiddleButton.XVelocity = (0 - MiddleButton.X) / (float)secondsToTake;
                    }
                    if (BottomButton.Parent != null)
                    {
                        BottomButton.RelativeXVelocity = (0 - BottomButton.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        BottomButton.XVelocity = (0 - BottomButton.X) / (float)secondsToTake;
                    }
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<PauseMenu.TransitionCategory>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        public void StopStateInterpolation (TransitionCategory stateToStop) 
        {
            switch(stateToStop)
            {
                case  TransitionCategory.OffScreen:
                    DimmingSprite.AlphaRate = 0F;
                    if (TopButton.Parent != null)
                    {
                        TopButton.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TopButton.XVelocity = 0;
                    }
                    if (MiddleButton.Parent != null)
                    {
                        MiddleButton.RelativeXVelocity = 0;
                    }
                    else
                    {
                        MiddleButton.XVelocity = 0;
                    }
                    if (BottomButton.Parent != null)
                    {
                        BottomButton.RelativeXVelocity = 0;
                    }
                    else
                    {
                        BottomButton.XVelocity = 0;
                    }
                    break;
                case  TransitionCategory.OnScreen:
                    DimmingSprite.AlphaRate = 0F;
                    if (TopButton.Parent != null)
                    {
                        TopButton.RelativeXVelocity = 0;
                    }
                    else
                    {
                        TopButton.XVelocity = 0;
                    }
                    if (MiddleButton.Parent != null)
                    {
                        MiddleButton.RelativeXVelocity = 0;
                    }
                    else
                    {
                        MiddleButton.XVelocity = 0;
                    }
                    if (BottomButton.Parent != null)
                    {
                        BottomButton.RelativeXVelocity = 0;
                    }
                    else
                    {
                        BottomButton.XVelocity = 0;
                    }
                    break;
            }
            this.CurrentTransitionCategoryState = stateToStop;
        }
        public void InterpolateBetween (TransitionCategory firstState, TransitionCategory secondState, float interpolationValue) 
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            bool setDimmingSpriteAlpha = true;
            float DimmingSpriteAlphaFirstValue=0;
            float DimmingSpriteAlphaSecondValue=0;
            bool setTopButtonX = true;
            float TopButtonXFirstValue=0;
            float TopButtonXSecondValue=0;
            bool setMiddleButtonX = true;
            float MiddleButtonXFirstValue=0;
            float MiddleButtonXSecondValue=0;
            bool setBottomButtonX = true;
            float BottomButtonXFirstValue=0;
            float BottomButtonXSecondValue=0;
            switch(firstState)
            {
                case  TransitionCategory.OffScreen:
                    DimmingSpriteAlphaFirstValue = 0F;
                    TopButtonXFirstValue = 550F;
                    MiddleButtonXFirstValue = 550F;
                    BottomButtonXFirstValue = 550F;
                    break;
                case  TransitionCategory.OnScreen:
                    DimmingSpriteAlphaFirstValue = 0.7F;
                    TopButtonXFirstValue = 0F;
                    MiddleButtonXFirstValue = 0F;
                    BottomButtonXFirstValue = 0F;
                    break;
            }
            switch(secondState)
            {
                case  TransitionCategory.OffScreen:
                    DimmingSpriteAlphaSecondValue = 0F;
                    TopButtonXSecondValue = 550F;
                    MiddleButtonXSecondValue = 550F;
                    BottomButtonXSecondValue = 550F;
                    break;
                case  TransitionCategory.OnScreen:
                    DimmingSpriteAlphaSecondValue = 0.7F;
                    TopButtonXSecondValue = 0F;
                    MiddleButtonXSecondValue = 0F;
                    BottomButtonXSecondValue = 0F;
                    break;
            }
            if (setDimmingSpriteAlpha)
            {
                this.DimmingSpriteAlpha = DimmingSpriteAlphaFirstValue * (1 - interpolationValue) + DimmingSpriteAlphaSecondValue * interpolationValue;
            }
            if (setTopButtonX)
            {
                if (TopButton.Parent != null)
                {
                    TopButton.RelativeX = TopButtonXFirstValue * (1 - interpolationValue) + TopButtonXSecondValue * interpolationValue;
                }
                else
                {
                    this.TopButtonX = TopButtonXFirstValue * (1 - interpolationValue) + TopButtonXSecondValue * interpolationValue;
                }
            }
            if (setMiddleButtonX)
            {
                if (MiddleButton.Parent != null)
                {
                    MiddleButton.RelativeX = MiddleButtonXFirstValue * (1 - interpolationValue) + MiddleButtonXSecondValue * interpolationValue;
                }
                else
                {
                    this.MiddleButtonX = MiddleButtonXFirstValue * (1 - interpolationValue) + MiddleButtonXSecondValue * interpolationValue;
                }
            }
            if (setBottomButtonX)
            {
                if (BottomButton.Parent != null)
                {
                    BottomButton.RelativeX = BottomButtonXFirstValue * (1 - interpolationValue) + BottomButtonXSecondValue * interpolationValue;
                }
                else
                {
                    this.BottomButtonX = BottomButtonXFirstValue * (1 - interpolationValue) + BottomButtonXSecondValue * interpolationValue;
                }
            }
            if (interpolationValue < 1)
            {
                this.mCurrentTransitionCategoryState = (int)firstState;
            }
            else
            {
                this.mCurrentTransitionCategoryState = (int)secondState;
            }
        }
        public static void PreloadStateContent (TransitionCategory state, string contentManagerName) 
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  TransitionCategory.OffScreen:
                    break;
                case  TransitionCategory.OnScreen:
                    break;
            }
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName) 
        {
            return null;
        }
        public static new object GetFile (string memberName) 
        {
            return null;
        }
        private new object GetMember (string memberName) 
        {
            return null;
        }
        public override void SetToIgnorePausing () 
        {
            base.SetToIgnorePausing();
            this.TopButton.SetToIgnorePausing();
            this.MiddleButton.SetToIgnorePausing();
            this.BottomButton.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.DimmingSprite);
            OptionsEntityInstance.SetToIgnorePausing();
        }
        public void InterpolateToState (TransitionCategory fromState, TransitionCategory toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing) 
        {
            if (secondsToTake <= 0)
            {
                this.CurrentTransitionCategoryState = toState;
            }
            else
            {
                this.CurrentTransitionCategoryState = fromState;
                mFromTransitionCategoryTween = fromState;
                mToTransitionCategoryTween = toState;
                this.mTransitionCategoryTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }
        public override void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo) 
        {
            base.MoveToLayer(layerToMoveTo);
            TopButton.MoveToLayer (layerToMoveTo);
            MiddleButton.MoveToLayer (layerToMoveTo);
            BottomButton.MoveToLayer (layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(DimmingSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(DimmingSprite, layerToMoveTo);
            OptionsEntityInstance.MoveToLayer (layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
        private void OnResumeButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow) 
        {
            if (this.ResumeButtonClick != null)
            {
                this.ResumeButtonClick(callingWindow);
            }
        }
        private void OnOptionsButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow) 
        {
            if (this.OptionsButtonClick != null)
            {
                this.OptionsButtonClick(callingWindow);
            }
        }
        private void OnExitButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow) 
        {
            if (this.ExitButtonClick != null)
            {
                this.ExitButtonClick(callingWindow);
            }
        }
        private void OnOptionsEntityInstanceOkClickTunnel (FlatRedBall.Gui.IWindow callingWindow) 
        {
            if (this.OptionsEntityInstanceOkClick != null)
            {
                this.OptionsEntityInstanceOkClick(callingWindow);
            }
        }
        private static object mLockObject = new object();
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
    }
}
