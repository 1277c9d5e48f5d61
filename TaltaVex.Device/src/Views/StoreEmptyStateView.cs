/*
 * Holds the empty-state page; other pages set its view model up as an offline or error view.
 */
using TaltaVex.Device.Controls;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class StoreEmptyStateView : StoreEmptyStateViewXaml
	{
		public StoreEmptyStateView() : base()
		{
			InitializeComponent();
		}
	}

	public class StoreEmptyStateViewXaml : BaseContentPage<StoreEmptyStateViewModel>
	{

	}
}
