using System;
#if XNA4 || WINDOWS_PHONE || MONODROID
using Color = Microsoft.Xna.Framework.Color;
#elif FRB_MDX
using Color = System.Drawing.Color;
#else
using Color = Microsoft.Xna.Framework.Graphics.Color;
#endif
using Microsoft.Xna.Framework;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;

using FlatRedBall.Screens;

using FlatRedBall.Gui;

namespace NewBaron.Screens
{
	public partial class TitleScreen : Screen
	{

		public VariableState CurrentState
		{
			get
			{
				if (Enum.IsDefined(typeof(VariableState), mCurrentState))
				{
					return (VariableState)mCurrentState;
				}
				return VariableState.Unknown;
			}
			set
			{
				if (aro != null)
				{
					aro(this, null);
				}
				mCurrentState = (int)value;
				switch (CurrentState)
				{
					case VariableState.MainMenuState:
						MainMenuButtonsInstanceVisible = true;
						ProfileButtonInstanceVisible = false;
						ProfileButtonInstance2Visible = false;
						ProfileButtonInstance3Visible = false;
						OptionsEntityInstanceVisible = false;
						CreditsEntityInstanceVisible = false;
						LogoSpriteVisible = true;
						BackButtonVisible = true;
						ContactUsButtonInstanceVisible = false;
						CameraInstanceX = 0f;
						DimmingSpriteAlpha = 0f;
						ForegroundFoliage04X = -1127f;
						ForegroundFoliage03X = -450f;
						ForegroundFoliage02X = -377f;
						ForegroundFoliage01X = -436f;
						MountainInstanceX = -310f;
						WaterInstance2X = 146f;
						WaterInstance4X = 402f;
						WaterInstance3X = -365f;
						WaterInstanceX = -110f;
						BoatInstanceX = -120f;
						SunInstanceX = 155f;
						DownloadContentButtonVisible = false;
						break;
					case VariableState.ProfileSelectState:
						MainMenuButtonsInstanceVisible = false;
						ProfileButtonInstanceVisible = true;
						ProfileButtonInstance2Visible = true;
						ProfileButtonInstance3Visible = true;
						OptionsEntityInstanceVisible = false;
						CreditsEntityInstanceVisible = false;
						LogoSpriteVisible = true;
						BackButtonVisible = false;
						ContactUsButtonInstanceVisible = false;
						CameraInstanceX = 0f;
						DimmingSpriteAlpha = 0f;
						ForegroundFoliage04X = -353f;
						ForegroundFoliage03X = 324f;
						ForegroundFoliage02X = 397f;
						ForegroundFoliage01X = 338f;
						MountainInstanceX = -300f;
						WaterInstance2X = 161f;
						WaterInstance4X = 417f;
						WaterInstance3X = -350f;
						WaterInstanceX = -95f;
						BoatInstanceX = -50f;
						SunInstanceX = 160f;
						break;
					case VariableState.OptionsMenuState:
						MainMenuButtonsInstanceVisible = false;
						ProfileButtonInstanceVisible = false;
						ProfileButtonInstance2Visible = false;
						ProfileButtonInstance3Visible = false;
						OptionsEntityInstanceVisible = true;
						CreditsEntityInstanceVisible = false;
						LogoSpriteVisible = false;
						BackButtonVisible = true;
						ContactUsButtonInstanceVisible = false;
						DownloadContentButtonVisible = true;
						break;
					case VariableState.CreditsState:
						MainMenuButtonsInstanceVisible = false;
						ProfileButtonInstanceVisible = false;
						ProfileButtonInstance2Visible = false;
						ProfileButtonInstance3Visible = false;
						OptionsEntityInstanceVisible = false;
						CreditsEntityInstanceVisible = true;
						LogoSpriteVisible = false;
						BackButtonVisible = true;
						ContactUsButtonInstanceVisible = true;
						break;
					case VariableState.FadeOutRight:
						CameraInstanceX = 0f;
						DimmingSpriteAlpha = 1f;
						ForegroundFoliage04X = -1901f;
						ForegroundFoliage03X = -1224f;
						ForegroundFoliage02X = -1151f;
						ForegroundFoliage01X = -1210f;
						MountainInstanceX = -320f;
						WaterInstance2X = 131f;
						WaterInstance4X = 387f;
						WaterInstance3X = -380f;
						WaterInstanceX = -125f;
						BoatInstanceX = -200f;
						SunInstanceX = 150f;
						break;
				}
				if (arp != null)
				{
					arp(this, null);
				}
			}
		}

