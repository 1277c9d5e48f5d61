/*
 * Checks the store pages with the device placed near the Stockholm store: lists sorted by distance
 * or by name, map pins, favourite-store details across a restart, today's opening hours and closed
 * days, stock per store for a product, and the nearest store on the home page. xUnit builds the
 * class once per test, so the constructor sets the position before each test and Dispose clears it
 * and resets the favourite.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Views;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// Stores: list, map, details, favourite and stock per store, with the device near the
    /// Stockholm store.
    /// </summary>
    [Collection("app")]
    public class StoreTests : IDisposable
    {
        private readonly AppFixture _app;

        public StoreTests(AppFixture app)
        {
            _app = app;
            // Latitude 59.33, longitude 18.06; the distances checked below are measured from here.
            _app.Session.Settings.Position = new Position(59.33, 18.06);
        }

        public void Dispose()
        {
            _app.Session.Settings.Position = null;
            // A favourite id of 0 leaves no store chosen, which is what the favourite test expects
            // to find first.
            AppContainer.Container.Resolve<IStorage>().SetValue(StorageKey.FavoriteStoreId, 0L);
        }

        private string Do(params string[] commands) => commands.Select(_app.Session.Command).ToList().Last();

        private static string[] Rows(string page) => page.Split('\n').Where(l => l.Contains("row: ")).Select(l => l.Substring(l.IndexOf("row: ") + 5).Split(" | ")[0]).ToArray();

        /// <summary>
        /// Opens entry 8, the favourite store, picks the given store from the chooser, then reopens
        /// entry 8 and returns that page.
        /// </summary>
        private string ChooseFavorite(string store)
        {
            Do("menu", "tap 8");
            _app.Tap("[Välj butik]");
            _app.ShowWhen(store);
            _app.Tap(store);
            return Do("menu", "tap 8");
        }

        [Fact]
        public void TheStoresAreListedByDistanceOrByName()
        {
            Do("menu", "tap 7");
            var page = _app.ShowWhen("row: TaltaVex");
            Assert.Equal(new[] { "TaltaVex Kungsholmen", "TaltaVex Göteborg", "TaltaVex Malmö" }, Rows(page));
            Assert.Contains("Fleminggatan 10\n112 26 Stockholm | 1631 m", page);

            Assert.Equal(new[] { "TaltaVex Göteborg", "TaltaVex Kungsholmen", "TaltaVex Malmö" }, Rows(_app.Tap("[A-Ö]")));
            Assert.Equal(new[] { "TaltaVex Kungsholmen", "TaltaVex Göteborg", "TaltaVex Malmö" }, Rows(_app.Tap("[Sortera på avstånd]")));

            // The hours tab lists the week from Monday to Sunday.
            var days = _app.Tap("tab: Öppettider").Split('\n').Select(l => l.Substring(l.IndexOf(' ') + 1)).Where(l => l.EndsWith("dag")).ToArray();
            Assert.Equal(new[] { "Måndag", "Tisdag", "Onsdag", "Torsdag", "Fredag", "Lördag", "Söndag" }, days);
        }

        [Fact]
        public void TheMapHasAPinPerStoreAndShowsAStoreTappedInTheList()
        {
            Do("menu", "tap 7");
            var map = _app.Tap("tab: Visa karta");
            // Pins are listed by store name with latitude and longitude.
            Assert.Contains("pins: TaltaVex Göteborg (57.7089,11.9746), TaltaVex Kungsholmen (59.3326,18.0317), TaltaVex Malmö (55.605,13.0038)", map);

            _app.Tap("tab: Butiker");
            _app.ShowWhen("row: TaltaVex Malmö");
            _app.Tap("row: TaltaVex Malmö");
            // After a store is tapped in the list, the map centres on it with a 1 km span.
            Assert.Contains("map: 55.605,13.0038 1 km", _app.Tap("tab: Visa karta"));
        }

        [Fact]
        public void TheFavouriteShowsItsDetailsAlsoAfterARestartAndCallsOrNavigates()
        {
            Assert.Contains("Din favoritbutik är ej vald", Do("menu", "tap 8"));
            ChooseFavorite("TaltaVex Kungsholmen");
            var details = _app.ShowWhen("row: Söndag");
            Assert.StartsWith("== TaltaVex Kungsholmen ==", details);
            Assert.Contains("Fleminggatan 10, 112 26 Stockholm", details);
            Assert.Contains("row: Söndag | 11:00 - 16:00", details);
            Assert.Contains("row: Lördag | 10:00 - 17:00", details);

            // Entry 5 calls the store, and entry 6 asks for a driving route from the device
            // position to the store.
            Assert.Contains("(open tel:+4681234500)", _app.Opened("tap 5"));
            Assert.Contains("(route in Apple Maps to 59.3326,18.0317 from 59.33,18.06, Driving)", _app.Opened("tap 6"));

            // The position is set again after the restart; the favourite comes back from storage.
            _app.Restart();
            _app.Session.Settings.Position = new Position(59.33, 18.06);
            Do("menu", "tap 8");
            Assert.StartsWith("== TaltaVex Kungsholmen ==", _app.ShowWhen("row: Söndag"));
        }

        [Fact]
        public void TodaysHoursComeFromTheWeekAndADayWithoutTimesIsClosed()
        {
            var stores = AppContainer.Container.Resolve<Model.IStores>();
            var week = stores.GetStoreById(1).OpeningHours;
            var today = stores.GetTodaysOpeningHours(1);
            var weekday = week.First(h => h.Day == DateTime.Today.DayOfWeek);
            // Today's hours are compared with the week only when today is not a holiday, since
            // holiday hours can replace them.
            if (stores.GetStoreById(1).HolidayHours.All(h => h.Date.Date != DateTime.Today))
                Assert.Equal(weekday.Open, today.OpeningTime.ToString("HH:mm"));

            // Adds a Monday with no times; the filter keeps every other day but only Mondays
            // without an opening time, so Monday shows the closed text. The added entry is removed
            // afterwards so the store's week is as it was.
            week.Add(new Entities.Store.OpeningHours { Day = DayOfWeek.Monday });
            var rows = DrawerHelper.GenerateOpeningHoursControl(week.Where(h => h.Day != DayOfWeek.Monday || h.Open == null), new Entities.Store.HolidayHours[0]);
            Assert.Equal("Butiken är stängd", rows.First(r => r.Name == "Måndag").Value);
            week.RemoveAt(week.Count - 1);
        }

        [Fact]
        public void TheChooserForAProductListsItsStockPerStoreAndAStoreShowsItsShelf()
        {
            Do("menu", "tap 7");
            // Pushes the stock chooser for product 1001 on the session loop, on top of the store
            // list's navigation page.
            _app.Session.Loop.Run(() => ((NavigationPage)RootView.Current.Detail).PushAsync(new StoreChooserView(1001)));
            var stock = _app.ShowWhen("I Lager");
            // Each row shows the name, address, distance in km with a decimal comma, and the stock
            // state.
            Assert.Contains("row: TaltaVex Göteborg | Kungsgatan 44, 411 19 Göteborg | 396,5 km | Slut i lager", stock);
            Assert.Contains("row: TaltaVex Kungsholmen | Fleminggatan 10, 112 26 Stockholm | 1,6 km | I Lager", stock);

            _app.Tap("row: TaltaVex Malmö");
            var shelf = _app.ShowWhen("Hyllplats");
            Assert.StartsWith("== TaltaVex Malmö ==", shelf);
            Assert.Contains("4 I Lager", shelf);
            Assert.Contains("Hyllplats: Gång 2 8, Lager B1", shelf);
        }

        [Fact]
        public void HomeShowsTheNearestStoreWhichTheMoreStoresButtonListsAmongOthers()
        {
            // Restarts with the device near the Malmö store, which the home page then shows; the
            // final restart brings back the default settings.
            _app.Restart(settings => settings.Position = new Position(55.6, 13.0));
            var home = Do("show");
            Assert.Contains("TaltaVex Malmö", home);
            Assert.Contains("(open tel:+46406007000)", _app.Opened("tap 7"));
            Assert.StartsWith("== Butiker ==", _app.Tap("[Fler butiker nära dig]"));
            _app.Restart();
        }
    }
}
