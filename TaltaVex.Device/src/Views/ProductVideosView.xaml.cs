/*
 * Lists a product's videos and plays one by setting the tapped item as the Player's source.
 */
using System.Runtime.CompilerServices;
using TaltaVex.Device.Controls;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductVideosView : ProductVideosViewXaml, ITabPage
    {
        public ProductVideosView()
        {
            InitializeComponent();
        }
        
        public void OnSelected()
        {
        }

        /// <summary>A tap plays the video.</summary>
        public void OnVideoTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // Items are taken as source strings; any other item type makes the cast throw.
            Player.Source = (string)e.Item;
        }
    }
    
    public class ProductVideosViewXaml : BaseContentPage<ProductVideosViewModel>
    {
    }
}
