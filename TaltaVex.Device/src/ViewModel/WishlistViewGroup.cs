/*
 * A titled group of wishlist item models for a grouped list. The title is given at construction
 * and can be set again later.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public class WishlistViewGroup : ObservableCollection<WishListItemModel>
    {
        public WishlistViewGroup(string title)
        {
            Title = title;
        }

        private string _title;
        public string Title
        {
            set { _title = value; }
        }
    }
}
