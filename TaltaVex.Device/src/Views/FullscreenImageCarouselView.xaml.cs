/*
 * Shows a list of image paths as a full-screen carousel that opens at a chosen index. The
 * constructor builds the view model from both values and binds it as the page's binding context,
 * and each appearance asks that view model to load its data.
 */
using Autofac;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.Resources;
using TaltaVex.Device.ViewModel;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
    public partial class FullscreenImageCarouselView : CarouselPage
    {
        readonly ILogger _logger;
        FullscreenImageCarouselViewModel _viewModel;
        public FullscreenImageCarouselViewModel ViewModel
        {
            // Null whenever the binding context is not this view model type.
            get { return BindingContext as FullscreenImageCarouselViewModel; }
        }

        public FullscreenImageCarouselView(List<string> images, int selectedIndex)
        {
            InitializeComponent();
            _logger = AppContainer.Container.Resolve<ILogger>();

            _viewModel = new FullscreenImageCarouselViewModel(images, selectedIndex);
            // A binding whose source is the view model makes the view model itself the binding
            // context, so the ViewModel property returns it.
            var viewModelBinding = new Binding() { Source = _viewModel };
            this.SetBinding(BindingContextProperty,viewModelBinding);
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Runs again on every appearance, not only the first.
            await ViewModel.InitializeData();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
