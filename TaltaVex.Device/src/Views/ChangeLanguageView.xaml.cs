/*
 * Lists countries and, when one is tapped, passes the chosen item's locale code to the view model
 * so that the app language changes.
 */
using System;
using Autofac;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class ChangeLanguageView : ChangeLanguageViewXaml
	{
		public ChangeLanguageView () : base ()
		{
			InitializeComponent ();
		}
			

		public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this handler again with null, and this return
            // ends that second call.
            if (((ListView)sender).SelectedItem == null)
                return;

            // Each item is a country, and its locale code names the language.
            string language = ((LocaleCountryInfo)((ListView)sender).SelectedItem).LocaleCode;

            // An item with no locale code is only deselected, so no language change is attempted.
            if (!String.IsNullOrEmpty(language))
            {
                await ((ChangeLanguageViewModel)BindingContext).OnChangeLanguage(language);
			}
			else
			{
				((ListView)sender).SelectedItem = null;
			}
		}
	}

	public class ChangeLanguageViewXaml : BaseContentPage<ChangeLanguageViewModel>
	{
		public ChangeLanguageViewXaml () : base ()
		{
		}
	}
}
