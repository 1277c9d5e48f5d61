using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using System;
using Autofac;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupView : PopupViewXaml
    {
        /// <summary>The message that tells the name of a wish list chosen.</summary>
        public const string WishlistSelectedMessage = "WishlistSelected";

        public PopupView() : this(null)
        {}

        public PopupView(string shoppingListId)
        {
            InitializeComponent();
            Initialize(shoppingListId);
        }

        /// <summary>
        /// With a shared list's id, that list is loaded to be saved under a name; without one, a
        /// new list is named.
        /// </summary>
        private void Initialize(string shoppingListId)
        {
            ViewModel.IsLoadingData = shoppingListId != null;
            if (shoppingListId != null)
                ViewModel.LoadFromServer(shoppingListId);
        }

        protected override void OnAppearing()
        {
            // ViewModel can still be null here, so the subscription is skipped until one exists.
            if (ViewModel != null)
            {
                // Removing the handler before adding it keeps a single subscription, since the
                // page can appear many times while keeping the same view model.
                ViewModel.SharedShoppinglistExist -= OnSharedShoppinglistExist;
                ViewModel.SharedShoppinglistExist += OnSharedShoppinglistExist;
            }
            
            base.OnAppearing();
        }

        public void SaveWishlist(object sender, EventArgs e)
        {
            InitializeViewModel();
        }

        protected override void OnErrorInitializing(object sender, Model.ErrorInitializingArgs args)
        {
        }

        protected void OnSharedShoppinglistExist(object sender, ViewModel.SharedShoppinglistExistEventArgs args)
        {
            // A shared shopping list that already exists leads to the view model being initialized
            // again.
            InitializeViewModel();
        }
    }
    
    /// <summary>
    /// Non-generic base type so that XAML, which cannot name a generic type, can derive the page
    /// from BaseContentPage&lt;PopupViewModel&gt;.
    /// </summary>
    public class PopupViewXaml : BaseContentPage<PopupViewModel>
    {
    }
}
