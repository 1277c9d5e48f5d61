/*
 * Code-behind for a XAML content view that only loads its markup.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	public partial class BulkPrices : ContentView
	{
		public BulkPrices()
		{
			InitializeComponent();
		}
	}
}