		public IntroFade CurrentIntroFadeState
		{
			get
			{
				if (Enum.IsDefined(typeof(IntroFade), mCurrentIntroFadeState))
				{
					return (IntroFade)mCurrentIntroFadeState;
				}
				return IntroFade.Unknown;
			}
			set
			{
				mCurrentIntroFadeState = (int)value;
				switch (CurrentIntroFadeState)
				{
					case IntroFade.FadedOut:
						LogoSpriteAlpha = 0f;
						break;
					case IntroFade.FadedIn:
						LogoSpriteAlpha = 1f;
						break;
				}
			}
		}

		public bool MainMenuButtonsInstanceVisible
		{
			get { return MainMenuButtonsInstance.Visible; }
			set { MainMenuButtonsInstance.Visible = value; }
		}

		public bool ProfileButtonInstanceVisible
		{
			get { return ProfileButtonInstance.Visible; }
			set { ProfileButtonInstance.Visible = value; }
		}

		public bool ProfileButtonInstance2Visible
		{
			get { return ProfileButtonInstance2.Visible; }
			set { ProfileButtonInstance2.Visible = value; }
		}

		public bool ProfileButtonInstance3Visible
		{
			get { return ProfileButtonInstance3.Visible; }
			set { ProfileButtonInstance3.Visible = value; }
		}

		public bool OptionsEntityInstanceVisible
		{
			get { return OptionsEntityInstance.Visible; }
			set { OptionsEntityInstance.Visible = value; }
		}

		public bool CreditsEntityInstanceVisible
		{
			get { return CreditsEntityInstance.Visible; }
			set { CreditsEntityInstance.Visible = value; }
		}

		public bool LogoSpriteVisible
		{
			get { return LogoSprite.Visible; }
			set { LogoSprite.Visible = value; }
		}

		public bool BackButtonVisible
		{
			get { return BackButtonInstance.Visible; }
			set { BackButtonInstance.Visible = value; }
		}

		public bool ContactUsButtonInstanceVisible
		{
			get { return ContactUsButtonInstance.Visible; }
			set { ContactUsButtonInstance.Visible = value; }
		}

		public float CameraInstanceX
		{
			get
			{
				if (CameraInstance.Parent == null)
				{
					return CameraInstance.X;
				}
				return CameraInstance.RelativeX;
			}
			set
			{
				if (CameraInstance.Parent == null)
				{
					CameraInstance.X = value;
				}
				else
				{
					CameraInstance.RelativeX = value;
				}
			}
		}

		public float DimmingSpriteAlpha
		{
			get { return DimmingSprite.Alpha; }
			set { DimmingSprite.Alpha = value; }
		}

		public float LogoSpriteAlpha
		{
			get { return LogoSprite.Alpha; }
			set { LogoSprite.Alpha = value; }
		}

		public float ForegroundFoliage04X
		{
			get
			{
				if (ForegroundFoliage04.Parent == null)
				{
					return ForegroundFoliage04.X;
				}
				return ForegroundFoliage04.RelativeX;
			}
			set
			{
				if (ForegroundFoliage04.Parent == null)
				{
					ForegroundFoliage04.X = value;
				}
				else
				{
					ForegroundFoliage04.RelativeX = value;
				}
			}
		}

		public float ForegroundFoliage03X
		{
			get
			{
				if (ForegroundFoliage03.Parent == null)
				{
					return ForegroundFoliage03.X;
				}
				return ForegroundFoliage03.RelativeX;
			}
			set
			{
				if (ForegroundFoliage03.Parent == null)
				{
					ForegroundFoliage03.X = value;
				}
				else
				{
					ForegroundFoliage03.RelativeX = value;
				}
			}
		}

		public float ForegroundFoliage02X
		{
			get
			{
				if (ForegroundFoliage02.Parent == null)
				{
					return ForegroundFoliage02.X;
				}
				return ForegroundFoliage02.RelativeX;
			}
			set
			{
				if (ForegroundFoliage02.Parent == null)
				{
					ForegroundFoliage02.X = value;
				}
				else
				{
					ForegroundFoliage02.RelativeX = value;
				}
			}
		}

		public float ForegroundFoliage01X
		{
			get
			{
				if (ForegroundFoliage01.Parent == null)
				{
					return ForegroundFoliage01.X;
				}
				return ForegroundFoliage01.RelativeX;
			}
			set
			{
				if (ForegroundFoliage01.Parent == null)
				{
					ForegroundFoliage01.X = value;
				}
				else
				{
					ForegroundFoliage01.RelativeX = value;
				}
			}
		}

