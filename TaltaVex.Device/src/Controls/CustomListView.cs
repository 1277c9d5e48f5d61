/*
 * A ListView subclass whose empty constructor adds nothing to the base list.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public class CustomListView : ListView
	{
		public CustomListView ()
		{

		}
	}
}
