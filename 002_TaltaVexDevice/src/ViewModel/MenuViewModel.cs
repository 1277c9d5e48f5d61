using System.Collections.Generic;
using TaltaVex.Device.Core;
using System.Collections.ObjectModel;
using TaltaVex.Device.Core.i18n;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Storage;
using Xamarin.Forms;
using TaltaVex.Device.View;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Core.Resources;
using Autofac;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Builds the side-menu entries in their display order.
    /// </summary>
    public class MenuViewModel : BaseViewModel
    {
        private ObservableCollection<MenuItemEx> _menuItems;

        public MenuViewModel()
        {
            // The dialog service is resolved here only to confirm it is available; the result is
            // not kept.
            Container.Factory.Resolve<IUserDialogService>();
        }

        public void Initialize()
        {
            
            //Show large spinner
            MessagingCenter.Send<object>(this, MessageConstants.SetActivityIndicatorOn);

            // order affects sorting in menu, first in menu list
            var departments = new List<MenuItemEx>();

            // Each entry pairs translated text with the MenuType that OnMenuTypeClicked switches
            // on.
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuScanner), MenuType.Scanner));
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuArticles), MenuType.Product));
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuRecipes), MenuType.Recipe));
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuFindInStore), MenuType.Navigator));
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuFavorites), MenuType.Favorites));
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuLanguage), MenuType.Language));
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuStore), MenuType.Store));
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuStores), MenuType.Stores));
            // sorting she comes last always
            departments.Add(new MenuItemEx(Translator.Get(TextResources.MenuMore), MenuType.More));

            // Filter the list
            MenuItems = departments.FilterIcons().ToObservableCollection();

            MessagingCenter.Send<object>(this, MessageConstants.SetActivityIndicatorOff);

        }

        public ObservableCollection<MenuItemEx> MenuItems
        {
            set { _menuItems = value; }
        }
    }
}
