namespace NewBaron.Entities.GameScreen
{
    public class InGameRankDisplay : ResearchDisplay, FlatRedBall.Graphics.IDestroyable
    {
        private static object mLockObject = new object();
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
        public enum RankUpCoinDiplayValues
        {
            Uninitialized = 0,
            Unknown = 1,
            OpaqueCenter = 2,
            TransparentAbove = 3,
            TransparentBelow = 4,
        }

        public enum TextPositioning
        {
            Uninitialized = 0,
            Unknown = 1,
            TextBelow = 2,
            TextToTheSide = 3,
        }

        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            TransparentBelow = 2,
            OpaqueCenter = 3,
            TransparentAbove = 4,
        }

        private int mDisplayedLevel0Base;
        private string mInitialRankStringId;
        protected int mCurrentState;
        protected int mCurrentRankUpCoinDiplayValuesState;
        protected int mCurrentTextPositioningState;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;
        private FlatRedBall.Sprite BaronHeadSprite;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta RankText;
        private NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash RankUpAnnouncementText;
        private FlatRedBall.Sprite CoinIconSprite;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta ExtraCoinsText;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta ExtraCoinsLevelUpText;
        public float RankUpTextAlphaVelocity;
        public float ExtraCoinsLevelUpAlphaVelocity;
        private static VariableState mLoadingState = VariableState.Uninitialized;

        public static float FadeInAndOutTime = 0.100000f;
        
        public static float RankUpFullOpaqueShowTime = 1.20000f;
        
        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName
        {
            get
            {
                return ResearchDisplay.ContentManagerName;
            }
            set
            {
                ResearchDisplay.ContentManagerName = value;
            }
        }
        
