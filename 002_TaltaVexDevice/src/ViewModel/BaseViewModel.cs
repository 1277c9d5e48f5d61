namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Threading;
    using Autofac;
    using Core.Device;
    using Core.Extensions;
    using Core.Logging;
    using Core.Mvvm;
    using Core.Services;
    using Helpers;
    using Model;
    using Services;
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
                // Raises the change notification for IsNotBusy only, so bindings to the derived
                // property refresh on each set.
                this.OnPropertyChanged(this.Cast<BaseViewModel>(), _ => this.IsNotBusy);
            }
        }

        public bool IsNotBusy => !this.IsBusy;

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
