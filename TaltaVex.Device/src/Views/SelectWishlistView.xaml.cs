/*
 * Lets the user pick a wish list for a product, delete lists by name, and publish the chosen
 * list's name to subscribers. With a product, it becomes a wish-list item on the view model before
 * initialization starts.
 */
using Autofac;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Extensions;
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

        /// <summary>The lists, to put the product on the one chosen.</summary>
        public SelectWishlistView(Entities.Product product) : this()
        {
            // The item is stored before InitializeAsync is called, which is not awaited.
            ViewModel.WishListProductToAdd = product.ToWishListItem();
            ViewModel.InitializeAsync();
        }

        void Delete(object sender, EventArgs e)
        {
            // Each row's delete button carries the list name as its binding context; a non-string
            // context makes the cast throw.
            var item = (string)((Button)sender).BindingContext;
            this.ViewModel.Delete.Execute(item);
        }

        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var selected = ((ListView)sender).SelectedItem as string;
            // A cleared selection, or a non-string item, gives null through the as-cast, so no
            // message is sent.
            if (selected == null)
            {
                return;
            }
            // Publishes the chosen list's name under PopupView.WishlistSelectedMessage for any
            // subscriber to handle.
            MessagingCenter.Send(selected, PopupView.WishlistSelectedMessage);
        }
    }

    public class SelectWishlistViewXaml : BaseContentPage<SelectWishlistViewModel>
    {
    }
}
