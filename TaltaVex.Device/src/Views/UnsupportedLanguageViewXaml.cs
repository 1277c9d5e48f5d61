/*
 * Base page typing the unsupported-language page to a ChangeLanguageViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.ViewModel;

namespace TaltaVex.Device.Views
{
    public class UnsupportedLanguageViewXaml : BaseContentPage<ChangeLanguageViewModel>
    {
    }
}