        public VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(VariableState), mCurrentState))
                    return (VariableState)mCurrentState;
                else
                    return VariableState.Unknown;
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case  VariableState.TransparentBelow:
                        RankUpTextAlpha = 0f;
                        if (this.RankUpAnnouncementText.Parent == null)
                            this.RankUpTextY = 60f;
                        else
                            this.RankUpAnnouncementText.RelativeY = 60f;
                        break;
                    case  VariableState.OpaqueCenter:
                        RankUpTextAlpha = 1f;
                        if (this.RankUpAnnouncementText.Parent == null)
                            this.RankUpTextY = 80f;
                        else
                            this.RankUpAnnouncementText.RelativeY = 80f;
                        break;
                    case  VariableState.TransparentAbove:
                        RankUpTextAlpha = 0f;
                        if (this.RankUpAnnouncementText.Parent == null)
                            this.RankUpTextY = 100f;
                        else
                            this.RankUpAnnouncementText.RelativeY = 100f;
                        break;
                }
                // End of CurrentState
            }
        }

        public RankUpCoinDiplayValues CurrentRankUpCoinDiplayValuesState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(RankUpCoinDiplayValues), mCurrentRankUpCoinDiplayValuesState))
                    return (RankUpCoinDiplayValues)mCurrentRankUpCoinDiplayValuesState;
                else
                    return RankUpCoinDiplayValues.Unknown;
            }
            set
            {
                mCurrentRankUpCoinDiplayValuesState = (int)value;
                switch(CurrentRankUpCoinDiplayValuesState)
                {
                    case  RankUpCoinDiplayValues.OpaqueCenter:
                        ExtraCoinsLevelUpAlpha = 1f;
                        if (this.ExtraCoinsLevelUpText.Parent == null)
                            this.ExtraCoinsLevelUpTextY = - 52f;
                        else
                            this.ExtraCoinsLevelUpText.RelativeY = -52f;
                        break;
                    case  RankUpCoinDiplayValues.TransparentAbove:
                        ExtraCoinsLevelUpAlpha = 0f;
                        if (this.ExtraCoinsLevelUpText.Parent == null)
                            this.ExtraCoinsLevelUpTextY = - 26f;
                        else
                            this.ExtraCoinsLevelUpText.RelativeY = -26f;
                        break;
                    case  RankUpCoinDiplayValues.TransparentBelow:
                        ExtraCoinsLevelUpAlpha = 0f;
                        if (this.ExtraCoinsLevelUpText.Parent == null)
                            this.ExtraCoinsLevelUpTextY = - 78f;
                        else
                            this.ExtraCoinsLevelUpText.RelativeY = -78f;
                        break;
                }
                // End of CurrentRankUpCoinDiplayValuesState
            }
        }

        public TextPositioning CurrentTextPositioningState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(TextPositioning), mCurrentTextPositioningState))
                    return (TextPositioning)mCurrentTextPositioningState;
                else
                    return TextPositioning.Unknown;
            }
            set
            {
                mCurrentTextPositioningState = (int)value;
                switch(CurrentTextPositioningState)
                {
                    case  TextPositioning.TextBelow:
                        if (this.RankText.Parent == null)
                            this.RankTextX = - 20f;
                        else
                            this.RankText.RelativeX = -20f;
                        if (this.RankText.Parent == null)
                            this.RankTextY = 0f;
                        else
                            this.RankText.RelativeY = 0f;
                        if (this.CoinIconSprite.Parent == null)
                            this.CoinIconSpriteX = - 8f;
                        else
                            this.CoinIconSprite.RelativeX = -8f;
                        if (this.CoinIconSprite.Parent == null)
                            this.CoinIconSpriteY = - 26f;
                        else
                            this.CoinIconSprite.RelativeY = -26f;
                        if (this.ExtraCoinsText.Parent == null)
                            this.ExtraCoinsTextX = 8f;
                        else
                            this.ExtraCoinsText.RelativeX = 8f;
                        if (this.ExtraCoinsText.Parent == null)
                            this.ExtraCoinsTextY = - 26f;
                        else
                            this.ExtraCoinsText.RelativeY = -26f;
                        break;
                    case  TextPositioning.TextToTheSide:
                        if (this.RankText.Parent == null)
                            this.RankTextX = 100f;
                        else
                            this.RankText.RelativeX = 100f;
                        if (this.RankText.Parent == null)
                            this.RankTextY = 44f;
                        else
                            this.RankText.RelativeY = 44f;
                        if (this.CoinIconSprite.Parent == null)
                            this.CoinIconSpriteX = 110f;
                        else
                            this.CoinIconSprite.RelativeX = 110f;
                        if (this.CoinIconSprite.Parent == null)
                            this.CoinIconSpriteY = 17f;
                        else
                            this.CoinIconSprite.RelativeY = 17f;
                        if (this.ExtraCoinsText.Parent == null)
                            this.ExtraCoinsTextX = 122f;
                        else
                            this.ExtraCoinsText.RelativeX = 122f;
                        if (this.ExtraCoinsText.Parent == null)
                            this.ExtraCoinsTextY = 18f;
                        else
                            this.ExtraCoinsText.RelativeY = 18f;
                        break;
                }
                // End of CurrentTextPositioningState
            }
        }

        public float RankUpTextAlpha
        {
            get
            {
                return RankUpAnnouncementText.TextInstanceAlpha;
            }
            set
            {
                RankUpAnnouncementText.TextInstanceAlpha = value;
            }
        }

        public float RankUpTextY
        {
            get
            {
                if (this.RankUpAnnouncementText.Parent == null)
                    return RankUpAnnouncementText.Y;
                else
                    return RankUpAnnouncementText.RelativeY;
            }
            set
            {
                if (this.RankUpAnnouncementText.Parent == null)
                    RankUpAnnouncementText.Y = value;
                else
                    RankUpAnnouncementText.RelativeY = value;
            }
        }

        public float ExtraCoinsLevelUpAlpha
        {
            get
            {
                return ExtraCoinsLevelUpText.TextInstanceAlpha;
            }
            set
            {
                ExtraCoinsLevelUpText.TextInstanceAlpha = value;
            }
        }

        public float ExtraCoinsLevelUpTextY
        {
            get
            {
                if (this.ExtraCoinsLevelUpText.Parent == null)
                    return ExtraCoinsLevelUpText.Y;
                else
                    return ExtraCoinsLevelUpText.RelativeY;
            }
            set
            {
                if (this.ExtraCoinsLevelUpText.Parent == null)
                    ExtraCoinsLevelUpText.Y = value;
                else
                    ExtraCoinsLevelUpText.RelativeY = value;
            }
        }

        public float RankTextX
        {
            get
            {
                if (this.RankText.Parent == null)
                    return RankText.X;
                else
                    return RankText.RelativeX;
            }
            set
            {
                if (this.RankText.Parent == null)
                    RankText.X = value;
                else
                    RankText.RelativeX = value;
            }
        }

        public float RankTextY
        {
            get
            {
                if (this.RankText.Parent == null)
                    return RankText.Y;
                else
                    return RankText.RelativeY;
            }
            set
            {
                if (this.RankText.Parent == null)
                    RankText.Y = value;
                else
                    RankText.RelativeY = value;
            }
        }

        public float CoinIconSpriteX
        {
            get
            {
                if (this.CoinIconSprite.Parent == null)
                    return CoinIconSprite.X;
                else
                    return CoinIconSprite.RelativeX;
            }
            set
            {
                if (this.CoinIconSprite.Parent == null)
                    CoinIconSprite.X = value;
                else
                    CoinIconSprite.RelativeX = value;
            }
        }

        public float CoinIconSpriteY
        {
            get
            {
                if (this.CoinIconSprite.Parent == null)
                    return CoinIconSprite.Y;
                else
                    return CoinIconSprite.RelativeY;
            }
            set
            {
                if (this.CoinIconSprite.Parent == null)
                    CoinIconSprite.Y = value;
                else
                    CoinIconSprite.RelativeY = value;
            }
        }

        public float ExtraCoinsTextX
        {
            get
            {
                if (this.ExtraCoinsText.Parent == null)
                    return ExtraCoinsText.X;
                else
                    return ExtraCoinsText.RelativeX;
            }
            set
            {
                if (this.ExtraCoinsText.Parent == null)
                    ExtraCoinsText.X = value;
                else
                    ExtraCoinsText.RelativeX = value;
            }
        }

        public float ExtraCoinsTextY
        {
            get
            {
                if (this.ExtraCoinsText.Parent == null)
                    return ExtraCoinsText.Y;
                else
                    return ExtraCoinsText.RelativeY;
            }
            set
            {
                if (this.ExtraCoinsText.Parent == null)
                    ExtraCoinsText.Y = value;
                else
                    ExtraCoinsText.RelativeY = value;
            }
        }

        public int DisplayedLevel0Base 
        { 
            get => mDisplayedLevel0Base;
            set 
            {
                mDisplayedLevel0Base = value;
                if(mInitialRankStringId != null)
                {
                    RankText.DisplayText = string.Format(mInitialRankStringId, (mDisplayedLevel0Base + 1).ToString());
                }
            }
        }

        private void CustomInitialize()
        {
            CurrentRankUpCoinDiplayValuesState = RankUpCoinDiplayValues.TransparentBelow;
            mInitialRankStringId = RankText.DisplayText;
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

        public void UpdateToProfile()
        {
            var playerSave = GlobalData.ProfileManager.PlayerSave;
            if (playerSave != null)
            {
                DisplayedLevel0Base = GlobalData.ProfileManager.PlayerSave.CurrentRank;
                ShowCoinsForLevel(DisplayedLevel0Base);
                int currentRank = playerSave.CurrentRank;
                long experienceAtRankStart = NewBaron.Data.PlayerSave.ExperienceForLevel(currentRank);
                long experienceAtNextRank = NewBaron.Data.PlayerSave.ExperienceForLevel(currentRank + 1);
                long experienceInRank = experienceAtNextRank - experienceAtRankStart;
                long experience = playerSave.Experience;
                experience = System.Math.Max(experience, experienceAtRankStart);
                long experienceGained = experience - experienceAtRankStart;
                float ratio = (float)experienceGained / (float)experienceInRank;
                ColorPreviewBarInstance.Ratio = ratio;
                ShowCoinsForLevel(currentRank);
            }
        }

        private void ShowCoinsForLevel(int currentLevel)
        {
            float goldMultiple = GlobalData.ProfileManager.PlayerSave.GetGoldMultiple(currentLevel);
            int percent = FlatRedBall.Math.MathFunctions.RoundToInt((goldMultiple - 1f) * 100f);
            ExtraCoinsText.DisplayText = "+" + percent + "%";
        }

        public void ShowRankUpAnnouncementAnimation()
        {
            int rankBefore = DisplayedLevel0Base;
            CurrentState = VariableState.TransparentBelow;
            InterpolateToState(VariableState.OpaqueCenter, FadeInAndOutTime);
            this.Call(() =>
            {
                InterpolateToState(VariableState.TransparentAbove, FadeInAndOutTime);
            }).After(RankUpFullOpaqueShowTime);
            float coinAnnouncementDelay = 0.4f;
            this.Call(() =>
            {
                ShowRankUpCoinAnnouncementAnimation(rankBefore + 1);
            }).After(coinAnnouncementDelay);
            this.Call(() =>
            {
                RankUpAnnouncementText.RelativeY += 0.25f;
            }).After(FadeInAndOutTime + 0.01f);
        }

        private void ShowRankUpCoinAnnouncementAnimation(int rankAfter)
        {
            CurrentRankUpCoinDiplayValuesState = RankUpCoinDiplayValues.TransparentBelow;
            InterpolateToState(RankUpCoinDiplayValues.OpaqueCenter, FadeInAndOutTime);
            this.Call(() =>
            {
                InterpolateToState(RankUpCoinDiplayValues.TransparentAbove, FadeInAndOutTime);
                ShowCoinsForLevel(rankAfter);
            }).After(RankUpFullOpaqueShowTime);
        }

        public void AndroidLevelSelectMenuAdjustments()
        {
            CoinIconSprite.RelativeX -= 0.5f;
            ColorPreviewBarInstance.RelativeY -= 0.5f;
            BaronHeadSprite.RelativeY -= 0.5f;
        }

        public void PerformAndroidGameScreenAdjustments()
        {
            CoinIconSprite.RelativeX -= 0.25f;
            CoinIconSprite.RelativeY -= 0.25f;
            ColorPreviewBarInstance.RelativeY -= 0.5f;
            BaronHeadSprite.RelativeY -= 0.5f;
            ExtraCoinsText.RelativeX += 0.25f;
            ExtraCoinsText.RelativeY -= 0.25f;
            RankUpAnnouncementText.RelativeX += 0.25f;
            RankText.RelativeX += 0.25f;
        }

        public InGameRankDisplay () 
			:this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}
        
		public InGameRankDisplay (string contentManagerName) 
			:this(contentManagerName, true)
		{
		}
        
		public InGameRankDisplay (string contentManagerName, bool addToManagers) 
			:base(contentManagerName, addToManagers)
		{
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
		}
        
		protected override void InitializeEntity (bool addToManagers) 
		{
            LoadStaticContent(ContentManagerName);
            BaronHeadSprite = new FlatRedBall.Sprite();
            BaronHeadSprite.Name = "BaronHeadSprite";
            RankText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            RankText.Name = "RankText";
            RankUpAnnouncementText = new NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash(ContentManagerName, false);
            RankUpAnnouncementText.Name = "RankUpAnnouncementText";
            CoinIconSprite = new FlatRedBall.Sprite();
            CoinIconSprite.Name = "CoinIconSprite";
            ExtraCoinsText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            ExtraCoinsText.Name = "ExtraCoinsText";
            ExtraCoinsLevelUpText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            ExtraCoinsLevelUpText.Name = "ExtraCoinsLevelUpText";
            
            base.InitializeEntity(addToManagers);
		}
        
		public override void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo) 
		{
			base.ReAddToManagers(layerToAddTo);
            FlatRedBall.SpriteManager.AddToLayer(BaronHeadSprite, LayerProvidedByContainer);
            RankText.ReAddToManagers(LayerProvidedByContainer);
            RankUpAnnouncementText.ReAddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(CoinIconSprite, LayerProvidedByContainer);
            ExtraCoinsText.ReAddToManagers(LayerProvidedByContainer);
            ExtraCoinsLevelUpText.ReAddToManagers(LayerProvidedByContainer);
		}
        
		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo) 
		{
			LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddToLayer(BaronHeadSprite, LayerProvidedByContainer);
            RankText.AddToManagers(LayerProvidedByContainer);
            RankUpAnnouncementText.AddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(CoinIconSprite, LayerProvidedByContainer);
            ExtraCoinsText.AddToManagers(LayerProvidedByContainer);
            ExtraCoinsLevelUpText.AddToManagers(LayerProvidedByContainer);
			base.AddToManagers(layerToAddTo);
			CustomInitialize();
		}
        
		public override void Activity () 
		{
			base.Activity();
            if (RankUpTextAlphaVelocity != 0)
            {
                RankUpTextAlpha += RankUpTextAlphaVelocity * FlatRedBall.TimeManager.SecondDifference;
            }
            if (ExtraCoinsLevelUpAlphaVelocity != 0)
            {
                ExtraCoinsLevelUpAlpha += ExtraCoinsLevelUpAlphaVelocity * FlatRedBall.TimeManager.SecondDifference;
            }
            RankText.Activity();
            RankUpAnnouncementText.Activity();
            ExtraCoinsText.Activity();
            ExtraCoinsLevelUpText.Activity();
			
			CustomActivity();
		}
		
		public override void Destroy () 
		{
			base.Destroy();
            if (BaronHeadSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(BaronHeadSprite);
            }
            if (RankText != null)
            {
                RankText.Destroy();
                RankText.Detach();
            }
            if (RankUpAnnouncementText != null)
            {
                RankUpAnnouncementText.Destroy();
                RankUpAnnouncementText.Detach();
            }
            if (CoinIconSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(CoinIconSprite);
            }
            if (ExtraCoinsText != null)
            {
                ExtraCoinsText.Destroy();
                ExtraCoinsText.Detach();
            }
            if (ExtraCoinsLevelUpText != null)
            {
                ExtraCoinsLevelUpText.Destroy();
                ExtraCoinsLevelUpText.Detach();
            }
            
			CustomDestroy();
		}

        public override void PostInitialize () 
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			base.PostInitialize();
			if (BaronHeadSprite.Parent == null)
            {
                BaronHeadSprite.CopyAbsoluteToRelative();
                BaronHeadSprite.AttachTo(this, false);
            }
            BaronHeadSprite.AnimationChains = AnimationChainListFile;
            if (BaronHeadSprite.Parent == null)
                BaronHeadSprite.X = -12f;
            else
                BaronHeadSprite.RelativeX = -12f;
            if (BaronHeadSprite.Parent == null)
                BaronHeadSprite.Y = 32f;
            else
                BaronHeadSprite.RelativeY = 32f;
            if (BaronHeadSprite.Parent == null)
                BaronHeadSprite.Z = 3f;
            else
                BaronHeadSprite.RelativeZ = 3f;
            BaronHeadSprite.PixelSize = 1f;
            BaronHeadSprite.CurrentChainName = "Bobbing";
            BaronHeadSprite.UseAnimationRelativePosition = false;
            if (RankText.Parent == null)
            {
                RankText.CopyAbsoluteToRelative();
                RankText.AttachTo(this, false);
            }
            RankText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_RankX");
            if (RankText.Parent == null)
                RankText.X = -20f;
            else
                RankText.RelativeX = -20f;
            if (RankText.Parent == null)
                RankText.Y = 0f;
            else
                RankText.RelativeY = 0f;
            if (RankText.Parent == null)
                RankText.Z = 2f;
            else
                RankText.RelativeZ = 2f;
            RankText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            RankText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;
            if (RankUpAnnouncementText.Parent == null)
            {
                RankUpAnnouncementText.CopyAbsoluteToRelative();
                RankUpAnnouncementText.AttachTo(this, false);
            }
            if (RankUpAnnouncementText.Parent == null)
                RankUpAnnouncementText.X = 30f;
            else
                RankUpAnnouncementText.RelativeX = 30f;
            if (RankUpAnnouncementText.Parent == null)
                RankUpAnnouncementText.Y = 80f;
            else
                RankUpAnnouncementText.RelativeY = 80f;
            if (RankUpAnnouncementText.Parent == null)
                RankUpAnnouncementText.Z = 2f;
            else
                RankUpAnnouncementText.RelativeZ = 2f;
            RankUpAnnouncementText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_RankUpAnnouncement");
            RankUpAnnouncementText.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            RankUpAnnouncementText.TextInstanceAlpha = 0f;
            if (ColorPreviewBarInstance.Parent == null)
            {
                ColorPreviewBarInstance.CopyAbsoluteToRelative();
                ColorPreviewBarInstance.AttachTo(this, false);
            }
            if (ColorPreviewBarInstance.Parent == null)
                ColorPreviewBarInstance.X = 70f;
            else
                ColorPreviewBarInstance.RelativeX = 70f;
            if (ColorPreviewBarInstance.Parent == null)
                ColorPreviewBarInstance.Y = 30f;
            else
                ColorPreviewBarInstance.RelativeY = 30f;
            if (ColorPreviewBarInstance.Parent == null)
                ColorPreviewBarInstance.Z = 1f;
            else
                ColorPreviewBarInstance.RelativeZ = 1f;
            if (StarSprite.Parent == null)
            {
                StarSprite.CopyAbsoluteToRelative();
                StarSprite.AttachTo(this, false);
            }
            if (StarSprite.Parent == null)
                StarSprite.X = -80f;
            else
                StarSprite.RelativeX = -80f;
            if (StarSprite.Parent == null)
                StarSprite.Y = 30f;
            else
                StarSprite.RelativeY = 30f;
            if (StarSprite.Parent == null)
                StarSprite.Z = 2f;
            else
                StarSprite.RelativeZ = 2f;
            StarSprite.PixelSize = 1f;
            StarSprite.Visible = false;
            if (CoinIconSprite.Parent == null)
            {
                CoinIconSprite.CopyAbsoluteToRelative();
                CoinIconSprite.AttachTo(this, false);
            }
            CoinIconSprite.AnimationChains = AnimationChainListFile;
            CoinIconSprite.TextureScale = 2f;
            if (CoinIconSprite.Parent == null)
                CoinIconSprite.X = -8f;
            else
                CoinIconSprite.RelativeX = -8f;
            if (CoinIconSprite.Parent == null)
                CoinIconSprite.Y = -26f;
            else
                CoinIconSprite.RelativeY = -26f;
            CoinIconSprite.CurrentChainName = "Coin";
            CoinIconSprite.UseAnimationRelativePosition = false;
            if (ExtraCoinsText.Parent == null)
            {
                ExtraCoinsText.CopyAbsoluteToRelative();
                ExtraCoinsText.AttachTo(this, false);
            }
            ExtraCoinsText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("+25%");
            if (ExtraCoinsText.Parent == null)
                ExtraCoinsText.X = 8f;
            else
                ExtraCoinsText.RelativeX = 8f;
            if (ExtraCoinsText.Parent == null)
                ExtraCoinsText.Y = -26f;
            else
                ExtraCoinsText.RelativeY = -26f;
            if (ExtraCoinsText.Parent == null)
                ExtraCoinsText.Z = 2f;
            else
                ExtraCoinsText.RelativeZ = 2f;
            ExtraCoinsText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            ExtraCoinsText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;
            if (ExtraCoinsLevelUpText.Parent == null)
            {
                ExtraCoinsLevelUpText.CopyAbsoluteToRelative();
                ExtraCoinsLevelUpText.AttachTo(this, false);
            }
            ExtraCoinsLevelUpText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("+1");
            if (ExtraCoinsLevelUpText.Parent == null)
                ExtraCoinsLevelUpText.X = 24f;
            else
                ExtraCoinsLevelUpText.RelativeX = 24f;
            if (ExtraCoinsLevelUpText.Parent == null)
                ExtraCoinsLevelUpText.Y = - 52f;
            else
                ExtraCoinsLevelUpText.RelativeY = -52f;
            if (ExtraCoinsLevelUpText.Parent == null)
                ExtraCoinsLevelUpText.Z = 2f;
            else
                ExtraCoinsLevelUpText.RelativeZ = 2f;
            ExtraCoinsLevelUpText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            ExtraCoinsLevelUpText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;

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
            if (BaronHeadSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(BaronHeadSprite);
            }
            RankText.RemoveFromManagers();
            RankUpAnnouncementText.RemoveFromManagers();
            if (CoinIconSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(CoinIconSprite);
            }
            ExtraCoinsText.RemoveFromManagers();
            ExtraCoinsLevelUpText.RemoveFromManagers();
		}
		
		public override void AssignCustomVariables (bool callOnContainedElements) 
		{
			base.AssignCustomVariables(callOnContainedElements);
            if (callOnContainedElements)
            {
                RankText.AssignCustomVariables(true);
                RankUpAnnouncementText.AssignCustomVariables(true);
                ExtraCoinsText.AssignCustomVariables(true);
                ExtraCoinsLevelUpText.AssignCustomVariables(true);
            }
            BaronHeadSprite.AnimationChains = AnimationChainListFile;
            if (BaronHeadSprite.Parent == null)
                BaronHeadSprite.X = -12f;
            else
                BaronHeadSprite.RelativeX = -12f;
            if (BaronHeadSprite.Parent == null)
                BaronHeadSprite.Y = 32f;
            else
                BaronHeadSprite.RelativeY = 32f;
            if (BaronHeadSprite.Parent == null)
                BaronHeadSprite.Z = 3f;
            else
                BaronHeadSprite.RelativeZ = 3f;
            BaronHeadSprite.PixelSize = 1f;
            BaronHeadSprite.CurrentChainName = "Bobbing";
            BaronHeadSprite.UseAnimationRelativePosition = false;
            RankText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_RankX");
            if (RankText.Parent == null)
                RankText.X = -20f;
            else
                RankText.RelativeX = -20f;
            if (RankText.Parent == null)
                RankText.Y = 0f;
            else
                RankText.RelativeY = 0f;
            if (RankText.Parent == null)
                RankText.Z = 2f;
            else
                RankText.RelativeZ = 2f;
            RankText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            RankText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;
            if (RankUpAnnouncementText.Parent == null)
                RankUpAnnouncementText.X = 30f;
            else
                RankUpAnnouncementText.RelativeX = 30f;
            if (RankUpAnnouncementText.Parent == null)
                RankUpAnnouncementText.Y = 80f;
            else
                RankUpAnnouncementText.RelativeY = 80f;
            if (RankUpAnnouncementText.Parent == null)
                RankUpAnnouncementText.Z = 2f;
            else
                RankUpAnnouncementText.RelativeZ = 2f;
            RankUpAnnouncementText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_RankUpAnnouncement");
            RankUpAnnouncementText.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            RankUpAnnouncementText.TextInstanceAlpha = 0f;
            if (ColorPreviewBarInstance.Parent == null)
                ColorPreviewBarInstance.X = 70f;
            else
                ColorPreviewBarInstance.RelativeX = 70f;
            if (ColorPreviewBarInstance.Parent == null)
                ColorPreviewBarInstance.Y = 30f;
            else
                ColorPreviewBarInstance.RelativeY = 30f;
            if (ColorPreviewBarInstance.Parent == null)
                ColorPreviewBarInstance.Z = 1f;
            else
                ColorPreviewBarInstance.RelativeZ = 1f;
            if (StarSprite.Parent == null)
                StarSprite.X = -80f;
            else
                StarSprite.RelativeX = -80f;
            if (StarSprite.Parent == null)
                StarSprite.Y = 30f;
            else
                StarSprite.RelativeY = 30f;
            if (StarSprite.Parent == null)
                StarSprite.Z = 2f;
            else
                StarSprite.RelativeZ = 2f;
            StarSprite.PixelSize = 1f;
            StarSprite.Visible = false;
            CoinIconSprite.AnimationChains = AnimationChainListFile;
            CoinIconSprite.TextureScale = 2f;
            if (CoinIconSprite.Parent == null)
                CoinIconSprite.X = -8f;
            else
                CoinIconSprite.RelativeX = -8f;
            if (CoinIconSprite.Parent == null)
                CoinIconSprite.Y = -26f;
            else
                CoinIconSprite.RelativeY = -26f;
            CoinIconSprite.CurrentChainName = "Coin";
            CoinIconSprite.UseAnimationRelativePosition = false;
            ExtraCoinsText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("+25%");
            if (ExtraCoinsText.Parent == null)
                ExtraCoinsText.X = 8f;
            else
                ExtraCoinsText.RelativeX = 8f;
            if (ExtraCoinsText.Parent == null)
                ExtraCoinsText.Y = -26f;
            else
                ExtraCoinsText.RelativeY = -26f;
            if (ExtraCoinsText.Parent == null)
                ExtraCoinsText.Z = 2f;
            else
                ExtraCoinsText.RelativeZ = 2f;
            ExtraCoinsText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            ExtraCoinsText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;
            ExtraCoinsLevelUpText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("+1");
            if (ExtraCoinsLevelUpText.Parent == null)
                ExtraCoinsLevelUpText.X = 24f;
            else
                ExtraCoinsLevelUpText.RelativeX = 24f;
            if (ExtraCoinsLevelUpText.Parent == null)
                ExtraCoinsLevelUpText.Y = - 52f;
            else
                ExtraCoinsLevelUpText.RelativeY = -52f;
            if (ExtraCoinsLevelUpText.Parent == null)
                ExtraCoinsLevelUpText.Z = 2f;
            else
                ExtraCoinsLevelUpText.RelativeZ = 2f;
            ExtraCoinsLevelUpText.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            ExtraCoinsLevelUpText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.PineGreen;
            SimpleUnitDisplayInstanceVisible = false;
            DecorativeSpriteVisible = false;
            ExtraCoinsLevelUpAlpha = 1f;
            ExtraCoinsLevelUpTextY = - 52f;
            RankTextX = - 20f;
            RankTextY = 0f;
            CoinIconSpriteX = - 8f;
            CoinIconSpriteY = - 26f;
            ExtraCoinsTextX = 8f;
            ExtraCoinsTextY = - 26f;
		}
		
		public override void ConvertToManuallyUpdated () 
		{
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BaronHeadSprite);
            RankText.ConvertToManuallyUpdated();
            RankUpAnnouncementText.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(CoinIconSprite);
            ExtraCoinsText.ConvertToManuallyUpdated();
            ExtraCoinsLevelUpText.ConvertToManuallyUpdated();
		}
        public static void LoadStaticContent (string contentManagerName) 
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ResearchDisplay.LoadStaticContent(contentManagerName);
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("InGameRankDisplayStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                AnimationChainListFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/ingamerankdisplay/animationchainlistfile.achx", ContentManagerName);
            }
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.LoadStaticContent(contentManagerName);
            NewBaron.Entities.RoomFilling.ColorPreviewBar.LoadStaticContent(contentManagerName);
            
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent () 
        {
        }

        public static VariableState LoadingState
        {
            get
            {
                return mLoadingState;
            }
            set
            {
                mLoadingState = value;
            }
        }

        #region State Interpolation

        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  VariableState.TransparentBelow:
                    this.RankUpTextAlphaVelocity = (0f - RankUpAnnouncementText.TextInstanceAlpha) / (float)secondsToTake;
                    if (this.RankUpAnnouncementText.Parent != null)
                        this.RankUpAnnouncementText.RelativeYVelocity = (60f - this.RankUpAnnouncementText.RelativeY) / (float)secondsToTake;
                    else
                        this.RankUpAnnouncementText.YVelocity = (60f - this.RankUpAnnouncementText.Y) / (float)secondsToTake;
                    break;
                case  VariableState.OpaqueCenter:
                    this.RankUpTextAlphaVelocity = (1f - RankUpAnnouncementText.TextInstanceAlpha) / (float)secondsToTake;
                    if (this.RankUpAnnouncementText.Parent != null)
                        this.RankUpAnnouncementText.RelativeYVelocity = (80f - this.RankUpAnnouncementText.RelativeY) / (float)secondsToTake;
                    else
                        this.RankUpAnnouncementText.YVelocity = (80f - this.RankUpAnnouncementText.Y) / (float)secondsToTake;
                    break;
                case  VariableState.TransparentAbove:
                    this.RankUpTextAlphaVelocity = (0f - RankUpAnnouncementText.TextInstanceAlpha) / (float)secondsToTake;
                    if (this.RankUpAnnouncementText.Parent != null)
                        this.RankUpAnnouncementText.RelativeYVelocity = (100f - this.RankUpAnnouncementText.RelativeY) / (float)secondsToTake;
                    else
                        this.RankUpAnnouncementText.YVelocity = (100f - this.RankUpAnnouncementText.Y) / (float)secondsToTake;
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<InGameRankDisplay.VariableState>(
                StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case  VariableState.TransparentBelow:
                    this.RankUpTextAlphaVelocity = 0f;
                    if (this.RankUpAnnouncementText.Parent != null)
                        this.RankUpAnnouncementText.RelativeYVelocity = 0f;
                    else
                        this.RankUpAnnouncementText.YVelocity = 0f;
                    break;
                case  VariableState.OpaqueCenter:
                    this.RankUpTextAlphaVelocity = 0f;
                    if (this.RankUpAnnouncementText.Parent != null)
                        this.RankUpAnnouncementText.RelativeYVelocity = 0f;
                    else
                        this.RankUpAnnouncementText.YVelocity = 0f;
                    break;
                case  VariableState.TransparentAbove:
                    this.RankUpTextAlphaVelocity = 0f;
                    if (this.RankUpAnnouncementText.Parent != null)
                        this.RankUpAnnouncementText.RelativeYVelocity = 0f;
                    else
                        this.RankUpAnnouncementText.YVelocity = 0f;
                    break;
            }
            CurrentState = stateToStop;
        }

        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            bool setRankUpTextAlpha = true;
            float RankUpTextAlphaFirstValue= 0;
            float RankUpTextAlphaSecondValue= 0;
            bool setRankUpTextY = true;
            float RankUpTextYFirstValue= 0;
            float RankUpTextYSecondValue= 0;
            switch(firstState)
            {
                case  VariableState.TransparentBelow:
                    RankUpTextAlphaFirstValue = 0f;
                    RankUpTextYFirstValue = 60f;
                    break;
                case  VariableState.OpaqueCenter:
                    RankUpTextAlphaFirstValue = 1f;
                    RankUpTextYFirstValue = 80f;
                    break;
                case  VariableState.TransparentAbove:
                    RankUpTextAlphaFirstValue = 0f;
                    RankUpTextYFirstValue = 100f;
                    break;
            }
            switch(secondState)
            {
                case  VariableState.TransparentBelow:
                    RankUpTextAlphaSecondValue = 0f;
                    RankUpTextYSecondValue = 60f;
                    break;
                case  VariableState.OpaqueCenter:
                    RankUpTextAlphaSecondValue = 1f;
                    RankUpTextYSecondValue = 80f;
                    break;
                case  VariableState.TransparentAbove:
                    RankUpTextAlphaSecondValue = 0f;
                    RankUpTextYSecondValue = 100f;
                    break;
            }
            if (setRankUpTextAlpha)
            {

                this.RankUpTextAlpha = RankUpTextAlphaFirstValue * (1-interpolationValue) + RankUpTextAlphaSecondValue * interpolationValue;
            }
            
            if (setRankUpTextY)
            {
                if (this.RankUpAnnouncementText.Parent != null)
                    this.RankUpAnnouncementText.RelativeY = RankUpTextYFirstValue * (1-interpolationValue) + RankUpTextYSecondValue * interpolationValue;
                else
                    this.RankUpTextY = RankUpTextYFirstValue * (1-interpolationValue) + RankUpTextYSecondValue * interpolationValue;
            }
            if (interpolationValue < 1)
            {
                mCurrentState= (int) firstState;
            }
            else
            {
                mCurrentState= (int) secondState;
            }
        }

        public FlatRedBall.Instructions.Instruction InterpolateToState (RankUpCoinDiplayValues stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  RankUpCoinDiplayValues.OpaqueCenter:
                    this.ExtraCoinsLevelUpAlphaVelocity = (1f - ExtraCoinsLevelUpText.TextInstanceAlpha) / (float)secondsToTake;
                    if (this.ExtraCoinsLevelUpText.Parent != null)
                        this.ExtraCoinsLevelUpText.RelativeYVelocity = (-52f - this.ExtraCoinsLevelUpText.RelativeY) / (float)secondsToTake;
                    else
                        this.ExtraCoinsLevelUpText.YVelocity = (-52f - this.ExtraCoinsLevelUpText.Y) / (float)secondsToTake;
                    break;
                case  RankUpCoinDiplayValues.TransparentAbove:
                    this.ExtraCoinsLevelUpAlphaVelocity = (0f - ExtraCoinsLevelUpText.TextInstanceAlpha) / (float)secondsToTake;
                    if (this.ExtraCoinsLevelUpText.Parent != null)
                        this.ExtraCoinsLevelUpText.RelativeYVelocity = (-26f - this.ExtraCoinsLevelUpText.RelativeY) / (float)secondsToTake;
                    else
                        this.ExtraCoinsLevelUpText.YVelocity = (-26f - this.ExtraCoinsLevelUpText.Y) / (float)secondsToTake;
                    break;
                case  RankUpCoinDiplayValues.TransparentBelow:
                    this.ExtraCoinsLevelUpAlphaVelocity = (0f - ExtraCoinsLevelUpText.TextInstanceAlpha) / (float)secondsToTake;
                    if (this.ExtraCoinsLevelUpText.Parent != null)
                        this.ExtraCoinsLevelUpText.RelativeYVelocity = (-78f - this.ExtraCoinsLevelUpText.RelativeY) / (float)secondsToTake;
                    else
                        this.ExtraCoinsLevelUpText.YVelocity = (-78f - this.ExtraCoinsLevelUpText.Y) / (float)secondsToTake;
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<InGameRankDisplay.RankUpCoinDiplayValues>(
                StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (RankUpCoinDiplayValues stateToStop)
        {
            switch(stateToStop)
            {
                case  RankUpCoinDiplayValues.OpaqueCenter:
                    this.ExtraCoinsLevelUpAlphaVelocity = 0f;
                    if (this.ExtraCoinsLevelUpText.Parent != null)
                        this.ExtraCoinsLevelUpText.RelativeYVelocity = 0f;
                    else
                        this.ExtraCoinsLevelUpText.YVelocity = 0f;
                    break;
                case  RankUpCoinDiplayValues.TransparentAbove:
                    this.ExtraCoinsLevelUpAlphaVelocity = 0f;
                    if (this.ExtraCoinsLevelUpText.Parent != null)
                        this.ExtraCoinsLevelUpText.RelativeYVelocity = 0f;
                    else
                        this.ExtraCoinsLevelUpText.YVelocity = 0f;
                    break;
                case  RankUpCoinDiplayValues.TransparentBelow:
                    this.ExtraCoinsLevelUpAlphaVelocity = 0f;
                    if (this.ExtraCoinsLevelUpText.Parent != null)
                        this.ExtraCoinsLevelUpText.RelativeYVelocity = 0f;
                    else
                        this.ExtraCoinsLevelUpText.YVelocity = 0f;
                    break;
            }
            CurrentRankUpCoinDiplayValuesState = stateToStop;
        }

        public void InterpolateBetween (RankUpCoinDiplayValues firstState, RankUpCoinDiplayValues secondState, float interpolationValue)
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            bool setExtraCoinsLevelUpAlpha = true;
            float ExtraCoinsLevelUpAlphaFirstValue= 0;
            float ExtraCoinsLevelUpAlphaSecondValue= 0;
            bool setExtraCoinsLevelUpTextY = true;
            float ExtraCoinsLevelUpTextYFirstValue= 0;
            float ExtraCoinsLevelUpTextYSecondValue= 0;
            switch(firstState)
            {
                case  RankUpCoinDiplayValues.OpaqueCenter:
                    ExtraCoinsLevelUpAlphaFirstValue = 1f;
                    ExtraCoinsLevelUpTextYFirstValue = - 52f;
                    break;
                case  RankUpCoinDiplayValues.TransparentAbove:
                    ExtraCoinsLevelUpAlphaFirstValue = 0f;
                    ExtraCoinsLevelUpTextYFirstValue = - 26f;
                    break;
                case  RankUpCoinDiplayValues.TransparentBelow:
                    ExtraCoinsLevelUpAlphaFirstValue = 0f;
                    ExtraCoinsLevelUpTextYFirstValue = -78f;
                    break;
            }
            switch(secondState)
            {
                case  RankUpCoinDiplayValues.OpaqueCenter:
                    ExtraCoinsLevelUpAlphaSecondValue = 1f;
                    ExtraCoinsLevelUpTextYSecondValue = - 52f;
                    break;
                case  RankUpCoinDiplayValues.TransparentAbove:
                    ExtraCoinsLevelUpAlphaSecondValue = 0f;
                    ExtraCoinsLevelUpTextYSecondValue = - 26f;
                    break;
                case  RankUpCoinDiplayValues.TransparentBelow:
                    ExtraCoinsLevelUpAlphaSecondValue = 0f;
                    ExtraCoinsLevelUpTextYSecondValue = -78f;
                    break;
            }
            if (setExtraCoinsLevelUpAlpha)
            {

                this.ExtraCoinsLevelUpAlpha = ExtraCoinsLevelUpAlphaFirstValue * (1-interpolationValue) + ExtraCoinsLevelUpAlphaSecondValue * interpolationValue;
            }
            
            if (setExtraCoinsLevelUpTextY)
            {
                if (this.ExtraCoinsLevelUpText.Parent != null)
                    this.ExtraCoinsLevelUpText.RelativeY = ExtraCoinsLevelUpTextYFirstValue * (1-interpolationValue) + ExtraCoinsLevelUpTextYSecondValue * interpolationValue;
                else
                    this.ExtraCoinsLevelUpTextY = ExtraCoinsLevelUpTextYFirstValue * (1-interpolationValue) + ExtraCoinsLevelUpTextYSecondValue * interpolationValue;
            }
            if (interpolationValue < 1)
            {
                mCurrentRankUpCoinDiplayValuesState= (int) firstState;
            }
            else
            {
                mCurrentRankUpCoinDiplayValuesState= (int) secondState;
            }
        }

        public FlatRedBall.Instructions.Instruction InterpolateToState (TextPositioning stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  TextPositioning.TextBelow:
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeXVelocity = (-20f - this.RankText.RelativeX) / (float)secondsToTake;
                    else
                        this.RankText.XVelocity = (-20f - this.RankText.X) / (float)secondsToTake;
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeYVelocity = (0f - this.RankText.RelativeY) / (float)secondsToTake;
                    else
                        this.RankText.YVelocity = (0f - this.RankText.Y) / (float)secondsToTake;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeXVelocity = (-8f - this.CoinIconSprite.RelativeX) / (float)secondsToTake;
                    else
                        this.CoinIconSprite.XVelocity = (-8f - this.CoinIconSprite.X) / (float)secondsToTake;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeYVelocity = (-26f - this.CoinIconSprite.RelativeY) / (float)secondsToTake;
                    else
                        this.CoinIconSprite.YVelocity = (-26f - this.CoinIconSprite.Y) / (float)secondsToTake;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeXVelocity = (8f - this.ExtraCoinsText.RelativeX) / (float)secondsToTake;
                    else
                        this.ExtraCoinsText.XVelocity = (8f - this.ExtraCoinsText.X) / (float)secondsToTake;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeYVelocity = (-26f - this.ExtraCoinsText.RelativeY) / (float)secondsToTake;
                    else
                        this.ExtraCoinsText.YVelocity = (-26f - this.ExtraCoinsText.Y) / (float)secondsToTake;
                    break;
                case  TextPositioning.TextToTheSide:
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeXVelocity = (100f - this.RankText.RelativeX) / (float)secondsToTake;
                    else
                        this.RankText.XVelocity = (100f - this.RankText.X) / (float)secondsToTake;
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeYVelocity = (44f - this.RankText.RelativeY) / (float)secondsToTake;
                    else
                        this.RankText.YVelocity = (44f - this.RankText.Y) / (float)secondsToTake;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeXVelocity = (110f - this.CoinIconSprite.RelativeX) / (float)secondsToTake;
                    else
                        this.CoinIconSprite.XVelocity = (110f - this.CoinIconSprite.X) / (float)secondsToTake;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeYVelocity = (17f - this.CoinIconSprite.RelativeY) / (float)secondsToTake;
                    else
                        this.CoinIconSprite.YVelocity = (17f - this.CoinIconSprite.Y) / (float)secondsToTake;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeXVelocity = (122f - this.ExtraCoinsText.RelativeX) / (float)secondsToTake;
                    else
                        this.ExtraCoinsText.XVelocity = (122f - this.ExtraCoinsText.X) / (float)secondsToTake;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeYVelocity = (18f - this.ExtraCoinsText.RelativeY) / (float)secondsToTake;
                    else
                        this.ExtraCoinsText.YVelocity = (18f - this.ExtraCoinsText.Y) / (float)secondsToTake;
                    break;
            }
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<InGameRankDisplay.TextPositioning>(
                StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (TextPositioning stateToStop)
        {
            switch(stateToStop)
            {
                case  TextPositioning.TextBelow:
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeXVelocity = 0f;
                    else
                        this.RankText.XVelocity = 0f;
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeYVelocity = 0f;
                    else
                        this.RankText.YVelocity = 0f;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeXVelocity = 0f;
                    else
                        this.CoinIconSprite.XVelocity = 0f;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeYVelocity = 0f;
                    else
                        this.CoinIconSprite.YVelocity = 0f;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeXVelocity = 0f;
                    else
                        this.ExtraCoinsText.XVelocity = 0f;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeYVelocity = 0f;
                    else
                        this.ExtraCoinsText.YVelocity = 0f;
                    break;
                case  TextPositioning.TextToTheSide:
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeXVelocity = 0f;
                    else
                        this.RankText.XVelocity = 0f;
                    if (this.RankText.Parent != null)
                        this.RankText.RelativeYVelocity = 0f;
                    else
                        this.RankText.YVelocity = 0f;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeXVelocity = 0f;
                    else
                        this.CoinIconSprite.XVelocity = 0f;
                    if (this.CoinIconSprite.Parent != null)
                        this.CoinIconSprite.RelativeYVelocity = 0f;
                    else
                        this.CoinIconSprite.YVelocity = 0f;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeXVelocity = 0f;
                    else
                        this.ExtraCoinsText.XVelocity = 0f;
                    if (this.ExtraCoinsText.Parent != null)
                        this.ExtraCoinsText.RelativeYVelocity = 0f;
                    else
                        this.ExtraCoinsText.YVelocity = 0f;
                    break;
            }
            CurrentTextPositioningState = stateToStop;
        }

        public void InterpolateBetween (TextPositioning firstState, TextPositioning secondState, float interpolationValue)
        {
            #if DEBUG
            if (float.IsNaN(interpolationValue))
            {
                throw new System.Exception("interpolationValue cannot be NaN");
            }
            #endif
            bool setRankTextX = true;
            float RankTextXFirstValue= 0;
            float RankTextXSecondValue= 0;
            bool setRankTextY = true;
            float RankTextYFirstValue= 0;
            float RankTextYSecondValue= 0;
            bool setCoinIconSpriteX = true;
            float CoinIconSpriteXFirstValue= 0;
            float CoinIconSpriteXSecondValue= 0;
            bool setCoinIconSpriteY = true;
            float CoinIconSpriteYFirstValue= 0;
            float CoinIconSpriteYSecondValue= 0;
            bool setExtraCoinsTextX = true;
            float ExtraCoinsTextXFirstValue= 0;
            float ExtraCoinsTextXSecondValue= 0;
            bool setExtraCoinsTextY = true;
            float ExtraCoinsTextYFirstValue= 0;
            float ExtraCoinsTextYSecondValue= 0;
            switch(firstState)
            {
                case  TextPositioning.TextBelow:
                    RankTextXFirstValue = -20f;
                    RankTextYFirstValue = 0f;
                    CoinIconSpriteXFirstValue = -8f;
                    CoinIconSpriteYFirstValue = -26f;
                    ExtraCoinsTextXFirstValue = 8f;
                    ExtraCoinsTextYFirstValue = -26f;
                    break;
                case  TextPositioning.TextToTheSide:
                    RankTextXFirstValue = 100f;
                    RankTextYFirstValue = 44f;
                    CoinIconSpriteXFirstValue = 110f;
                    CoinIconSpriteYFirstValue = 17f;
                    ExtraCoinsTextXFirstValue = 122f;
                    ExtraCoinsTextYFirstValue = 18f;
                    break;
            }
            switch(secondState)
            {
                case  TextPositioning.TextBelow:
                    RankTextXSecondValue = -20f;
                    RankTextYSecondValue = 0f;
                    CoinIconSpriteXSecondValue = -8f;
                    CoinIconSpriteYSecondValue = -26f;
                    ExtraCoinsTextXSecondValue = 8f;
                    ExtraCoinsTextYSecondValue = -26f;
                    break;
                case  TextPositioning.TextToTheSide:
                    RankTextXSecondValue = 100f;
                    RankTextYSecondValue = 44f;
                    CoinIconSpriteXSecondValue = 110f;
                    CoinIconSpriteYSecondValue = 17f;
                    ExtraCoinsTextXSecondValue = 122f;
                    ExtraCoinsTextYSecondValue = 18f;
                    break;
            }
            if (setRankTextX)
            {
                if (this.RankText.Parent != null)
                    this.RankText.RelativeX = RankTextXFirstValue * (1-interpolationValue) + RankTextXSecondValue * interpolationValue;
                else
                    this.RankTextX = RankTextXFirstValue * (1-interpolationValue) + RankTextXSecondValue * interpolationValue;
            }
            
            if (setRankTextY)
            {
                if (this.RankText.Parent != null)
                    this.RankText.RelativeY = RankTextYFirstValue * (1-interpolationValue) + RankTextYSecondValue * interpolationValue;
                else
                    this.RankTextY = RankTextYFirstValue * (1-interpolationValue) + RankTextYSecondValue * interpolationValue;
            }
            
            if (setCoinIconSpriteX)
            {
                if (this.CoinIconSprite.Parent != null)
                    this.CoinIconSprite.RelativeX = CoinIconSpriteXFirstValue * (1-interpolationValue) + CoinIconSpriteXSecondValue * interpolationValue;
                else
                    this.CoinIconSpriteX = CoinIconSpriteXFirstValue * (1-interpolationValue) + CoinIconSpriteXSecondValue * interpolationValue;
            }
            
            if (setCoinIconSpriteY)
            {
                if (this.CoinIconSprite.Parent != null)
                    this.CoinIconSprite.RelativeY = CoinIconSpriteYFirstValue * (1-interpolationValue) + CoinIconSpriteYSecondValue * interpolationValue;
                else
                    this.CoinIconSpriteY = CoinIconSpriteYFirstValue * (1-interpolationValue) + CoinIconSpriteYSecondValue * interpolationValue;
            }
            
            if (setExtraCoinsTextX)
            {
                if (this.ExtraCoinsText.Parent != null)
                    this.ExtraCoinsText.RelativeX = ExtraCoinsTextXFirstValue * (1-interpolationValue) + ExtraCoinsTextXSecondValue * interpolationValue;
                else
                    this.ExtraCoinsTextX = ExtraCoinsTextXFirstValue * (1-interpolationValue) + ExtraCoinsTextXSecondValue * interpolationValue;
            }
            
            if (setExtraCoinsTextY)
            {
                if (this.ExtraCoinsText.Parent != null)
                    this.ExtraCoinsText.RelativeY = ExtraCoinsTextYFirstValue * (1-interpolationValue) + ExtraCoinsTextYSecondValue * interpolationValue;
                else
                    this.ExtraCoinsTextY = ExtraCoinsTextYFirstValue * (1-interpolationValue) + ExtraCoinsTextYSecondValue * interpolationValue;
            }
            if (interpolationValue < 1)
            {
                mCurrentTextPositioningState= (int) firstState;
            }
            else
            {
                mCurrentTextPositioningState= (int) secondState;
            }
        }

        public static void PreloadStateContent (VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  VariableState.TransparentBelow:
                    break;
                case  VariableState.OpaqueCenter:
                    break;
                case  VariableState.TransparentAbove:
                    break;
            }
        }

        public static void PreloadStateContent (RankUpCoinDiplayValues state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  RankUpCoinDiplayValues.OpaqueCenter:
                    break;
                case  RankUpCoinDiplayValues.TransparentAbove:
                    break;
                case  RankUpCoinDiplayValues.TransparentBelow:
                    break;
            }
        }

        public static void PreloadStateContent (TextPositioning state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  TextPositioning.TextBelow:
                    break;
                case  TextPositioning.TextToTheSide:
                    break;
            }
        }
        #endregion

        [System.ObsoleteAttribute("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "AnimationChainListFile":
                    return AnimationChainListFile;
            }
            return null;
        }
        public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "AnimationChainListFile":
                    return AnimationChainListFile;
            }
            return null;
        }
        object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "AnimationChainListFile":
                    return AnimationChainListFile;
            }
            return null;
        }

        public override void SetToIgnorePausing ()
        {
            base.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BaronHeadSprite);
            RankText.SetToIgnorePausing();
            RankUpAnnouncementText.SetToIgnorePausing();
            ColorPreviewBarInstance.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(StarSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(CoinIconSprite);
            ExtraCoinsText.SetToIgnorePausing();
            ExtraCoinsLevelUpText.SetToIgnorePausing();
        }

        public override void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            base.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null) LayerProvidedByContainer.Remove(BaronHeadSprite);
            FlatRedBall.SpriteManager.AddToLayer(BaronHeadSprite, layerToMoveTo);
            RankText.MoveToLayer(layerToMoveTo);
            RankUpAnnouncementText.MoveToLayer(layerToMoveTo);
            ColorPreviewBarInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null) LayerProvidedByContainer.Remove(StarSprite);
            FlatRedBall.SpriteManager.AddToLayer(StarSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null) LayerProvidedByContainer.Remove(CoinIconSprite);
            FlatRedBall.SpriteManager.AddToLayer(CoinIconSprite, layerToMoveTo);
            ExtraCoinsText.MoveToLayer(layerToMoveTo);
            ExtraCoinsLevelUpText.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
