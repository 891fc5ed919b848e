using NewBaron.DataTypes;

namespace NewBaron.Purchasing
{
    /// <summary>
    /// The campaign is one in-app purchase. Activity1 records it in
    /// RuntimeSettings.IsCampaignPurchased when Google Play reports it, new or restored.
    /// </summary>
    public class PurchasingManager
    {
        static PurchasingManager mSelf;

        public static PurchasingManager Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new PurchasingManager();
                }
                return mSelf;
            }
        }

        /// <summary>
        /// True once the campaign has been bought. No level or mode is free, so without the
        /// purchase every level answers false and the level menu offers the purchase instead.
        /// </summary>
        public bool CanPlayLevel(LevelInfo levelInfo, int levelMode)
        {
            return GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased;
        }
    }
}
