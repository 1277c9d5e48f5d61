/*
 * Lays image sources out on a grid whose column count fits the current width of masterLayout.
 * ChangeImages rebuilds the row and column definitions and the children on every call, so it
 * should be called again after the width changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaltaVex.Device.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public partial class ImageGrid : Grid
    {
        public ImageGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column count comes from masterLayout's current width. This grid's definitions are
        /// built anew on every call.
        /// </summary>
        public void ChangeImages(List<String> images)
        {
            int width = 200;
            int columnWidth = 220;
            int rowHeight = 170;
            int currentRow, currentColumn;

            float availableWidth = (float)masterLayout.Width;
            // Example: a width of 700 gives 700 / 220 = 3.18, truncated to 3 columns. Any width
            // under 220, including zero or a negative value, gives 0, which the check below raises
            // to 1.
            int columns = (int)(availableWidth / columnWidth);

            if (columns == 0)
                columns = 1;

            // Seven images in 3 columns give 7 / 3 + 1 = 3 rows. Six images also give 3 rows, the
            // last one staying empty.
            int rows = images.Count / columns + 1;

            ColumnDefinitions.Clear();
            RowDefinitions.Clear();

            for (int i = 0; i < columns; i++)
            {
                ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(columnWidth) });
            }

            for (int i = 0; i < rows; i++)
            {
                RowDefinitions.Add(new RowDefinition() { Height = new GridLength(rowHeight) });
            }

            masterLayout.Children.Clear();

            currentRow = currentColumn = 0;
            foreach (String image in images)
            {
                // Each image asks for 200 by 200 inside a 220 by 170 cell and is cropped to fill
                // it.
                Image imageView = new Image();
                imageView.Source = image;
                imageView.WidthRequest = width;
                imageView.HeightRequest = width;
                imageView.Aspect = Aspect.AspectFill;

                // Images fill each row left to right. With 3 columns, the seventh image lands at
                // column 0, row 2.
                masterLayout.Children.Add(imageView, currentColumn, currentRow);

                currentColumn++;
                // Wrapping follows ColumnDefinitions.Count, the columns of this call.
                if(currentColumn >= ColumnDefinitions.Count)
                {
                    currentRow++;
                    currentColumn = 0;
                }
            }
        }
    }
}
