using Autofac;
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
        /// With the repository and analytics of the app's container.
        /// </summary>
        public WishlistHelper() : this(AppContainer.Container.Resolve<IWishListRepository>(), AppContainer.Container.Resolve<IGoogleAnalyticsService>())
        {
        }

        /// <summary>
        /// Sets the active wishlist.
        /// </summary>
        /// <param name="name">The name of the wishlist.</param>
        public void SetActiveWishlist(string name)
        {
            // Lists are known by their names.
            SettingsManager.SetValue<string>(SettingsManager.Keys.WishlistActiveWishlist, name);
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
                    SettingsManager.SetValue(SettingsManager.Keys.WishlistMainWishlist, active);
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
