using System.ComponentModel;
using Xamarin.Forms;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Services;
using TaltaVex.Device.Common;
using TaltaVex.Device.ViewModel;

using Xamarin.Forms.Xaml;
using Plugin.Connectivity;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Views.Category
{
	/// <summary>
	/// This closes the category pages' base over BrowseCategoriesListViewModel, so the XAML partial class
	/// derives from a non-generic type.
	/// </summary>
	public class BrowseCategoriesListViewXaml : BrowseCategoriesBasePage<BrowseCategoriesListViewModel>
	{
		public BrowseCategoriesListViewXaml()
		{
		}
	}
}
