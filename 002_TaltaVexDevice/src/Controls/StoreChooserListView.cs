using TaltaVex.Device.Business.Services.Storage;
using TaltaVex.Device.Core.Data.Sqlite;
using TaltaVex.Device.Enums;
using TaltaVex.Device.Images;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public class StoreChooserListView : StoreListListView
    {
        /// <summary>
        /// Each assignment rebuilds the three-column header. It marks each listed store Tillagd
        /// when the repository has an item for this article and store, otherwise Inlagd. Set
        /// ItemsSource first, because stores added later are not marked.
        /// </summary>
        public long ListArticleId
        {
            set
            {
                Header = new GridTableView(Xamarin.Forms.Device.GetNamedSize(NamedSize.Default, this));
                ((GridTableView)Header).AddHeader("Butik");
                ((GridTableView)Header).AddHeader("Lager");
                ((GridTableView)Header).AddHeader("Info");
                // This reads the base ListView property, because the subclass's ItemsSource has
                // only a setter. Any item that is not a StoreDetail makes the loop cast throw.
                var items = ((ListView)this).ItemsSource;
                if (items != null)
                {
                    foreach (StoreDetail item in items)
                    {
                        var hej = SqliteConnection.ListArticleRepository.GetListItemForListStore(value, item.Store.StoreID);
                        item.StockStatus = hej == null ? ProductStatus.Inlagd : ProductStatus.Tillagd;
                    }
                }
            }
        }
    }
}
