using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Content.PM;
using Android.Net;

using Xamarin.InAppBilling;
using NewBaron;

namespace NewBaron
{
	/// <summary>
	/// Declaring these config changes lets rotation and keyboard changes skip recreating the
	/// activity, so the running game survives them.
	/// </summary>
	[Activity(Label = "The Incredible Baron"
		, MainLauncher = true
		, Icon = "@drawable/icon"
		, Theme = "@style/Theme.Splash"
		, AlwaysRetainTaskState = true
		, LaunchMode = LaunchMode.SingleTop
		, ScreenOrientation = ScreenOrientation.SensorLandscape
		, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize )]
	public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity
	{
		
		/// <summary>
		/// The static helpers below go through this, so they need OnCreate to have run first.
		/// </summary>
		public static Activity1 Instance;
		/// <summary>
		/// Store product id used both to query inventory and to match purchases.
		/// </summary>
		private String mMainCampaignPurchased = "maincampaignpurchased";

		/// <summary>
		/// Our service connection to Google Play Services
		/// </summary>
		public static InAppBillingServiceConnection mServiceConnection;

		/// <summary>
		/// Represents our premium upgrade
		/// </summary>
		Product mMainCampaignAsProduct;

		/// <summary>
		/// Run-once functions called at start of application
		/// </summary>
		/// <param name="bundle"></param>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Adding this to a class variable seems to solve garbage collection
			// problem where the first screen would be cut off.  I assume something
			// about creating the Game object in this scope means that the Game object
			// is being garbage collected later.
			Activity1.Instance = this;

			Game1 game = new Game1();
			// The game's own view becomes the activity content before Run starts the loop.
			SetContentView((View)game.Services.GetService(typeof(View)));

			// Start In App Billing services
			InitializeInAppBillingServices();

			// Billing connects asynchronously, so a purchase may be recorded after the game is
			// already running.
			game.Run();
		}

		/// <summary>
		/// Clean up in app billing service
		/// </summary>
		protected override void OnDestroy()
		{
			// Disconnect before the base teardown; the connection holds this activity.
			if (mServiceConnection != null)
				mServiceConnection.Disconnect();

			base.OnDestroy();
		}

		private void InitializeInAppBillingServices()
		{

			string licenseKeyB64 = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			mServiceConnection = new InAppBillingServiceConnection(this, licenseKeyB64);

			// GetInventory must finish first, because LoadPurchasedItems compares against the
			// product it sets.
			mServiceConnection.OnConnected += async () =>
			{
				// Record a completed purchase once the billing handler has verified it
				mServiceConnection.BillingHandler.OnProductPurchased += (response, purchase, purchaseData, purchaseSignature) =>
				{
					// Only the campaign product sets the flag, and Save persists it across
					// sessions.
					if (purchase != null && purchase.ProductId == mMainCampaignPurchased)
					{
						// Indicate purchase successful.
						GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased = true;
						GlobalData.ProfileManager.RuntimeSettings.Save();
					}
				};

				// Load Inventory all retrieve existing products the user has available
				await GetInventory();

				// Determine if user has purchased our premium upgrade
				LoadPurchasedItems();

			};
			
			// attempt to connect to Google Play Services
			mServiceConnection.Connect();
		}

		public static void SendEmail()
		{
			var email = new Intent (Android.Content.Intent.ActionSend);

			email.PutExtra( Android.Content.Intent.ExtraEmail, new string[]{"feedback@studio.example"});
			email.PutExtra( Android.Content.Intent.ExtraSubject, "Incredible Baron Feeback");
			// The rfc822 type narrows the chooser to e-mail apps.
			email.SetType("message/rfc822");

			Instance.StartActivity( email );
		}

		public static void PurchaseCampaignStatic()
		{
			Instance.PurchaceCampaign ();
		}

		public static void NavigateToWebPageStatic(string uri)
		{
			Instance.NavigateToWebPage (uri);
		}

		public void NavigateToWebPage(string uri)
		{
			var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
			StartActivity(intent);
		}

		public void PurchaceCampaign()
		{
			// When not connected, the purchase is silently skipped.
			if (mServiceConnection.Connected)
			{
				mServiceConnection.BillingHandler.BuyProduct(mMainCampaignAsProduct);
			}
		}

		/// <summary>
		/// Handle in app purchasing result of main product
		/// </summary>
		/// <param name="requestCode"></param>
		/// <param name="resultCode"></param>
		/// <param name="data"></param>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{

			// Pass on the activity result to the helper for handling
			mServiceConnection.BillingHandler.HandleActivityResult(requestCode, resultCode, data);
		}

		/// <summary>
		/// Load inventory of all products which user can purchase
		/// </summary>
		/// <returns></returns>
		private async Task GetInventory()
		{
			// Only the campaign id is queried; a null result leaves the stored product unchanged.
			IList<Product> products = await mServiceConnection.BillingHandler.QueryInventoryAsync(new List<string> {
				mMainCampaignPurchased}, ItemType.Product);

			//Check to see if it is out produt
			if (products != null)
			{
				foreach (Product prod in products)
				{
					// look for our premium upgrade
					if (prod.ProductId == mMainCampaignPurchased)
					{
						mMainCampaignAsProduct = prod;
					}
				}
			}
		}
		
		/// <summary>
		/// Check existing purchased inventory and record it
		/// </summary>
		private void LoadPurchasedItems()
		{
			IList<Xamarin.InAppBilling.Purchase> purchases = mServiceConnection.BillingHandler.GetPurchases(ItemType.Product);

			foreach (Xamarin.InAppBilling.Purchase purchase in purchases)
			{
				// The flag is only ever set true here, never cleared.
				if (purchase.ProductId == this.mMainCampaignAsProduct.ProductId)
				{
					// Indicate user has purchased from a prior session
					GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased = true;
					GlobalData.ProfileManager.RuntimeSettings.Save();
				}
			}
		}

	}
}
