using System;
using TaltaVex.Device.Model;
using TaltaVex.Device.Entities;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class MainViewContent : ContentView
	{
		public MainViewContent ()
		{
			InitializeComponent ();
		}


	    /// <summary>
	    /// Call this after BindingContext is a MainViewModel, because any other context makes
	    /// the cast throw. Each call subscribes the handler again.
	    /// </summary>
	    public void Initialize()
	    {
	        var mainPageViewModel = (MainViewModel)BindingContext;
	        mainPageViewModel.NearestStoreChanged += ViewModel_NearestStoreChanged;
	    }



	    private void ViewModel_NearestStoreChanged(object sender, EventArgs e)
	    {
	    }

	    void Menu_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
		}
        public async void OnSearchSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e == null) return;
            var product = (Product)e.SelectedItem;
        }
	}
}
