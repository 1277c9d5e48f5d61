using TaltaVex.Device.Core.Data.Utils;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// Adds a product to the favorites.
    /// </summary>
    public partial class WishlistHelper
    {
        /// <summary>
        /// Dependencies are injected through the constructor. The analytics service is stored but
        /// not used by the methods here.
        /// </summary>
        private IWishListRepository _wishListRepository;
        private IGoogleAnalyticsService _googleAnalyticsService;


        /// <summary>
        /// Initializes a new instance of the <see cref="TaltaVex.Device.Helpers.WishlistHelper"/> class.
        /// </summary>
        /// <param name="wishListRepository">Wish list repository.</param>
        /// <param name="googleAnalyticsService">Google analytics service.</param>
        public WishlistHelper(IWishListRepository wishListRepository, IGoogleAnalyticsService googleAnalyticsService)
        {
            _wishListRepository = wishListRepository;
            _googleAnalyticsService = googleAnalyticsService;
        }

        /// <summary>
        /// Sets the active wishlist.
        /// </summary>
        /// <param name="name">The name of the wishlist.</param>
        public async void SetActiveWishlist(string name)
        {
            // async void, so callers cannot await completion, and exceptions here are not returned
            // to them. If no list has that name, list.WishlistId throws.
            Wishlist list = await _wishListRepository.GetByName(name);
            // Stored as "id|name", the format SetDefaultActiveWishlist splits on '|'. For example,
            // id 7 named "Home" is stored as "7|Home".
            SettingsManager.SetValue<string>(SettingsManager.Keys.WishlistActiveWishlist,
                string.Format("{0}|{1}", list.WishlistId, list.Name));
        }

        public void SetDefaultActiveWishlist()
        {
            // If there is no main list set, set it to the active one.
            if (SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistMainWishlist, null) == null)
            {
                string active = SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistActiveWishlist, null);
                // If neither a main nor an active list exists, nothing is stored.
                if (!string.IsNullOrEmpty(active))
                {
                    // The main list is set from the raw active value first. SetMainWishlist then
                    // rewrites it from the parsed id and name.
                    SettingsManager.SetValue(SettingsManager.Keys.WishlistMainWishlist, active);
                    // The active list can be renamed or deleted and then the stored name would be incorrect.
                    SetMainWishlist(
                        new Wishlist
                        {
                            Name = active.Split(new char[] { '|' })[1],
                            WishlistId = int.Parse(active.Split(new char[] { '|' })[0])
                        });
                }
            }
            else
            {
                // A main list already exists, so a missing active list is filled in from the main
                // one.
                if (SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistActiveWishlist, null) == null)
                    SettingsManager.SetValue(SettingsManager.Keys.WishlistActiveWishlist, SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistMainWishlist, null));
            }
        }

    }
}
