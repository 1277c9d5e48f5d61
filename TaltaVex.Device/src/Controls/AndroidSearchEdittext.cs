/*
 * Subclasses Entry so that callers can raise ItemSelected with a chosen value. The call does
 * nothing when no handler is subscribed.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public class AndroidSearchEdittext : Entry
	{
		public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

		public void NotifyItemSelected(object text)
		{
			if (ItemSelected != null)
			{
				ItemSelected(this, new SelectedItemChangedEventArgs(text));
			}
		}
	}
}
