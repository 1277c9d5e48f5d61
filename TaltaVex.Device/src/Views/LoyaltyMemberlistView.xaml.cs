/*
 * Lists the user's loyalty cards: each time the page appears, it names itself for analytics and
 * asks the view model to fill the list, and a tapped card opens its overview through the view
 * model.
 */
using Autofac;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using TaltaVex.Device.ViewModel;

namespace TaltaVex.Device.Views
{
	public partial class LoyaltyMemberlistView : LoyaltyMemberlistViewXaml
	{
		private bool hasInitialized = false;
		public LoyaltyMemberlistView () : base()
		{
			InitializeComponent ();
		}

		private void Initialize () {
			this.hasInitialized = true;

		}

		protected override async void OnAppearing()
		{
			base.OnAppearing ();

			// This is set after base.OnAppearing has already tracked the page, so the first
			// appearance is tracked under the class name "LoyaltyMemberlistView" and later
			// appearances under this name.
			this.ViewName = "LoyaltyMemberListView";
			this.TrackingEnabled = true;
			this.ViewModel.PopulateLoyaltyMembersListview.Execute(null);
		}

		/// <summary>
		/// The card tapped shows its overview; the selection is cleared, so a row never stays
		/// highlighted after a tap.
		/// </summary>
		public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection below re-enters this handler with null, and this return ends
			// that call.
			if (((ListView)sender).SelectedItem == null)
				return;

			this.ViewModel.NavigateToCardInfo.Execute(e.SelectedItem);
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
