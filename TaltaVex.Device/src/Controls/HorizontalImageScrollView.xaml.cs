/*
 * Fills the scroll view with one horizontal row of images built from a list of sources. Each call
 * to ChangeImages replaces the previous row.
 */
using TaltaVex.Device.Helpers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public partial class HorizontalImageScrollView : ScrollView
    {
        public HorizontalImageScrollView ()
        {
            InitializeComponent();
        }

        public void ChangeImages(List<String> images)
        {
            int width = 200;
            int height = 150;

            // This refers to the named child container, not the parameter. It is emptied first, so
            // images never pile up across calls.
            this.images.Children.Clear();

            StackLayout layout = new StackLayout();
            layout.Margin = new Thickness(10, 10, 10, 10);
            layout.Orientation = StackOrientation.Horizontal;

            foreach (String image in images)
            {
                // Each image is fixed at 200 by 150 and uses Aspect.Fill, so the picture is
                // stretched to that box whatever its own ratio. An empty list still adds an empty
                // row.
                Image imageView = new Image();
                imageView.Source = image;
                imageView.WidthRequest = width;
                imageView.HeightRequest = height;
                imageView.Aspect = Aspect.Fill;

                layout.Children.Add(imageView);
            }
            this.images.Children.Add(layout);
        }
    }
}
