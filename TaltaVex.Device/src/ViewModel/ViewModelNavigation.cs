using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public class ViewModelNavigation
    {
        private readonly INavigation _navigation;
        public ViewModelNavigation(INavigation navigation)
        {
            _navigation = navigation;
        }

        /// <summary>
        /// Shows the page over the current one.
        /// </summary>
        public Task PushAsync(Page page)
        {
            return _navigation.PushAsync(page);
        }

        /// <summary>The page on top.</summary>
        public Page CurrentPage => _navigation.NavigationStack.LastOrDefault();

        /// <summary>
        /// Shows the page of the view model over the current one.
        /// </summary>
        public Task PushAsync(BaseViewModel viewModel)
        {
            return NavigateToAsync(viewModel, true);
        }

        /// <summary>
        /// Goes back to the page before.
        /// </summary>
        public Task PopAsync()
        {
            return _navigation.PopAsync();
        }

        /// <summary>
        /// The page type comes from the view model's runtime type, and the view model becomes its
        /// binding context before the push so bindings resolve on first display.
        /// </summary>
        private async Task NavigateToAsync<TViewModel>(TViewModel viewModel, bool animated) where TViewModel : BaseViewModel
        {
            Page page = ViewFactory.CreatePage(viewModel.GetType());
            
            page.BindingContext = viewModel;
            await _navigation.PushAsync(page, animated);
        }
    }
}
