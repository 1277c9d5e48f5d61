/*
 * Offers six fixed country locales and turns a pick into a language change. Both commands pass the
 * chosen entry's LocaleCode to OnChangeLanguage; SelectedSupportedLocale first records an
 * analytics event with that code. OnChangeLanguage invalidates the cached sales-channel and
 * category repositories, then splits the code into language and country for the locale setter. The
 * repositories are resolved once in the constructor and shared by every change made through this
 * instance.
 */
namespace TaltaVex.Device.ViewModel
{
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Autofac;
    using AppResources;
    using Common.Resources;
    using Core;
    using Core.Repositories;
    using Core.Services.GoogleAnalytics;
    using Core.VersionTracking;
    using Entities.Settings;
    using Extensions;
    using Helpers;
    using Model;
    using Services;
    using Xamarin.Forms;

    /// <summary>
    /// Lets the user change language and country among those the app supports.
    /// </summary>
    public class ChangeLanguageViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Invalidated on every language change.
        /// </summary>
        private readonly CachedSalesChannelRepository _stores;

        private readonly CachedCategoryRepository _categories;

        private readonly ILocaleSetter _localeHelper;

        private readonly WishlistHelper _wishlistHelper;

        private string _newFavoriteStore;

        private readonly IWishListRepository _wishListRepository;

        private ObservableCollection<LocaleCountryInfo> _localeCountries;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only: the value lands in _newFavoriteStore and there is no getter.
        /// </summary>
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
            this._stores = _container.Resolve<CachedSalesChannelRepository>();
            this._wishListRepository = _container.Resolve<IWishListRepository>();

            this._categories = _container.Resolve<CachedCategoryRepository>();
            this._localeHelper = _container.Resolve<ILocaleSetter>();
            this._wishlistHelper = new WishlistHelper();

            // Each LocaleCode has the form language-country with one hyphen, which the split in
            // OnChangeLanguage relies on.
            this.LocaleCountries = new ObservableCollection<LocaleCountryInfo>
            {
                new LocaleCountryInfo { Name = LocalizationResources.Sweden, LocaleCode = "sv-SE", FlagIcon = IconResources.FlagSweden },
                new LocaleCountryInfo { Name = LocalizationResources.Norway, LocaleCode = "nb-NO", FlagIcon = IconResources.FlagNorway },
                new LocaleCountryInfo { Name = LocalizationResources.Finland, LocaleCode = "fi-FI", FlagIcon = IconResources.FlagFinland },
                new LocaleCountryInfo { Name = LocalizationResources.FinlandSwedish, LocaleCode = "sv-FI", FlagIcon = IconResources.FlagFinlandSweden },
                new LocaleCountryInfo { Name = LocalizationResources.Germany, LocaleCode = "de-DE", FlagIcon = IconResources.FlagGermany },
                new LocaleCountryInfo { Name = LocalizationResources.UK, LocaleCode = "en-GB", FlagIcon = IconResources.FlagUnitedKingdom },
            };
            // The command parameter must be a LocaleCountryInfo; a null parameter throws when
            // LocaleCode is read.
            this.SelectedLocale = new Command<LocaleCountryInfo>(async country => await this.OnChangeLanguage(country.LocaleCode));
            this.SelectedSupportedLocale = new Command<LocaleCountryInfo>(async country =>
            {
                // The null-conditional call is needed because BaseViewModel leaves
                // _googleAnalytics null when no analytics service is registered.
                this._googleAnalytics?.TrackEvent(GAEventCategory.Language, GAEventAction.Unsupported, country.LocaleCode);
                await this.OnChangeLanguage(country.LocaleCode);
            });
        }

        #endregion

        /// <summary>
        /// Applies a locale ("sv-SE") and keeps it: the caches that hold texts of the old language
        /// are emptied, and the root page is built again in the new one.
        /// </summary>
        public Task OnChangeLanguage(string localeCode)
        {
            // "sv-SE" becomes ["sv", "SE"]. A code without a hyphen gives one part, so parts[1]
            // throws at SetLocale, after both caches were already invalidated.
            var parts = localeCode.Split('-');
            // Both caches are invalidated before the locale is set, so the invalidation already
            // applies when SetLocale runs.
            this._stores.Invalidate();
            this._categories.Invalidate();
            this._googleAnalytics?.TrackEvent(GAEventCategory.Language, GAEventAction.ChangeTo, localeCode);
            this._localeHelper.SetLocale(new Locale(parts[0], parts[1]), true, true);
            // All work above is synchronous; the completed task lets the commands await this
            // method and go on at once.
            return Task.CompletedTask;
        }
    }
}
