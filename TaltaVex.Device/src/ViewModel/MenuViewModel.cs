/*
 * Builds the side-menu entries and turns a tapped entry's id into a MenuSelected event. The
 * constructor fills the list through Initialize, which wraps the build in the activity indicator's
 * on and off messages. ItemsSource exposes the same collection as MenuItems.
 */
using System;
using System.Collections.Generic;
using TaltaVex.Device.Core;
using System.Collections.ObjectModel;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Storage;
using Xamarin.Forms;
using TaltaVex.Device.Services;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Extensions;
using Autofac;

namespace TaltaVex.Device.ViewModel
{
    public class MenuViewModel : BaseViewModel
    {
        private ObservableCollection<MenuItemEx> _menuItems;

        public MenuViewModel()
        {
            AppContainer.Container.Resolve<IUserDialogService>();
            // The command parameter must be a MenuType name: Enum.Parse maps "WishList" to
            // MenuType.WishList and throws ArgumentException for a name it does not know. With no
            // subscriber, nothing is raised.
            MenuItemCommand = new Command<string>(id => MenuSelected?.Invoke(this, (MenuType)Enum.Parse(typeof(MenuType), id)));
            Initialize();
        }

        /// <summary>
        /// Raised with the entry the user chose.
        /// </summary>
        public event EventHandler<MenuType> MenuSelected;

        public Command<string> MenuItemCommand { get; }

        public ObservableCollection<MenuItemEx> ItemsSource => MenuItems;

        /// <summary>
        /// Public and called by the constructor; each call builds a new collection and replaces
        /// MenuItems.
        /// </summary>
        public void Initialize()
        {
            
            //Show large spinner
            MessagingCenter.Send<object>(this, MessageResources.SetActivityIndicatorOn);

            // order affects sorting in menu, first in menu list
            var items = new List<MenuItemEx>();

            // Each entry pairs its text with the MenuType that the root page opens.
            items.Add(new MenuItemEx(LocalizationResources.MenuItemHome, MenuType.Main));
            // The menu shows the entries that FilterIcons keeps, in the order they are added here.
            items.Add(new MenuItemEx(LocalizationResources.MenuItemSearch, MenuType.SearchProduct));
            items.Add(new MenuItemEx(LocalizationResources.ScanBarcode, MenuType.Barcode));
            items.Add(new MenuItemEx(LocalizationResources.MenuItemBrowseCategories, MenuType.BrowseCategories));
            items.Add(new MenuItemEx(LocalizationResources.MenuItemProductDetail, MenuType.ProductDetail));
            items.Add(new MenuItemEx(LocalizationResources.MenuItemWishList, MenuType.WishList));
            items.Add(new MenuItemEx(LocalizationResources.MenuItemStores, MenuType.Store));
            items.Add(new MenuItemEx(LocalizationResources.FavoriteStore, MenuType.FavoriteStore));
            items.Add(new MenuItemEx(LocalizationResources.MenuItemLogin, MenuType.Login));
            items.Add(new MenuItemEx(LocalizationResources.MenuItemUserSettings, MenuType.UserSettings));
            items.Add(new MenuItemEx(LocalizationResources.Feedback, MenuType.Feedback));
            // sorting she comes last always
            items.Add(new MenuItemEx(LocalizationResources.About, MenuType.About));

            // Filter the list
            MenuItems = items.FilterIcons().ToObservableCollection();

            // Turns off the indicator that was switched on at the start of the build.
            MessagingCenter.Send<object>(this, MessageResources.SetActivityIndicatorOff);

        }

        public ObservableCollection<MenuItemEx> MenuItems
        {
            set { _menuItems = value; }
            get { return _menuItems; }
        }
    }
}
