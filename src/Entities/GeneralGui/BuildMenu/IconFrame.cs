using System;
using FlatRedBall;
using NewBaron.DataTypes;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	public partial class IconFrame
	{
		#region Fields

		private EnemyInfo mEnemyInfo;
		private AbilityInfo mAbilityInfo;
		private NewBaron.Screens.IGameScreen mGameScreen;

		/// <summary>
		/// A unit or ability that takes several rooms spreads its picture over that many frames.
		/// These say which piece this frame shows and of how many.
		/// </summary>
		private int mPartIndex;
		private int mNumberOfParts = 1;

		private bool mIsInTopOfScreenHud;
		private double mCost;

		#endregion

		#region Properties

		/// <summary>
		/// What clicking the frame does in the HUD strip: build the unit or cast the ability named
		/// by DataKey.
		/// </summary>
		public ButtonActionType ButtonActionType { get; set; }

		/// <summary>
		/// The EnemyInfo or AbilityInfo key of the HUD button.
		/// </summary>
		public string DataKey { get; set; }

		/// <summary>
		/// Setting the screen reads the cost shown under a HUD button.
		/// </summary>
		public NewBaron.Screens.IGameScreen GameScreen
		{
			get { return mGameScreen; }
			set
			{
				mGameScreen = value;
				UpdateCostText();
			}
		}

		/// <summary>
		/// Frames in the HUD strip show their cost and cooldown and grey out when the player
		/// cannot pay.
		/// </summary>
		public bool IsInTopOfScreenHud
		{
			get { return mIsInTopOfScreenHud; }
			set
			{
				mIsInTopOfScreenHud = value;
				CostDisplayVisible = value;
				CooldownSpriteVisible = value;
			}
		}

		/// <summary>
		/// Setting a creep shows its picture whole and clears any ability; null leaves the frame
		/// empty unless an ability is set.
		/// </summary>
		public EnemyInfo EnemyInfo
		{
			get { return mEnemyInfo; }
			set
			{
				mEnemyInfo = value;
				if (value != null)
				{
					mAbilityInfo = null;
				}
				mPartIndex = 0;
				mNumberOfParts = 1;
				UpdateIconSprite();
			}
		}

		/// <summary>
		/// Setting an ability shows its picture whole and clears any creep.
		/// </summary>
		public AbilityInfo AbilityInfo
		{
			get { return mAbilityInfo; }
			set
			{
				mAbilityInfo = value;
				if (value != null)
				{
					mEnemyInfo = null;
				}
				mPartIndex = 0;
				mNumberOfParts = 1;
				UpdateIconSprite();
			}
		}

		/// <summary>
		/// Pressed look, set by the HUD strip while the button is held.
		/// </summary>
		public bool IsHighlighted
		{
			get { return HighlightSprite.Visible; }
			set { HighlightSprite.Visible = value; }
		}

		/// <summary>
		/// A unit the player has not met yet: a question mark stands in for its picture.
		/// </summary>
		public bool ShowQuestionMark
		{
			get { return QuestionMarkSprite.Visible; }
			set
			{
				QuestionMarkSprite.Visible = value;
				UpdateIconSprite();
			}
		}

		#endregion

		#region Initialize / Activity / Destroy

		private void CustomInitialize()
		{
		}

		private void CustomActivity()
		{
			if (IsInTopOfScreenHud)
			{
				UpdateCooldownShade();
				UpdateAffordability();
			}
		}

		private void CustomDestroy()
		{
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the room at index of a building's rooms. ids holds the key in each room (null for
		/// an empty one); a key that fills several rooms in a row is drawn across them, this frame
		/// showing its own piece. The key is a creep if EnemyInfo has it, else an ability.
		/// </summary>
		public void SetFrameState(int index, string[] ids)
		{
			string key = ids[index];
			if (string.IsNullOrEmpty(key))
			{
				mEnemyInfo = null;
				mAbilityInfo = null;
				mPartIndex = 0;
				mNumberOfParts = 1;
				UpdateIconSprite();
				return;
			}

			if (GlobalContent.EnemyInfo.ContainsKey(key))
			{
				EnemyInfo = GlobalContent.EnemyInfo[key];
			}
			else
			{
				AbilityInfo = GlobalContent.AbilityInfo[key];
			}

			int first = index;
			while (first > 0 && ids[first - 1] == key)
			{
				first--;
			}
			int last = index;
			while (last < ids.Length - 1 && ids[last + 1] == key)
			{
				last++;
			}
			mPartIndex = index - first;
			mNumberOfParts = last - first + 1;
			UpdateIconSprite();
		}

		/// <summary>
		/// Reads the cost from the screen: gold for a unit, energy for an ability. Nothing changes
		/// until a GameScreen is set.
		/// </summary>
		public void UpdateCostText()
		{
			var gameScreen = mGameScreen as NewBaron.Screens.GameScreen;
			if (gameScreen == null || string.IsNullOrEmpty(DataKey))
			{
				return;
			}
			if (ButtonActionType == ButtonActionType.CreateUnit)
			{
				mCost = gameScreen.GetUnitCost(DataKey);
				CostDisplay.CurrentState = NewBaron.Entities.GameScreen.Hud.IconWithNumber.VariableState.Money;
			}
			else if (ButtonActionType == ButtonActionType.PerformSpecial)
			{
				mCost = gameScreen.GetAbilityCost(DataKey);
				CostDisplay.CurrentState = NewBaron.Entities.GameScreen.Hud.IconWithNumber.VariableState.Energy;
			}
			CostDisplay.Text = mCost.ToString("n0");
		}

		/// <summary>
		/// Seconds before the unit or ability named by DataKey can be used again; 0 when ready.
		/// </summary>
		public double GetCooldownTimeLeft()
		{
			return GlobalData.ProfileManager.PlayerSave.InGameData.GetCooldown(DataKey);
		}

		/// <summary>
		/// Quarter-pixel nudges so the frame is drawn on whole pixels on Android.
		/// </summary>
		public void PerformAndroidIconStripAdjustments()
		{
			FrameSprite.RelativeX += .25f;
			FrameSprite.RelativeY += .25f;
			CostDisplay.RelativeX += .25f;
			CostDisplay.RelativeY += .25f;
		}

		/// <summary>
		/// What the frame shows, for the portrait test screen.
		/// </summary>
		public string GetIconDebugInfo()
		{
			string name = "(empty)";
			float horizontalOffset = 0;
			float verticalOffset = 0;
			if (EnemyInfo != null)
			{
				name = EnemyInfo.Name;
				horizontalOffset = EnemyInfo.HorizontalIconOffset;
				verticalOffset = EnemyInfo.VerticalIconOffset;
			}
			else if (AbilityInfo != null)
			{
				name = AbilityInfo.Name;
				horizontalOffset = AbilityInfo.HorizontalIconOffset;
				verticalOffset = AbilityInfo.VerticalIconOffset;
			}
			return string.Format("{0} part {1} of {2}, offset ({3}, {4}), texture {5:0.###}-{6:0.###}",
				name, mPartIndex + 1, mNumberOfParts, horizontalOffset, verticalOffset,
				IconSprite.LeftTextureCoordinate, IconSprite.RightTextureCoordinate);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Creeps show the first frame of their walk, abilities their own chain; both are moved by
		/// their icon offsets. A piece of a multi-room picture keeps its share of the frame's
		/// texture. An empty frame, or one showing the question mark, hides the icon.
		/// </summary>
		private void UpdateIconSprite()
		{
			float horizontalOffset = 0;
			float verticalOffset = 0;
			if (mEnemyInfo != null)
			{
				CurrentCreepOrAbilityState = CreepOrAbility.Creep;
				IconSprite.AnimationChains = NewBaron.Entities.GameScreen.CreepBase.GetAnimationChainFor(mEnemyInfo);
				IconSprite.CurrentChainName = "WalkRight";
				horizontalOffset = mEnemyInfo.HorizontalIconOffset;
				verticalOffset = mEnemyInfo.VerticalIconOffset;
			}
			else if (mAbilityInfo != null)
			{
				CurrentCreepOrAbilityState = CreepOrAbility.Ability;
				IconSprite.CurrentChainName = mAbilityInfo.Name;
				horizontalOffset = mAbilityInfo.HorizontalIconOffset;
				verticalOffset = mAbilityInfo.VerticalIconOffset;
			}
			IconSprite.Visible = (mEnemyInfo != null || mAbilityInfo != null) && !ShowQuestionMark;

			if (IconSprite.Visible)
			{
				IconSprite.CurrentFrameIndex = 0;
				IconSprite.UpdateToCurrentAnimationFrame();
				if (mNumberOfParts > 1)
				{
					float left = IconSprite.LeftTextureCoordinate;
					float width = IconSprite.RightTextureCoordinate - left;
					IconSprite.LeftTextureCoordinate = left + width * mPartIndex / mNumberOfParts;
					IconSprite.RightTextureCoordinate = left + width * (mPartIndex + 1) / mNumberOfParts;
				}
				IconSprite.RelativeX = horizontalOffset;
				IconSprite.RelativeY = verticalOffset;
			}
		}

		/// <summary>
		/// The shade covers the share of the cooldown still to run: all of it right after use,
		/// none when ready.
		/// </summary>
		private void UpdateCooldownShade()
		{
			double timeLeft = GetCooldownTimeLeft();
			float fullCooldown = 0;
			if (ButtonActionType == ButtonActionType.CreateUnit)
			{
				fullCooldown = NewBaron.Screens.GameScreen.GetUnitCooldown(DataKey);
			}
			else if (ButtonActionType == ButtonActionType.PerformSpecial)
			{
				fullCooldown = NewBaron.Screens.GameScreen.GetAbilityCooldown(DataKey);
			}

			float ratio = 0;
			if (fullCooldown > 0 && timeLeft > 0)
			{
				ratio = (float)System.Math.Min(1, timeLeft / fullCooldown);
			}
			InterpolateBetween(ProgressState.Initial, ProgressState.Final, ratio);
		}

		/// <summary>
		/// A unit the player has not the gold for, or an ability he has not the energy for, is
		/// shown disabled.
		/// </summary>
		private void UpdateAffordability()
		{
			var inGameData = GlobalData.ProfileManager.PlayerSave.InGameData;
			bool canAfford = true;
			if (ButtonActionType == ButtonActionType.CreateUnit)
			{
				canAfford = inGameData.Money >= mCost;
			}
			else if (ButtonActionType == ButtonActionType.PerformSpecial)
			{
				canAfford = inGameData.Energy >= mCost;
			}
			var state = canAfford ? EnabledOrDisabled.Enabled : EnabledOrDisabled.Disabled;
			if (state != CurrentEnabledOrDisabledState)
			{
				CurrentEnabledOrDisabledState = state;
			}
		}

		#endregion
	}
}
