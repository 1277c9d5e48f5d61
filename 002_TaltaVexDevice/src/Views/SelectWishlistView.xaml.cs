using Autofac;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Views.Modules;
using System;
using TaltaVex.Device.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectWishlistView : SelectWishlistViewXaml
    {
        public SelectWishlistView()
        {
            InitializeComponent();
        }

        void Delete(object sender, EventArgs e)
        {
            // Each row's button is bound to its list item, so the item to delete comes from the
            // button's binding context.
            var item = (ShoppingListListItemViewModel)((Button)sender).BindingContext;
            this.ViewModel.DeleteShoppinglistUserFriendCommand.Execute(item.Id);
        }

        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var selected = ((ListView)sender).SelectedItem as ShoppingListListItemViewModel;
            // SelectedItem becomes null when the selection is cleared, and no message is sent
            // then.
            if (selected == null)
            {
                return;
            }
            // Publishes the chosen list's id under PopupView.WishlistSelectedMessage for any
            // subscriber to handle.
            MessagingCenter.Send(selected.Entity.Id, PopupView.WishlistSelectedMessage);
        }
    }

    public class SelectWishlistViewXaml : BaseContentPage<SelectWishlistViewModel>
    {
    }
}
