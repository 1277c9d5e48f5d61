using System.Collections.ObjectModel;
using System.Dynamic;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Localization;
using TaltaVex.Device.Model;
using TaltaVex.Device.Reporting;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// This holds the product's video entries as strings, and they are supplied through the Videos
    /// setter.
    /// </summary>
    public class  ProductVideosViewModel:BaseViewModel
    {
        private ObservableCollection<string>  _videos;
        public ObservableCollection<string> Videos
        {
            set { _videos = value; }
        }

        public ProductVideosViewModel()
        {
        }
    }
}
