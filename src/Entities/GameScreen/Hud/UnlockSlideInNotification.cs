using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using NewBaron.DataTypes;

namespace NewBaron.Entities.GameScreen.Hud
{
	public partial class UnlockSlideInNotification
	{
		/// <summary>
		/// A rank reached during the level, shown like an unlock.
		/// </summary>
		public class LevelUpUnlock
		{
			/// <summary>
			/// The rank as the player sees it, counted from 1.
			/// </summary>
			public int Level1Base { get; set; }
		}

		/// <summary>
		/// Seconds the panel takes to slide in or out.
		/// </summary>
		const float SlideTime = .5f;

		/// <summary>
		/// Unlocks still to show, in order: EnemyInfo, AbilityInfo, BuildingInfo or LevelUpUnlock.
		/// </summary>
		private List<object> mUnlocks = new List<object>();

		/// <summary>
		/// True while the panel is in place and waits for the tap that dismisses it.
		/// </summary>
		private bool mIsWaitingForDismissal;

		/// <summary>
		/// Raised once the last unlock has been dismissed (at once by Start when there is none).
		/// </summary>
		public event Action AfterAllUnlocks;

		/// <summary>
		/// True once every unlock given before Start has been shown and dismissed.
		/// </summary>
		public bool IsDone { get; private set; }

		private void CustomInitialize()
		{
			ClickNoSlide += OnPanelClick;
			IconFrameInstance.ClickNoSlide += OnPanelClick;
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

		public void AddUnlock(EnemyInfo enemyInfo)
		{
			mUnlocks.Add(enemyInfo);
		}

		public void AddUnlock(AbilityInfo abilityInfo)
		{
			mUnlocks.Add(abilityInfo);
		}

		public void AddUnlock(BuildingInfo buildingInfo)
		{
			mUnlocks.Add(buildingInfo);
		}

		/// <summary>
		/// Queues the notice of a new rank, counted from 1.
		/// </summary>
		public void ShowLevelUpUnlock(int level1Base)
		{
			mUnlocks.Add(new LevelUpUnlock { Level1Base = level1Base });
		}

		/// <summary>
		/// Orders the unlocks still to show.
		/// </summary>
		public void SortUnlocks(Comparison<object> comparison)
		{
			mUnlocks.Sort(comparison);
		}

		/// <summary>
		/// Shows the unlocks one after the other.
		/// </summary>
		public void Start()
		{
			IsDone = false;
			ShowNextUnlock();
		}

		/// <summary>
		/// Quarter-pixel nudges so the panel is drawn on whole pixels on Android.
		/// </summary>
		public void PerformAndroidAdjustments()
		{
			BackgroundSprite.RelativeX += .25f;
			BackgroundSprite.RelativeY += .25f;
			TitleText.RelativeX += .25f;
			NameText.RelativeX += .25f;
		}

		/// <summary>
		/// Slides the next unlock in; with none left the notification hides, is done, and raises
		/// AfterAllUnlocks.
		/// </summary>
		private void ShowNextUnlock()
		{
			if (mUnlocks.Count == 0)
			{
				Visible = false;
				IsDone = true;
				if (AfterAllUnlocks != null)
				{
					AfterAllUnlocks();
				}
				return;
			}

			object unlock = mUnlocks[0];
			mUnlocks.RemoveAt(0);
			ShowUnlock(unlock);

			Visible = true;
			InterpolateToState(SlidePosition.SlidOut, SlidePosition.SlidIn, SlideTime, InterpolationType.Back, Easing.Out);
			this.Call(() => mIsWaitingForDismissal = true).After(SlideTime);
		}

		/// <summary>
		/// A creep or an ability shows its icon and its name under "unlocked"; a building its
		/// name; a new rank the rank-up title and the rank.
		/// </summary>
		private void ShowUnlock(object unlock)
		{
			IconFrameInstance.EnemyInfo = null;
			IconFrameInstance.AbilityInfo = null;
			TitleDisplayText = LocalizationManager.Translate("T_Unlocked");

			if (unlock is EnemyInfo)
			{
				var enemyInfo = (EnemyInfo)unlock;
				IconFrameInstance.EnemyInfo = enemyInfo;
				NameDisplayText = LocalizationManager.Translate(enemyInfo.DisplayName);
			}
			else if (unlock is AbilityInfo)
			{
				var abilityInfo = (AbilityInfo)unlock;
				IconFrameInstance.AbilityInfo = abilityInfo;
				NameDisplayText = LocalizationManager.Translate(abilityInfo.DisplayName);
			}
			else if (unlock is BuildingInfo)
			{
				var buildingInfo = (BuildingInfo)unlock;
				NameDisplayText = LocalizationManager.Translate(buildingInfo.DisplayName);
			}
			else if (unlock is LevelUpUnlock)
			{
				var levelUpUnlock = (LevelUpUnlock)unlock;
				TitleDisplayText = LocalizationManager.Translate("T_RankUpAnnouncement");
				NameDisplayText = string.Format(LocalizationManager.Translate("T_RankX"), levelUpUnlock.Level1Base);
			}
		}

		/// <summary>
		/// A tap on the panel once it is in place slides it out, then the next unlock comes.
		/// </summary>
		private void OnPanelClick(FlatRedBall.Gui.IWindow window)
		{
			if (mIsWaitingForDismissal)
			{
				mIsWaitingForDismissal = false;
				InterpolateToState(SlidePosition.SlidIn, SlidePosition.SlidOut, SlideTime, InterpolationType.Back, Easing.In);
				this.Call(ShowNextUnlock).After(SlideTime);
			}
		}
	}
}
