/*
 * Shows one large image chosen by SelectedIndex from a bound collection of sources, with wrapping
 * next and previous taps and a strip of thumbnails marking the selection. Assigning ImageSources
 * or changing the collection calls Update, and so does setting SelectedIndex. Update sets the
 * button visibility, swaps the main image and rebuilds every thumbnail from scratch. Taps on the
 * main image are forwarded through ImageTapped.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public partial class ImageViewer : Grid
    {
        /// <summary>
        /// Attaching a collection shows it and subscribes to its changes, in place of the previous
        /// collection's. The view refreshes on each change of the collection or when SelectedIndex
        /// is set.
        /// </summary>
        public static BindableProperty ImageSourcesProperty = BindableProperty.Create("ImageSources", typeof(ObservableCollection<string>), typeof(ImageViewer), null, BindingMode.Default, null, (bindable, oldValue, newValue) =>
        {
            // The handler moves from the old collection to the new one, so changes to a replaced
            // collection no longer refresh this view.
            ImageViewer imageViewer = ((ImageViewer)bindable);
            ObservableCollection<string> collection = (ObservableCollection<string>)newValue;
            if (oldValue != null)
                ((ObservableCollection<string>)oldValue).CollectionChanged -= imageViewer.ImageSources_CollectionChanged;
            if (collection != null)
                collection.CollectionChanged += imageViewer.ImageSources_CollectionChanged;
            imageViewer.Update();
        });
        public event EventHandler ImageTapped;

        public ImageViewer()
        {
            InitializeComponent();
            // This runs Update while ImageSources is still null, which sets nothing but the index.
            SelectedIndex = 0;
        }

        public void NextTapped(object sender, EventArgs e)
        {
            // Example: with 3 images, index 2 wraps to 0. PrevTapped at index 0 goes to 2.
            if(SelectedIndex + 1 < ImageSources.Count)
            {
                SelectedIndex++;
            }
            else
            {
                SelectedIndex = 0;
            }
        }

        public void PrevTapped(object sender, EventArgs e)
        {
            if (SelectedIndex - 1 >= 0)
            {
                SelectedIndex--;
            }
            else
            {
                SelectedIndex = ImageSources.Count - 1;
            }
        }

        public void MainImageTapped(object sender, EventArgs e)
        {
            // The original sender and args are passed on unchanged.
            if (ImageTapped != null)
            {
                ImageTapped(sender, e);
            }
        }

        private void SetButtonVisibility()
        {
            if(ImageSources != null)
            {
                // The buttons hide at the ends: with 3 images, Next is hidden at index 2 and Prev
                // at index 0. When the collection is null, their visibility is left as it was.
                Next.IsVisible = (SelectedIndex + 1 != ImageSources.Count);
                Prev.IsVisible = (SelectedIndex != 0);
            }
        }

        public ObservableCollection<string> ImageSources
        {
            // Outside code can set the sources but cannot read them back.
            private get { return (ObservableCollection<string>)GetValue(ImageSourcesProperty); }
            set { SetValue(ImageSourcesProperty, value); }
        }

        private void ImageSources_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Update();
        }

        private void Update()
        {
            SetButtonVisibility();
            if (ImageSources != null)
            {
                // The range check keeps an index left out of range, such as after items are
                // removed, from indexing the collection; the previous main image then stays.
                if (SelectedIndex >= 0 && SelectedIndex < ImageSources.Count)
                    MainImageView.Source = ImageSources[SelectedIndex];
                UpdateIndicators();
            }
        }

        private int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // No range check or equality check is made: every set refreshes the whole view.
                _selectedIndex = value;
                Update();
            }
        }

        private void UpdateIndicators()
        {
            // The strip is cleared before the null check, so a null collection leaves it empty.
            ImageIndicators.ColumnDefinitions.Clear();
            ImageIndicators.Children.Clear();

            if (ImageSources == null)
                return;

            for (int i = 0; i < ImageSources.Count; i++)
            {
                ImageIndicators.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });

                BoxView box = new BoxView { BackgroundColor = Color.FromRgb(195, 195, 195) };
                // The selected index gets a dark border background and all others white, drawn
                // around a grey box with a thickness of 5.
                Border border = new Border()
                {
                    BackgroundColor = ((_selectedIndex == i) ? Color.FromRgb(51, 51, 51) : Color.White),
                    Content = box,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Thickness = new Thickness(5, 5, 5, 5)
                };
                Image image = new Image()
                {
                    Source = ImageSources[i],
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 100,
                    HeightRequest = 75
                };

                // The border and the 100 by 75 thumbnail share cell (i, 0), with the thumbnail
                // added last so it sits on top.
                ImageIndicators.Children.Add(border, i, 0);
                ImageIndicators.Children.Add(image, i, 0);
            }
        }
    }
}
