/*
 * Clears an Entry's text and shows 1 as its placeholder when the trigger fires.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TaltaVex.Device.Triggers
{
	public class QuantityUnFocucedTrigger : TriggerAction<Entry>
	{
		protected override void Invoke(Entry sender)
		{
			sender.Text = null;
			sender.Placeholder = "1";
		}
	}
}
