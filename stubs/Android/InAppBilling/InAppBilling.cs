// Stand-in for the Xamarin.InAppBilling component (Google Play billing). No store is reached: the
// inventory query answers with the products asked for, nothing has been purchased and buying does
// nothing. Only a test's own call (RecordPurchase) makes a purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.InAppBilling
{
    public static class ItemType
    {
        public const string Product = "inapp";
    }

    public class Product
    {
        public string ProductId { get; set; }
    }

    public class Purchase
    {
        public string ProductId { get; set; }
    }

    public delegate void OnProductPurchasedDelegate(int response, Purchase purchase, string purchaseData, string purchaseSignature);

    public class BillingHandler
    {
        readonly List<Purchase> mPurchases = new List<Purchase>();

        public event OnProductPurchasedDelegate OnProductPurchased;

        public Task<IList<Product>> QueryInventoryAsync(IList<string> skuList, string itemType)
        {
            IList<Product> products = skuList.Select(sku => new Product { ProductId = sku }).ToList();
            return Task.FromResult(products);
        }

        public IList<Purchase> GetPurchases(string itemType)
        {
            return mPurchases.ToList();
        }

        /// <summary>The store's purchase flow is not here: nothing is bought.</summary>
        public void BuyProduct(Product product)
        {
        }

        public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>For tests only: records a purchase and reports it as the store would.</summary>
        public void RecordPurchase(string productId)
        {
            var purchase = new Purchase { ProductId = productId };
            mPurchases.Add(purchase);
            OnProductPurchased?.Invoke(0, purchase, string.Empty, string.Empty);
        }
    }

    public class InAppBillingServiceConnection
    {
        public InAppBillingServiceConnection(Activity activity, string publicKey)
        {
        }

        public event Action OnConnected;

        public bool Connected { get; private set; }

        public BillingHandler BillingHandler { get; private set; }

        public void Connect()
        {
            BillingHandler = new BillingHandler();
            Connected = true;
            OnConnected?.Invoke();
        }

        public void Disconnect()
        {
            Connected = false;
        }
    }
}
