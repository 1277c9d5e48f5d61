using System.Diagnostics;
using Xamarin.Forms;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;

namespace TaltaVex.Device.Views
{
    /// <summary>
    /// Page to display the list of possible languages.
    /// Model to UI binding is handled by the parent ContentPage
    /// </summary>
    public partial class UnsupportedLanguageView : UnsupportedLanguageViewXaml
    {
        public UnsupportedLanguageView() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen language is applied, and the app goes on to its root page.
        /// </summary>
        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem is LocaleCountryInfo country)
                ViewModel.SelectedSupportedLocale.Execute(country);
        }
    }
}
