/*
 * Renders the channel list of a store chooser inside a single cell and rebuilds the whole view
 * each time the binding context changes. The grid for each entry shows the name across the top
 * right and the street and city below it. Its bottom row holds a pin image and the distance, which
 * is divided by 1000 and followed by the localized distance unit. SalesChannelId is a write-only
 * bindable property, and nothing in the class reads it.
 */
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// Builds one tappable grid for each entry in the bound StoreChooserViewModel's Source. A tap
    /// selects that entry's channel Id.
    /// </summary>
    public class SalesChannelCell : ViewCell
    {
        public static readonly BindableProperty SalesChannelIdProperty =
            BindableProperty.Create(nameof(SalesChannelId), typeof(int), typeof(SalesChannelCell), default(int));

        public int SalesChannelId
        {
            set
            {
                SetValue(SalesChannelIdProperty, value);
            }
        }

        public SalesChannelCell()
        {
        }

        /// <summary>
        /// Runs for each non-null binding context. The context must be a StoreChooserViewModel,
        /// otherwise channelSelectorVM is null and reading Source throws.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // A null context leaves the previous View in place.
            if (BindingContext != null)
            {
                var channelSelectorVM = BindingContext as StoreChooserViewModel;
                // The grid of every entry is stacked in this layout, which becomes the cell's View
                // after the loop; an empty Source gives an empty View.
                var channels = new StackLayout();


                for (int i = 0; i < channelSelectorVM.Source.Count; ++i)
                {
                    // Copying i into a variable local to the loop gives each tap handler its own
                    // index; if the handlers captured i, every one of them would see its final
                    // value, Source.Count.
                    var index = i;

                    // The rows are two star rows in a 44:70 ratio, a fixed row of 81 units and a
                    // final star row of weight 50; the columns are 30 fixed, a star column and 69
                    // fixed. The name goes in row 0 across columns 1 and 2, the address in row 1
                    // across all three columns, the pin in row 3 column 0 and the distance in row
                    // 3 column 1, and row 2 stays empty.
                    Grid informationGrid = new Grid()
                    {
                        RowDefinitions =
                    {
                        new RowDefinition {Height=new GridLength(44, GridUnitType.Star)},
                        new RowDefinition {Height=new GridLength(70, GridUnitType.Star)},
                        new RowDefinition {Height=new GridLength(81, GridUnitType.Absolute)},
                        new RowDefinition {Height=new GridLength(50, GridUnitType.Star)}
                    },
                        ColumnDefinitions =
                    {
                        new ColumnDefinition {Width=new GridLength(30, GridUnitType.Absolute)},
                        new ColumnDefinition {Width=new GridLength(119, GridUnitType.Star)},
                        new ColumnDefinition {Width=new GridLength(69, GridUnitType.Absolute)}

                    }

                    };

                    // The stack wraps the grid with no margin, padding or spacing, so the grid
                    // alone sets the size of each entry.
                    StackLayout stack = new StackLayout();
                    stack.Margin = new Thickness(0);
                    stack.Padding = new Thickness(0);
                    stack.Spacing = 0;
                    stack.HorizontalOptions = LayoutOptions.FillAndExpand;
                    stack.VerticalOptions = LayoutOptions.FillAndExpand;

                    Label label = new Label()
                    {
                        VerticalTextAlignment = TextAlignment.Center,
                        HorizontalTextAlignment = TextAlignment.Center,
                        TextColor = Color.FromHex("#44278C"),
                        FontSize = 10,
                        FontAttributes = FontAttributes.Bold,
                        Margin = new Thickness(8),
                        Text = channelSelectorVM.Source[i].Name,
                        HorizontalOptions = LayoutOptions.EndAndExpand
                    };

                    // Children.Add(view, column, row) takes the column before the row.
                    informationGrid.Children.Add(label, 1, 0);
                    Grid.SetColumnSpan(label, 2);


                    var address = channelSelectorVM.Source[i].Address;

                    // Without an address, no street or city is shown. The "" + prefix turns a null
                    // Street or City into an empty string.
                    var streetName = address != null ? "" + address.Street : string.Empty;
                    var city = address != null ? "" + address.City : string.Empty;

                    var description = new Label()
                    {
                        Margin = new Thickness(7, 0, 0, 0),
                        VerticalTextAlignment = TextAlignment.Start,
                        HorizontalTextAlignment = TextAlignment.Start,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        TextColor = Color.FromHex("#585858"),
                        FontSize = 9,
                        FontFamily = "OpenSans-extrabold",
                        Text = streetName + "\r\n" + city


                    };

                    informationGrid.Children.Add(description, 0, 1);
                    Grid.SetColumnSpan(description, 3);

                    var pinImage = new Image()
                    {
                        
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        Source = "Pin_Ikon2.png"
                    };

                    informationGrid.Children.Add(pinImage, 0, 3);
                    Grid.SetColumnSpan(pinImage, 1);

                    // Distance is divided by 1000.0 and formatted with one decimal in the current
                    // culture. Example: 2360 gives 2.36, which is shown as "2.4" (or "2,4" where
                    // the culture uses a decimal comma), followed by the unit.
                    var distance = new Label()
                    {
                        Margin = new Thickness(7),
                        VerticalTextAlignment = TextAlignment.Start,
                        HorizontalTextAlignment = TextAlignment.Start,
                        VerticalOptions = LayoutOptions.EndAndExpand,
                        TextColor = Color.FromHex("#585858"),
                        FontSize = 9,
                        FontFamily = "OpenSans-extrabold",
                        Text = (channelSelectorVM.Source[i].Distance / 1000.0).ToString("0.0") + " " + LocalizationResources.DistanceUnit
                    };

                    informationGrid.Children.Add(distance, 1, 3);
                    Grid.SetColumnSpan(distance, 1);

                    stack.Children.Add(informationGrid);


                    // Only the grid carries the tap recognizer. A tap stores the chosen Id first,
                    // then calls SelectChannel.
                    TapGestureRecognizer recognizer = new TapGestureRecognizer();
                    recognizer.Tapped += (sender, args) =>
                    {
                        // Source[index] is read when the tap happens, so if Source has changed
                        // since the cell was built, the Id may come from another entry or the
                        // index may be out of range.
                        channelSelectorVM.SelectedChannelId = channelSelectorVM.Source[index].Id;


                        channelSelectorVM.SelectChannel();

                    };
                    informationGrid.GestureRecognizers.Add(recognizer);
                    channels.Children.Add(stack);


                }
                View = channels;
            }
        }
    }
}
