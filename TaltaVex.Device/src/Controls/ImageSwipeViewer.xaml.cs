/*
 * Shows swipeable images from a write-only source list and keeps indicator boxes in step with the
 * swiper's position.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	public partial class ImageSwipeViewer : ContentView
	{
		public ObservableCollection<string> ImageSources
		{
			set
			{
				SwiperView.ItemsSource = value;
			}
		}

		public ImageSwipeViewer()
		{
			InitializeComponent();

		}

		private void SwiperView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (SwiperView != null)
			{
				if (e.PropertyName == "Position")
				{
					UpdateIndicators();
				}
			}
		}

		/// <summary>
		/// With Position 2, the BoxView at index 2 gets opacity 1 and the others 0.5; children that
		/// are not BoxViews are skipped but still count toward the index.
		/// </summary>
		private void UpdateIndicators()
		{
			if (SwiperView != null)
			{
				for (int i = 0; i < IndicatorLayout.Children.Count; i++)
				{
					BoxView boxView = IndicatorLayout.Children[i] as BoxView; ;
					if (boxView == null)
					{
						continue;
					}
					if (i == SwiperView.Position)
					{
						boxView.Opacity = 1;
					}
					else
					{
						boxView.Opacity = 0.5;
					}
				}
			}
		}
	}
}
