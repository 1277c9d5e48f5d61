using System.Collections.Generic;

using Autofac;
using TaltaVex.Device.Analytics;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Model;
using TaltaVex.Device.Helpers;

namespace TaltaVex.Device.Views
{
	/// <summary>
	/// TViewModel is only constrained to BaseViewModel, never stored or created here.
	/// </summary>
	public class BaseContentPage<TViewModel> : MainBaseContentPage where TViewModel : BaseViewModel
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

		public BaseContentPage () : base()
		{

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
		}

		protected virtual void TrackPage(Dictionary<string, string> metadata)
		{
		}
	}
}
