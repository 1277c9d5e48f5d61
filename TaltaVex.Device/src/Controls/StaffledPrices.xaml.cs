/*
 * Code-behind for a XAML-compiled content view whose constructor only loads its markup layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class StaffledPrices : ContentView
	{
		public StaffledPrices ()
		{
			InitializeComponent ();
		}
	}
}
