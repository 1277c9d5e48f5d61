/*
 * Base page for the update page, typed to the general BaseViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.ViewModel;

namespace TaltaVex.Device.Views
{
    public class UpdateRequiredViewXaml :BaseContentPage<BaseViewModel>
    {
    }
}
