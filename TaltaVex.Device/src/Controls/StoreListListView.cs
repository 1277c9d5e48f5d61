/*
 * A ListView whose ItemsSource setter, hiding the base one, accepts only a StoreDetail collection
 * and forwards it to the base list. Two notify methods raise the view's own ItemSelected and
 * ItemAppearing events.
 */
using System;
using System.Collections.ObjectModel;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Model;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class StoreListListView : ListView
    {
        public ObservableCollection<StoreDetail> ItemsSource
        {
            set
            {
                base.ItemsSource = value;
            }
        }

        /// <summary>
        /// These events hide the base ListView events of the same names, so a handler added through
        /// a ListView-typed reference goes to the base event instead.
        /// </summary>
        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        public void NotifyItemSelected(object item)
        {
            if (ItemSelected != null)
                ItemSelected(this, new SelectedItemChangedEventArgs(item));
        }

        public event EventHandler<ItemVisibilityEventArgs> ItemAppearing;

        public void NotifyItemAppearing(object item)
        {
            if (ItemAppearing != null)
                ItemAppearing(this, new ItemVisibilityEventArgs(item));
        }

        public bool IsStockList
        {
            set
            {
            }
        }
    }
}
