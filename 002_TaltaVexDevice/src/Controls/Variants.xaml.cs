using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public partial class Variants : ContentView
    {
        /// <summary>
        /// The list's ItemsSource is set only when the attached collection raises a change, not
        /// when the collection is assigned.
        /// </summary>
        public static BindableProperty VariantProductsProperty = BindableProperty.Create("VariantProducts", typeof(ObservableCollection<string>), typeof(Variants), null, BindingMode.Default, null, (bindable, oldValue, newValue) =>
        {
            Variants variants = ((Variants)bindable);
            ObservableCollection<string> collection = (ObservableCollection<string>)newValue;
            collection.CollectionChanged += variants.VariantProducts_CollectionChanged;
        });
        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public Variants()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the list's taps only if ItemTapped already has subscribers. The current handler
        /// set is captured here, so subscribers added later are reached only after another
        /// binding-context change.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (VariantListView != null && ItemTapped != null)
            {
            VariantListView.ItemTapped += ItemTapped;
            }
        }

        private void VariantProducts_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var products = (ObservableCollection<string>)sender;
            VariantListView.ItemsSource = products;
        }

        public void OnItemTapped(object sender, EventArgs e)
        {
        }
        }
        }
