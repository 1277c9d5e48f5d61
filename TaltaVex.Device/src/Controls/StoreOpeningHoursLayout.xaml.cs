/*
 * Code-behind for a view whose content comes entirely from its XAML.
 */
using Xamarin.Forms;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Controls
{
    public partial class StoreOpeningHoursLayout : ContentView
    {
        public StoreOpeningHoursLayout()
        {
            InitializeComponent();
        }
    }
}
