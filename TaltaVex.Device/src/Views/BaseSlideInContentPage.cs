/*
 * Slide-in counterpart of BaseContentPage: it binds a TViewModel from the container through the
 * same static Bind, so a page that is already bound is left alone. Each appearance is reported to
 * analytics while tracking is enabled, and no content-set event is raised.
 */
using System.Collections.Generic;

using Autofac;
using TaltaVex.Device.Core.Services;

using Xamarin.Forms;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Controls.SlideIn;
using TaltaVex.Device.Model;
using TaltaVex.Device.Helpers;

namespace TaltaVex.Device.Views
{
	public class BaseSlideInContentPage<TViewModel> : MainBaseSlideInContentPage where TViewModel : BaseViewModel
	{
		private string _viewName;
		private bool _trackingEnabled = true;

		public string ViewName
		{
			set
			{
				_viewName = value;
			}
			// With no name set, this falls back to the runtime type name, so each subclass is
			// tracked under its own class name.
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

		public TViewModel ViewModel => BindingContext as TViewModel;

		public BaseSlideInContentPage () : base()
		{
			InitializeViewModel();
		}

		protected void InitializeViewModel()
		{
			BaseContentPage<TViewModel>.Bind(this, OnErrorInitializing);
		}

		protected virtual void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			return;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();

			if (TrackingEnabled)
				TrackPage(null);
		}

		protected void TrackPage()
		{
			TrackPage(null);
		}

		/// <summary>
		/// Does nothing when no analytics service is registered; metadata is ignored, and only
		/// ViewName is sent.
		/// </summary>
		protected virtual void TrackPage(Dictionary<string, string> metadata)
		{
			if (AppContainer.Container.TryResolve<IGoogleAnalyticsService>(out var analytics))
				analytics.TrackPage(ViewName);
		}
	}
}
