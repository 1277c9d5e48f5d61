using TaltaVex.Device.AppResources;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Views;
using Xamarin.Forms;

namespace TaltaVex.Device.Services
{
    public enum ErrorPageType
    {
        NoConnectionError
    }

    /// <summary>
    /// Shows the pages that a failure leads to.
    /// </summary>
    public class PageFactory
    {
        public static PageFactory Current { get; } = new PageFactory();

        /// <summary>
        /// Tells the user of a failure; without a title and a message of its own, that the
        /// network is missing.
        /// </summary>
        public void ShowErrorPage(string title, string message, ErrorPageType type)
        {
            Application.Current.MainPage.DisplayAlert(title ?? LocalizationResources.NoNetworkTitle, message ?? LocalizationResources.NoNetworkMessage, LocalizationResources.OK);
        }

        /// <summary>Opens the product's page over the page shown.</summary>
        public void ShowProduct(Product product)
        {
            RootView.Current.Detail.Navigation.PushAsync(new ProductMainView(product.ArticleId));
        }
    }
}
