using System.Diagnostics;
using Xamarin.Forms;
using TaltaVex.Device.Core.Models;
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
        /// Selecting an item only writes a debug line; it changes no language.
        /// </summary>
        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            Debug.WriteLine("eeeee");
        }
    }
}