		public float MountainInstanceX
		{
			get
			{
				if (MountainInstance.Parent == null)
				{
					return MountainInstance.X;
				}
				return MountainInstance.RelativeX;
			}
			set
			{
				if (MountainInstance.Parent == null)
				{
					MountainInstance.X = value;
				}
				else
				{
					MountainInstance.RelativeX = value;
				}
			}
		}

		public float WaterInstance2X
		{
			get
			{
				if (WaterInstance2.Parent == null)
				{
					return WaterInstance2.X;
				}
				return WaterInstance2.RelativeX;
			}
			set
			{
				if (WaterInstance2.Parent == null)
				{
					WaterInstance2.X = value;
				}
				else
				{
					WaterInstance2.RelativeX = value;
				}
			}
		}

		public float WaterInstance4X
		{
			get
			{
				if (WaterInstance4.Parent == null)
				{
					return WaterInstance4.X;
				}
				return WaterInstance4.RelativeX;
			}
			set
			{
				if (WaterInstance4.Parent == null)
				{
					WaterInstance4.X = value;
				}
				else
				{
					WaterInstance4.RelativeX = value;
				}
			}
		}

		public float WaterInstance3X
		{
			get
			{
				if (WaterInstance3.Parent == null)
				{
					return WaterInstance3.X;
				}
				return WaterInstance3.RelativeX;
			}
			set
			{
				if (WaterInstance3.Parent == null)
				{
					WaterInstance3.X = value;
				}
				else
				{
					WaterInstance3.RelativeX = value;
				}
			}
		}

		public float WaterInstanceX
		{
			get
			{
				if (WaterInstance.Parent == null)
				{
					return WaterInstance.X;
				}
				return WaterInstance.RelativeX;
			}
			set
			{
				if (WaterInstance.Parent == null)
				{
					WaterInstance.X = value;
				}
				else
				{
					WaterInstance.RelativeX = value;
				}
			}
		}

		public float BoatInstanceX
		{
			get
			{
				if (BoatInstance.Parent == null)
				{
					return BoatInstance.X;
				}
				return BoatInstance.RelativeX;
			}
			set
			{
				if (BoatInstance.Parent == null)
				{
					BoatInstance.X = value;
				}
				else
				{
					BoatInstance.RelativeX = value;
				}
			}
		}

		public float SunInstanceX
		{
			get
			{
				if (SunInstance.Parent == null)
				{
					return SunInstance.X;
				}
				return SunInstance.RelativeX;
			}
			set
			{
				if (SunInstance.Parent == null)
				{
					SunInstance.X = value;
				}
				else
				{
					SunInstance.RelativeX = value;
				}
			}
		}

		public bool DownloadContentButtonVisible
		{
			get { return DownloadContentButton.Visible; }
			set { DownloadContentButton.Visible = value; }
		}

        #region Events

		EventHandler aro;
		EventHandler arp;
		WindowEvent arq;
		WindowEvent arr;
		WindowEvent ars;
		WindowEvent art;
		WindowEvent aru;
		WindowEvent arv;
		Action arw;
		WindowEvent arx;
		WindowEvent ary;
		WindowEvent arz;


		public event EventHandler BeforeCurrentStateSet
		{
			add { aro += value; }
			remove { aro -= value; }
		}

		public event EventHandler AfterCurrentStateSet
		{
			add { arp += value; }
			remove { arp -= value; }
		}

		public event WindowEvent GenericButtonInstance2ClickNoSlide
		{
			add { arq += value; }
			remove { arq -= value; }
		}

		public event WindowEvent GenericButtonInstanceClickNoSlide
		{
			add { arr += value; }
			remove { arr -= value; }
		}

		public event WindowEvent GenericButtonInstance3ClickNoSlide
		{
			add { ars += value; }
			remove { ars -= value; }
		}

		public event WindowEvent OnDeleteOkClick
		{
			add { art += value; }
			remove { art -= value; }
		}

		public event WindowEvent OnDeleteCancelClick
		{
			add { aru += value; }
			remove { aru -= value; }
		}

		public event WindowEvent MainMenuButtonsInstanceStartButtonClickNoSlide
		{
			add { arv += value; }
			remove { arv -= value; }
		}

		public event Action BackPushed
		{
			add { arw += value; }
			remove { arw -= value; }
		}

		public event WindowEvent OptionsButtonClick
		{
			add { arx += value; }
			remove { arx -= value; }
		}

		public event WindowEvent CreditsButtonClick
		{
			add { ary += value; }
			remove { ary -= value; }
		}

		public event WindowEvent ProfileButtonInstanceXButtonClickNoSlide
		{
			add { arz += value; }
			remove { arz -= value; }
		}

        #endregion

	}
}
