/*
 * Shows a product's video strings as a list, which is filled only when a ProductDetail is
 * assigned.
 */
using System.Collections.ObjectModel;
using System.Dynamic;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;

namespace TaltaVex.Device.ViewModel
{
    public class  ProductVideosViewModel:BaseViewModel, IProductTabViewModel
    {
        private ObservableCollection<string>  _videos;
        public ObservableCollection<string> Videos
        {
            get { return _videos; }
            set { _videos = value; }
        }

        /// <summary>The product's videos are the list.</summary>
        public ProductDetail ProductDetail
        {
            set
            {
                // The assigned detail and its Product must not be null; a null Videos list gives
                // an empty collection.
                Videos = new ObservableCollection<string>(value.Product.Videos ?? new System.Collections.Generic.List<string>());
                // Needed because Videos has no change notification of its own.
                OnPropertyChanged(nameof(Videos));
            }
        }

        public ProductVideosViewModel()
        {
        }
    }
}
