/*
 * A SearchBar subclass whose empty constructor adds nothing to the base.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public class SearchBarCustom : SearchBar
	{
		public SearchBarCustom ()
		{

		}
	}
}
