/*
 * A content view that lists manual documents; its bindable Manuals collection defaults to a new
 * empty ObservableCollection for each instance. Taps on the XAML list reach OnItemTapped, which
 * raises them again through the view's own ItemTapped event with the same item.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using TaltaVex.Device.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ManualsLayout : ContentView
	{
		public event EventHandler<ItemTappedEventArgs> ItemTapped;

		/// <summary>
		/// defaultValueCreator builds a separate collection for each instance, so views never share
		/// one default list.
		/// </summary>
		public static readonly BindableProperty ManualsProperty = BindableProperty.Create(nameof(Manuals), typeof(ObservableCollection<Document>), typeof(ManualsLayout), defaultValueCreator: _ => new ObservableCollection<Document>());

		/// <summary>The manuals that the list shows.</summary>
		public ObservableCollection<Document> Manuals
		{
			get { return (ObservableCollection<Document>)GetValue(ManualsProperty); }
			set { SetValue(ManualsProperty, value); }
		}

		public ManualsLayout ()
		{
		    InitializeComponent ();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The handler is attached to whichever collection Manuals holds when the binding
            // context changes.
            Manuals.CollectionChanged += Manuals_CollectionChanged;
        }

        private void Manuals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            
        }

	    public void OnItemTapped(object sender, EventArgs e)
	    {
	        if (ItemTapped != null)
	        {
	            // The cast expects ItemTappedEventArgs; any other argument type throws
	            // InvalidCastException.
	            var tapped = (ItemTappedEventArgs) e;
	            // The new arguments carry the fixed group string "1" and the tapped item, and the
	            // original sender is passed on.
	            var args = new ItemTappedEventArgs("1", tapped.Item);
                ItemTapped(sender, args);
	        }
	    }
    }
}
