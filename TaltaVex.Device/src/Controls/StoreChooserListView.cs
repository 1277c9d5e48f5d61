using System.Linq;
using Autofac;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public class StoreChooserListView : StoreListListView
    {
        /// <summary>
        /// Each assignment rebuilds the three-column header. It marks each listed store Tillagd
        /// when a wish list holds the article, otherwise Inlagd. Set ItemsSource first, because
        /// stores added later are not marked.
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
                    var lists = AppContainer.Container.Resolve<IWishListRepository>().GetAllWishListsAsync().GetAwaiter().GetResult();
                    foreach (StoreDetail item in items)
                    {
                        var listedItem = lists.Values.SelectMany(l => l).FirstOrDefault(i => i.ArtId == value);
                        item.WishListStatus = listedItem == null ? ProductStatus.Inlagd : ProductStatus.Tillagd;
                    }
                }
            }
        }
    }
}
