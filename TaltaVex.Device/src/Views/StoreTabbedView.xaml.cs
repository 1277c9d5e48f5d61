/*
 * Builds a tabbed page about stores with three tabs: a store list, an opening-hours page assembled
 * in code, and a map page. The view model is set as the binding context before the layout is
 * built. The opening-hours and map tabs get their titles and texts through property-path bindings
 * against that view model. After the tabs are added, the view model receives the map page and a
 * store repository resolved from the container, and uses them to fill in the map and the store
 * details.
 */
using Autofac;
using TaltaVex.Device.Controls;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;
using System;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Views
{
    using TaltaVex.Device.Core;
    using TaltaVex.Device.Model;
    using TaltaVex.Device.Resources;
    using TaltaVex.Device.Core.Repositories;

    public partial class StoreTabbedView : ExtendedTabbedPage
    {
        StoreTabbedViewModel _viewModel;
        StoreTabbedViewModel ViewModel
        {
            // Null whenever the binding context is not a StoreTabbedViewModel.
            get { return BindingContext as StoreTabbedViewModel; }
        }

        public StoreTabbedView()
        {
            InitializeComponent();
            _viewModel = new StoreTabbedViewModel();
            

            // The pages added in CreateLayout inherit this binding context, so their path
            // bindings, such as OpeningHoursHeader and StoreName, read from this view model.
            BindingContext = _viewModel;

            CreateLayout();
                
        }

        private void CreateLayout()
        {
            // -- StoreListPage --
            Children.Add(new StoreListView());

            // -- OpeningHoursPage --
            var openingHoursPage = new ContentPage();
            // The tab title and the header label below both bind to OpeningHoursHeader, so they
            // show the same text.
            openingHoursPage.SetBinding(ContentPage.TitleProperty, new Binding("OpeningHoursHeader"));
            var scrollView = new ScrollView();
            openingHoursPage.Content = scrollView;
            Children.Add(openingHoursPage);
            
            var layout = new StackLayout { Orientation = StackOrientation.Vertical, Padding = new Thickness(0, 10, 0, 0), Spacing = 10 };

            scrollView.Content = layout;

            var headerLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(10, 0, 0, 0), Spacing = 10 };
            layout.Children.Add(headerLayout);

            var headerLabel = new Label { VerticalOptions = LayoutOptions.CenterAndExpand };
            headerLabel.SetBinding(Label.TextProperty, "OpeningHoursHeader", BindingMode.OneWay);
            headerLabel.Style = Styles.HeaderStyle;
            headerLayout.Children.Add(headerLabel);

            // Shows the Updated text, visible only while IsDataLoaded is true.
            var refreshLabel = new Label { VerticalOptions = LayoutOptions.EndAndExpand, HorizontalOptions = LayoutOptions.End };
            refreshLabel.SetBinding(Label.TextProperty, "Updated", BindingMode.OneWay);
            refreshLabel.Style = Styles.LabelStyle;
            refreshLabel.SetBinding(IsVisibleProperty, "IsDataLoaded");
            headerLayout.Children.Add(refreshLabel);

            var panelLayout = new StackLayout { Orientation = StackOrientation.Vertical, Spacing = 2 };
            layout.Children.Add(panelLayout);

            var storeNameLabel = new Label();
            storeNameLabel.SetBinding(Label.TextProperty, "StoreName");
            storeNameLabel.VerticalOptions = LayoutOptions.StartAndExpand;
            storeNameLabel.Style = Styles.LabelStyle;
            panelLayout.Children.Add(storeNameLabel);

            // Eight auto-sized rows, one for each entry of the weekday list below. Two columns:
            // the day's name on the left, its hours on the right.
            var openingHoursGrid = new Grid
            {
                RowDefinitions =
				{ 
					new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
							new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
							new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
							new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
							new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
							new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
							new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
							new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)}
				},
                ColumnDefinitions =
				{
					new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)},
							new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)}
				}
            };
            panelLayout.Children.Add(openingHoursGrid);

            // Each entry is a property path on the view model. The same entry with "OpeningHours"
            // appended is the path for its hours, so TextBlockFriday pairs with
            // TextBlockFridayOpeningHours.
            const string weekdayStrings = "TextBlockWeekday|TextBlockTuesday|TextBlockWednesday|TextBlockThursday|TextBlockFriday|TextBlockSaturday|TextBlockSunday|TextBlockSpecial";
            var weekdays = weekdayStrings.Split(new[] { '|' });

            // Entry i goes into grid row i. The eight entries fill the eight rows; an added entry
            // would need an added row definition.
            for (var i = 0; i < weekdays.Length; i++)
            {
                var weekday = weekdays[i];

                var nameLabel = new Label { HorizontalOptions = LayoutOptions.StartAndExpand };
                nameLabel.SetBinding(Label.TextProperty, weekday, BindingMode.OneWay);
                nameLabel.Style = Styles.LabelStyle;
                // Grid.Children.Add takes column then row, so the name goes in column 0 and the
                // hours in column 1 of row i.
                openingHoursGrid.Children.Add(nameLabel, 0, i);

                var hoursLabel = new Label { HorizontalOptions = LayoutOptions.EndAndExpand };
                hoursLabel.SetBinding(Label.TextProperty, weekday + "OpeningHours", BindingMode.OneWay);
                hoursLabel.Style = Styles.LabelStyle;
                openingHoursGrid.Children.Add(hoursLabel, 1, i);
            }

            // -- MapPage --
            var mapPage = new StoreMapView();
            mapPage.SetBinding(ContentPage.TitleProperty, new Binding("MapHeader"));
            mapPage.BackgroundColor = Color.White;
            Children.Add(mapPage);
            // The map page is handed to the view model only after it has been added as a tab.
            _viewModel.GetMap(mapPage);

            // Store details are requested last, from the IStores implementation resolved from the
            // container, once all three tabs exist.
            _viewModel.GetStoreDetails(AppContainer.Container.Resolve<IStores>());
        }
    }
}
