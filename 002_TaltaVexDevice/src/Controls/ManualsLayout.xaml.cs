using System;
using System.Collections.Specialized;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ManualsLayout : ContentView
	{
		public event EventHandler<ItemTappedEventArgs> ItemTapped;

		public ManualsLayout ()
		{
		    InitializeComponent ();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            Manuals.CollectionChanged += Manuals_CollectionChanged;
        }

        private void Manuals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            
        }

	    /// <summary>
	    /// Re-raises a tap from the inner list as this control's ItemTapped. e must be an
	    /// ItemTappedEventArgs, or the cast throws.
	    /// </summary>
	    public void OnItemTapped(object sender, EventArgs e)
	    {
	        if (ItemTapped != null)
	        {
	            var tapped = (ItemTappedEventArgs) e;
	            // The group is always passed as "1"; only the tapped item is carried over.
	            var args = new ItemTappedEventArgs("1", tapped.Item);
                ItemTapped(sender, args);
	        }
	    }
    }
}
