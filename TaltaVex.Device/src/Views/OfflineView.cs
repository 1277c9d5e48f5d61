/*
 * Shows the offline page, whose Try Again tap runs the view model's retry command if one has been
 * set.
 */
using System;
using TaltaVex.Device.Controls;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class OfflineView : OfflineViewXaml
	{
		public OfflineView() : base()
		{
			InitializeComponent();
		}

		public async void TryAgain(object sender, EventArgs e)
		{
			// With no command set, a tap does nothing.
			if(this.ViewModel.TryAgainAsyncCommand != null)
				this.ViewModel.TryAgainAsyncCommand.Execute(null);
		}
	}

	public class OfflineViewXaml : BaseContentPage<OfflineViewModel>
	{
		public OfflineViewXaml()
		{

		}

	}
}
