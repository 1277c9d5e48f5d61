using Autofac;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Helpers.Methods;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Analytics;

namespace TaltaVex.Device.Views
{
	public partial class LoyaltyMemberlistView : LoyaltyMemberlistViewXaml
	{
		private bool hasIntitialized = false;
		public LoyaltyMemberlistView () : base()
		{
			InitializeComponent ();
		}

		private void Initialize () {
			this.hasIntitialized = true;

		}

		protected override async void OnAppearing()
		{
			base.OnAppearing ();

			// Assigned after base.OnAppearing, so the base appearing logic runs before these
			// values are set.
			this.ViewName = AnalyticsNames.Loyalty.LoyaltyMemberListViewName;
			this.TrackingEnabled = true;
		}

		/// <summary>
		/// Selection is only cleared here, so a row never stays highlighted after a tap.
		/// </summary>
		public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing SelectedItem below raises this handler again with null; this check stops
			// that pass.
			if (((ListView)sender).SelectedItem == null)
				return;

			((ListView)sender).SelectedItem = null;
		}
	}

	public class LoyaltyMemberlistViewXaml : BaseContentPage<LoyaltyMemberViewModel>
	{
		public LoyaltyMemberlistViewXaml () : base ()
		{
		}
	}
}
