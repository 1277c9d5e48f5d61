using TaltaVex.Device.Model;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// The view model of a tab of the product page: it is given the product that the page shows.
    /// </summary>
    public interface IProductTabViewModel
    {
        ProductDetail ProductDetail { set; }
    }
}
