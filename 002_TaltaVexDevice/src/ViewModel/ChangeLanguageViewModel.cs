namespace TaltaVex.Device.ViewModel
{
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Windows.Input;
    using Autofac;
    using Core;
    using Core.Repositories;
    using Core.VersionTracking;
    using Entities.Settings;
    using Extensions;
    using Helpers;
    using Model;
    using Model.Messages;
    using Services;
    using Xamarin.Forms;

    /// <summary>
    /// Lets the user change language and country; its repositories all resolve from the same
    /// IRepository registration.
    /// </summary>
    public class ChangeLanguageViewModel : BaseViewModel
    {
        #region Fields

        private readonly CachedSalesChannelRepository _stores;

        private readonly CachedCategoryRepository _categories;

        private readonly ILocaleSetter _localeHelper;

        private readonly WishlistHelper _wishlistHelper;

        private string _newFavoriteStore;

        private readonly IWishListRepository _wishListRepository;

        private ObservableCollection<LocaleCountryInfo> _localeCountries;

        #endregion

        #region Properties

        public string FavoriteStore
        {
            set
            {
                this._newFavoriteStore = value;
            }
        }

        /// <summary>
        /// Always returns a new English culture, whatever the current locale is.
        /// </summary>
        public CultureInfo LocaleCode => new CultureInfo("en");

        public ObservableCollection<LocaleCountryInfo> LocaleCountries
        {
            get
            {
                return this._localeCountries;
            }
            set
            {
                this._localeCountries = value;
            }
        }

        #endregion

        #region Commands

        public ICommand SelectedLocale { get; }

        public ICommand SelectedSupportedLocale { get; }

        #endregion

        #region Initialization

        public ChangeLanguageViewModel()
        {
            // Each "as" cast yields null when the resolved repository is not that type, so these
            // fields may be null.
            this._stores = _container.Resolve<IRepository>() as CachedSalesChannelRepository;
            this._wishListRepository = _container.Resolve<IRepository>() as IWishListRepository;

            this._categories = _container.Resolve<IRepository>() as CachedCategoryRepository;
            this._localeHelper = _container.Resolve<ILocaleSetter>();
            this._wishlistHelper = new WishlistHelper();
        }

        #endregion
    }
}
