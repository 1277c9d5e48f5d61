using TaltaVex.Device.AppResources;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
    /// <summary>
    /// The chain's privacy policy, shown from its address.
    /// </summary>
    public class PrivacyPolicyView : ContentPage
    {
        public PrivacyPolicyView()
        {
            Title = LocalizationResources.AboutPrivacyPolicy;
            Content = new WebView { Source = LocalizationResources.AboutPrivacyPolicyUrl };
        }
    }
}
