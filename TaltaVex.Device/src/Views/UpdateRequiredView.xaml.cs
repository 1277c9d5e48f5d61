/*
 * Code-behind that only loads the page's XAML; the page has no logic of its own.
 */
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    public partial class UpdateRequiredView : UpdateRequiredViewXaml
    {
        public UpdateRequiredView() : base()
        {
            InitializeComponent();
        }
    }
}
