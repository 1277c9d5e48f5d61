using System;
using System.Collections.ObjectModel;
using TaltaVex.Device.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public partial class Variants : ContentView
    {
        /// <summary>
        /// The list's ItemsSource is set when the collection is assigned, and again when it
        /// raises a change.
        /// </summary>
        public static BindableProperty VariantProductsProperty = BindableProperty.Create("VariantProducts", typeof(ObservableCollection<Product>), typeof(Variants), null, BindingMode.Default, null, (bindable, oldValue, newValue) =>
        {
            Variants variants = ((Variants)bindable);
            ObservableCollection<Product> collection = (ObservableCollection<Product>)newValue;
            if (oldValue != null)
                ((ObservableCollection<Product>)oldValue).CollectionChanged -= variants.VariantProducts_CollectionChanged;
            if (collection != null)
                collection.CollectionChanged += variants.VariantProducts_CollectionChanged;
            variants.VariantListView.ItemsSource = collection;
        });
        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public Variants()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the list's taps only if ItemTapped already has subscribers. The current handler
        /// set is captured here, in place of the one captured before, so subscribers added later
        /// are reached only after another binding-context change.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (VariantListView != null && ItemTapped != null)
            {
            VariantListView.ItemTapped -= ItemTapped;
            VariantListView.ItemTapped += ItemTapped;
            }
        }

        private void VariantProducts_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var products = (ObservableCollection<Product>)sender;
            VariantListView.ItemsSource = products;
        }

        public void OnItemTapped(object sender, EventArgs e)
        {
        }
        }
        }
