using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TaltaVex.Device.Common.Resources
{
    public class WishListExtendedEntryBehavior : Behavior<Entry>
    {
        /// <summary>
        /// NoInlining keeps each override and handler as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedTo(Entry bindable)
        {
        }

        /// <summary>
        /// Matches the signature of the entry's TextChanged handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDetachingFrom(Entry bindable)
        {
        }
    }
}
