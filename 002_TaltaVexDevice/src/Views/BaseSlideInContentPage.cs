using System.Collections.Generic;

using Autofac;
using TaltaVex.Device.Analytics;

using Xamarin.Forms;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Controls.SlideIn;
using TaltaVex.Device.Model;
using TaltaVex.Device.Helpers;

namespace TaltaVex.Device.Views
{
	/// <summary>
	/// Mirrors BaseContentPage member for member, but derives from the slide-in base.
	/// </summary>
	public class BaseSlideInContentPage<TViewModel> : MainBaseSlideInContentPage where TViewModel : BaseViewModel
	{
		public string ViewName
		{
			set
			{
			}
		}

		public bool TrackingEnabled
		{
			set
			{
			}
		}

		public BaseSlideInContentPage () : base()
		{

		}

		/// <summary>
		/// Does nothing, so after an initialization error the page stays open unless a subclass
		/// overrides this.
		/// </summary>
		protected virtual void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			return;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();

		}

		protected virtual void TrackPage(Dictionary<string, string> metadata)
		{
		}
	}
}
