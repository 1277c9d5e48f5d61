using System;
using System.Collections.Generic;

using Autofac;
using TaltaVex.Device.Core.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Model;
using TaltaVex.Device.Helpers;

namespace TaltaVex.Device.Views
{
	/// <summary>
	/// Creates its view model from the container and binds to it.
	/// </summary>
	public class BaseContentPage<TViewModel> : MainBaseContentPage where TViewModel : BaseViewModel
	{
		private string _viewName;
		private bool _trackingEnabled = true;
		private bool _contentSetRaised;

		public string ViewName
		{
			set
			{
				_viewName = value;
			}
			get { return _viewName ?? GetType().Name; }
		}

		public bool TrackingEnabled
		{
			set
			{
				_trackingEnabled = value;
			}
			get { return _trackingEnabled; }
		}

		/// <summary>
		/// Raised once, when the page first appears with its content.
		/// </summary>
		public event EventHandler<bool> HasSetContent;

		public TViewModel ViewModel => BindingContext as TViewModel;

		public BaseContentPage () : base()
		{
			InitializeViewModel();
		}

		protected void InitializeViewModel()
		{
			Bind(this, OnErrorInitializing);
		}

		/// <summary>
		/// Binds the page to a view model from the container, unless one is bound already.
		/// </summary>
		internal static void Bind(Page page, EventHandler<ErrorInitializingArgs> onErrorInitializing)
		{
			if (page.BindingContext is TViewModel)
				return;

			var viewModel = AppContainer.Container.Resolve<TViewModel>();
			viewModel.ErrorInitializing += onErrorInitializing;
			viewModel.Navigation = new ViewModelNavigation(page.Navigation);
			page.BindingContext = viewModel;
		}

		/// <summary>
		/// No-op by default; AddLoyaltyMemberView's override calls it first, then navigates back.
		/// </summary>
		protected virtual void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			return;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();

			if (!_contentSetRaised && Content != null)
			{
				_contentSetRaised = true;
				HasSetContent?.Invoke(this, true);
			}

			if (TrackingEnabled)
				TrackPage(null);
		}

		protected void TrackPage()
		{
			TrackPage(null);
		}

		protected virtual void TrackPage(Dictionary<string, string> metadata)
		{
			if (AppContainer.Container.TryResolve<IGoogleAnalyticsService>(out var analytics))
				analytics.TrackPage(ViewName);
		}
	}
}
