using System;
using Autofac;
using TaltaVex.Device.Analytics;
using TaltaVex.Device.Common.MessageCenter;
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
            // Setting SelectedItem to null below raises this handler again; this check ends that
            // second pass.
            if (((ListView)sender).SelectedItem == null)
                return;

            // Items must be plain strings; any other item type throws InvalidCastException here.
            string language = (string)((ListView)sender).SelectedItem;

            if (!String.IsNullOrEmpty(language))
            {
                // For a non-empty language the row stays selected while the view model switches
                // languages.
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
