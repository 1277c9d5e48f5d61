namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using Core.Device;
    using Core.Extensions;
    using Core.Logging;
    using Core.Mvvm;
    using Core.Services;
    using Helpers;
    using Model;
    using Services;
    using Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Maps;

    public partial class BaseViewModel : NotifyPropertyChanged
    {
        #region Fields

        private CancellationTokenSource _cancellationTokenSource;

        protected readonly ILogger _logger;

        protected readonly IGoogleAnalyticsService _googleAnalytics;

        protected readonly IDevice _currentDevice;

        private EventHandler<ErrorInitializingArgs> _errorInitializingDelegate;

        private bool _isBusy;

        private bool _isInitialized;

        private INavigationService _navigationService;

        private ViewModelNavigation _viewModelNavigation;

        #endregion

        #region Events

        /// <summary>
        /// Raised when a view model meets an exception that it does not handle itself.
        /// </summary>
        public static event Action<BaseViewModel, Exception> OnAppException;

        /// <summary>
        /// Adds and removes handlers with a compare-and-swap loop so concurrent subscribers are
        /// never lost; the loop retries until no other thread swapped the delegate in between.
        /// </summary>
        public virtual event EventHandler<ErrorInitializingArgs> ErrorInitializing
        {
            add
            {
                bool executed;

                var handler = this._errorInitializingDelegate;

                do
                {
                    var initial = handler;
                    var combined = Delegate.Combine(initial, value) as EventHandler<ErrorInitializingArgs>;
                    // CompareExchange returns the value it found; a match with initial means our
                    // combined delegate was stored.
                    handler = Interlocked.CompareExchange(ref this._errorInitializingDelegate, combined, initial);

                    executed = ReferenceEquals(handler, initial);
                }
                while (executed == false);
            }

            remove
            {
                bool executed;

                var handler = this._errorInitializingDelegate;

                do
                {
                    var initial = handler;
                    var combined = Delegate.Remove(initial, value) as EventHandler<ErrorInitializingArgs>;
                    handler = Interlocked.CompareExchange(ref this._errorInitializingDelegate, combined, initial);

                    executed = ReferenceEquals(handler, initial);
                }
                while (executed == false);
            }
        }

        #endregion

        #region Properties

        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }
            set
            {
                this._isBusy = value;
                // Raises the change notification for IsBusy and IsNotBusy, so bindings to either
                // refresh on each set.
                this.OnPropertyChanged(this, _ => this.IsBusy);
                this.OnPropertyChanged(this, _ => this.IsNotBusy);
            }
        }

        public bool IsNotBusy => !this.IsBusy;

        /// <summary>Whether the view model has what it needs to load, such as the product of a tab.</summary>
        public bool IsActive { get; set; }

        public bool IsInitialized
        {
            get
            {
                return this._isInitialized;
            }
            set
            {
                this._isInitialized = value;
            }
        }

        public INavigationService NavigationService
        {
            get
            {
                return this._navigationService;
            }
            set
            {
                this._navigationService = value;
            }
        }

        public ViewModelNavigation Navigation
        {
            get
            {
                return this._viewModelNavigation;
            }
            set
            {
                this._viewModelNavigation = value;
            }
        }

        #endregion

        /// <summary>
        /// The app's container, which every view model resolves its services from.
        /// </summary>
        protected static IContainer _container => AppContainer.Container;

        #region Constructors

        /// <summary>
        /// IGoogleAnalyticsService is optional and may stay null, but a missing IDevice
        /// registration fails construction.
        /// </summary>
        public BaseViewModel()
        {
            if (_container.IsRegistered<IGoogleAnalyticsService>())
            {
                this._googleAnalytics = _container.Resolve<IGoogleAnalyticsService>();
            }

            if (_container.IsRegistered<ILogger>())
            {
                this._logger = _container.Resolve<ILogger>();
            }

            if (_container.IsRegistered<IDevice>())
            {
                this._currentDevice = _container.Resolve<IDevice>();
            }
            else
            {
                // ArgumentNullException is used here to signal the missing registration, and the
                // message text serves as the parameter name.
                throw new ArgumentNullException(string.Format("{0} is not registered in DI. Make sure you are registering where needed .", typeof(IDevice).Name));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Creates the source lazily, so after CancelTasks the next read hands out a fresh,
        /// uncancelled token.
        /// </summary>
        public CancellationToken CancellationToken
        {
            get
            {
                this._cancellationTokenSource = this._cancellationTokenSource ?? new CancellationTokenSource();
                return this._cancellationTokenSource.Token;
            }
        }

        #endregion

        #region Exposed

        /// <summary>
        /// Cancels tokens already handed out, then drops the source so later work is not cancelled
        /// too.
        /// </summary>
        public virtual void CancelTasks()
        {
            if (this._cancellationTokenSource != null)
            {
                this._cancellationTokenSource.Cancel();
                this._cancellationTokenSource = null;
            }
        }

        #endregion

        /// <summary>
        /// Loads what the view shows. A failure is reported through ErrorInitializing, as a
        /// connectivity error when the network failed.
        /// </summary>
        public async Task InitializeAsync()
        {
            try
            {
                await this.OnInitializeAsync();
                this.IsInitialized = true;
            }
            catch (Exception ex)
            {
                this._logger?.LogExceptionWarning(ex);
                OnAppException?.Invoke(this, ex);
                var type = ex is System.Net.Http.HttpRequestException || ex is TaskCanceledException
                    ? ErrorInitializingType.Connectivity
                    : ErrorInitializingType.Api;
                // A network failure carries no message of its own: the page tells that the network is missing.
                this.OnErrorInitializing(this, new ErrorInitializingArgs { ErrorType = type, Message = type == ErrorInitializingType.Connectivity ? null : ex.Message, Exception = ex });
            }
        }

        /// <summary>
        /// The view model's own loading; nothing by default.
        /// </summary>
        protected virtual Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// True when the web API cannot be reached; the user is told so.
        /// </summary>
        protected async Task<bool> InternetIsUnavailable()
        {
            var api = new Uri(Core.Keys.BaseApiUrl);
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected && await Plugin.Connectivity.CrossConnectivity.Current.IsRemoteReachable(api.Host, api.Port))
                return false;
            await Application.Current.MainPage.DisplayAlert(AppResources.LocalizationResources.NoNetworkTitle, AppResources.LocalizationResources.NoNetworkMessage, AppResources.LocalizationResources.NoNetworkCancel);
            return true;
        }

        /// <summary>
        /// Shows the offline page; its try-again button closes it and runs <paramref name="retry"/>.
        /// </summary>
        public void SetAsOfflineView(Func<Task> retry)
        {
            var page = new OfflineView();
            page.ViewModel.TryAgainAsyncCommand = new Command(async () =>
            {
                await Application.Current.MainPage.Navigation.PopModalAsync();
                await retry();
            });
            Application.Current.MainPage.Navigation.PushModalAsync(page);
        }

        /// <summary>The offline or error state's try-again.</summary>
        public System.Windows.Input.ICommand TryAgainCommand { get; private set; }

        /// <summary>The offline or error state's way back.</summary>
        public System.Windows.Input.ICommand CompletedCommand { get; private set; }

        public bool IsOffline { get; private set; }

        public bool IsError { get; private set; }

        /// <summary>
        /// Sets the page up as the offline state: its try-again runs <paramref name="retry"/> and
        /// its way back <paramref name="back"/>.
        /// </summary>
        public void SetAsOfflineView(Func<Task> retry, Func<Task> back)
        {
            this.TryAgainCommand = new Command(async () => await retry());
            this.CompletedCommand = new Command(async () => await back());
            this.IsOffline = true;
            this.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Sets the page up as the error state: its way back runs <paramref name="back"/>.
        /// </summary>
        public void SetAsErrorView(Func<Task> back)
        {
            this.CompletedCommand = new Command(async () => await back());
            this.IsError = true;
            this.OnPropertyChanged(string.Empty);
        }

        public Task PushModalAsync(Page page)
        {
            return Application.Current.MainPage.Navigation.PushModalAsync(page);
        }

        public Task PopModalAsync()
        {
            return Application.Current.MainPage.Navigation.PopModalAsync();
        }

        /// <summary>The navigation of the page shown, for a view model that no page binds.</summary>
        public INavigation CurrentNavigation => RootView.Current.Detail.Navigation;

        public Task NavigateBack()
        {
            return this.Navigation.PopAsync();
        }

        #region Overridden

        protected virtual void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            // Copies the delegate first so a concurrent unsubscribe cannot null it between the
            // check and the invoke.
            var handler = this._errorInitializingDelegate;
            handler?.Invoke(sender, args);
        }

        #endregion
    }
}
