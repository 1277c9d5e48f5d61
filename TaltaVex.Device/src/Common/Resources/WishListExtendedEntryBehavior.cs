/*
 * Defines a Xamarin.Forms behavior that can be attached to Entry controls, with override points
 * for attaching and detaching and a text-change handler.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Common.Resources
{
    public class WishListExtendedEntryBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry bindable)
        {
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
        }
    }
}
