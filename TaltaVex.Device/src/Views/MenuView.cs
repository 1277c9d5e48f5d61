/*
 * Builds the side menu. The list gets its items from the view model once the base page raises
 * HasSetContent, and a selected item sends its type, as a string, to the view model's menu
 * command.
 */
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
    public partial class MenuView : MenuViewXaml
    {
        public MenuView() : base()
        {
            InitializeComponent();
            this.HasSetContent += this.OnContentSet;
        }

        void Menu_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;

            // A direct cast: every selected menu item must be a MenuItemEx, otherwise this throws.
            MenuItemEx menuItem = (MenuItemEx)e.SelectedItem;
            this.ViewModel.MenuItemCommand.Execute(menuItem.Type.ToString());

            // Clearing the selection lets the same item be chosen again; the null event this
            // raises is ignored above.
            this.MenuList.SelectedItem = null;
        }

		private void OnContentSet (object sender, bool arg)
		{
			this.MenuList.ItemsSource = this.ViewModel.ItemsSource;
		}
    }

    public class MenuViewXaml : BaseContentPage<MenuViewModel>
    {
    }
}
