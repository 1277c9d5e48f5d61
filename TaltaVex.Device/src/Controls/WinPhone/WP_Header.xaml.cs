/*
 * Code-behind for a grid header whose layout comes entirely from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls.WinPhone
{
    public partial class WP_Header : Grid
    {
        public WP_Header()
        {
            InitializeComponent();
        }
    }
}
