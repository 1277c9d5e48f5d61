/*
 * UI tests for wish lists that drive the app through the shared fixture's text session. Commands
 * go in as strings and each returns the current page as text, which the tests search for rows,
 * controls, alerts and toasts. Each test starts from state set in the constructor and is undone in
 * Dispose. Seed writes lists straight through the repository and marks one as active, and OpenList
 * then shows it through the menu. Rows, InRow and Number parse the page text, and assertions check
 * both the screen and the repository.
 */
using System;
using System.Linq;
using Autofac;
using TaltaVex.Device.Core.Data.Utils;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// Wish lists, used through the host with Kungsholmen (store 1) as the favourite store.
    /// </summary>
    [Collection("app")]
    public class WishListTests : IDisposable
    {
        /// <summary>
        /// Shared by every test in the "app" collection; xUnit runs those tests one at a time, so
        /// the session state carries from one test to the next.
        /// </summary>
        private readonly AppFixture _app;

        public WishListTests(AppFixture app)
        {
            _app = app;
            // xUnit builds a new instance per test, so each test starts with store 1 as favourite;
            // prices, stock and shelves on the pages come from that store.
            Storage.SetValue(StorageKey.FavoriteStoreId, 1L);
        }

        public void Dispose()
        {
            // Runs after each test, so the next one starts with no stored lists, no active list
            // and no favourite store.
            Lists.Delete().Wait();
            SettingsManager.SetValue<string>(SettingsManager.Keys.WishlistActiveWishlist, null);
            Storage.SetValue(StorageKey.FavoriteStoreId, 0L);
        }

        /// <summary>
        /// Resolved from the container on every access, not cached.
        /// </summary>
        private static IStorage Storage => AppContainer.Container.Resolve<IStorage>();

        private static IWishListRepository Lists => AppContainer.Container.Resolve<IWishListRepository>();

        /// <summary>
        /// Sends each command in order and returns only the last page, e.g. Do("menu", "tap 6")
        /// gives the page after "tap 6". With no commands, Last throws.
        /// </summary>
        private string Do(params string[] commands) => commands.Select(_app.Session.Command).ToList().Last();

        /// <summary>
        /// From "row: Borrmaskin 18V | 1299,00 kr | ..." it keeps "Borrmaskin 18V": the text after
        /// "row: " (5 characters) up to the first " | ". Lines without "row: " are skipped.
        /// </summary>
        private static string[] Rows(string page) => page.Split('\n').Where(l => l.Contains("row: ")).Select(l => l.Substring(l.IndexOf("row: ") + 5).Split(" | ")[0]).ToArray();

        /// <summary>A list kept on the device, in use, with one of each article.</summary>
        private static void Seed(string name, params long[] articles)
        {
            // Every article goes in with quantity 1; the page, not this name, supplies what is
            // shown, and article 9999 is dropped when the list is opened.
            foreach (var article in articles)
                Lists.AddOrUpdateWishList(new WishListItem { ArtId = article, Name = "?", Quantity = 1 }, name).Wait();
            // Marking the list active makes the list page open on it.
            SettingsManager.SetValue(SettingsManager.Keys.WishlistActiveWishlist, name);
        }

        private string OpenList(string waitFor = "Summa")
        {
            // Menu entry 6 is the wish list page; the wait text confirms the expected state has
            // loaded.
            Do("menu", "tap 6");
            return _app.ShowWhen(waitFor);
        }

        /// <summary>Uses a button or entry of the row that holds the text.</summary>
        private string InRow(string row, string control, string typed = null)
        {
            var lines = _app.Session.Command("show").Split('\n').ToList();
            // Matches a prefix of the row, so "LED-lampa" finds the full name. If no row matches,
            // FindIndex gives -1 and the search starts at the top of the page.
            var start = lines.FindIndex(l => l.Contains("row: " + row));
            var line = lines.Skip(start + 1).First(l => l.Contains(control));
            // The control's number is the text before the first '.', e.g. "7. entry:" gives "tap
            // 7" or "type 7 3".
            var number = line.Substring(0, line.IndexOf('.'));
            return _app.Session.Command(typed == null ? "tap " + number : "type " + number + " " + typed);
        }

        [Fact]
        public void TheListShowsStorePricesStockShelvesAndSumsThatFollowQuantityAndPicking()
        {
            Assert.Contains("Inköpslistan är tom", OpenList("Inköpslistan är tom"));

            Seed("Verktyg", 1001, 3002);
            var page = OpenList("Gång 9 7");
            Assert.Contains("row: Borrmaskin 18V | 1299,00 kr | I Lager | Gång 4 12 | unchecked", page);
            Assert.Contains("Summa\n", page);
            // One of each: 1299,00 + 59,00 = 1358,00 kr.
            Assert.Contains("1358,00 kr", page);

            InRow("LED-lampa", "entry:", "3");
            page = InRow("LED-lampa", "[Plockad]");
            // Quantity 3 for the lamp: 1299 + 3 × 59 = 1476,00 kr; the picked sum is 3 × 59 =
            // 177,00 kr.
            Assert.Contains("1476,00 kr", page);
            Assert.Contains("Plockad\n", page);
            Assert.Contains("177,00 kr", page);

            // After a restart, the quantity, the picked mark and the sum must come back from
            // storage.
            _app.Restart();
            page = OpenList("Gång 9 7");
            Assert.Contains("row: LED-lampa E27 806 lm | 59,00 kr | I Lager | Gång 9 7 | checked", page);
            Assert.Contains("1476,00 kr", page);
        }

        [Fact]
        public void ListsAreCreatedByNewNamesSwitchedDeletedAndCleared()
        {
            // A list that was never saved is cleared, not deleted.
            OpenList("Inköpslistan är tom");
            Assert.Contains("Vill du ta bort alla artiklar från önskelistan?", _app.Tap("[Radera]"));
            Do("OK");

            Seed("Verktyg", 1001);
            OpenList("Borrmaskin");
            _app.Tap("[Skapa ny lista]");
            _app.Type("entry:", "Verktyg");
            // A new list may not reuse an existing name.
            Assert.Contains("ALERT:  | Namnet finns redan.", _app.Tap("[OK]"));
            Do("OK");

            _app.Tap("[Skapa ny lista]");
            _app.Type("entry:", "Fest");
            _app.Tap("[OK]");
            // The new list becomes the shown list and starts empty.
            Assert.Contains("Inköpslistan är tom", _app.ShowWhen("== Fest =="));

            _app.Tap("toolbar: Byt lista");
            _app.Tap("row: Verktyg");
            Assert.Equal(new[] { "Borrmaskin 18V" }, Rows(_app.ShowWhen("Borrmaskin")));
            _app.Tap("toolbar: Byt lista");
            _app.Tap("row: Fest");
            _app.ShowWhen("== Fest ==");

            // Deleting the shown list falls back to the remaining one, and the repository keeps
            // only "Verktyg".
            Assert.Contains("ALERT: Radera | Fest", _app.Tap("[Radera]"));
            Do("OK");
            Assert.Equal(new[] { "Borrmaskin 18V" }, Rows(_app.ShowWhen("Borrmaskin")));
            Assert.Equal(new[] { "Verktyg" }, Lists.GetAllWishListsAsync().Result.Keys);

            Assert.Contains("Vill du ta bort alla artiklar från önskelistan?", _app.Tap("[Rensa senaste listan]"));
            Do("OK");
            Assert.Contains("Inköpslistan är tom", _app.ShowWhen("Inköpslistan är tom"));
        }

        [Fact]
        public void AProductIsAddedFromEachPageToTheListLastUsedOrOneChosenAndOnlyOnce()
        {
            // Menu entry 2 is search. With no list yet, adding asks for a name, and saving shows
            // the list.
            Do("menu", "tap 2");
            _app.Type("search:", "borr");
            InRow("Borrmaskin 18V", "[Lägg till");
            _app.Tap("[Skapa ny lista]");
            _app.Type("entry:", "Verktyg");
            _app.Tap("[Spara]");
            Assert.Equal(new[] { "Borrmaskin 18V" }, Rows(_app.ShowWhen("== Min lista ==")));

            Do("menu", "tap 2");
            _app.Type("search:", "borr");
            // A second add of the same product goes straight to the last used list and shows a
            // toast.
            Assert.Contains("(toast: Artikel tillagd i inköpslistan)", _app.Opened("tap " + Number("row: Borrmaskin 18V", "[Lägg till")));

            _app.Tap("row: Borrmaskin 18V");
            _app.ShowWhen("Hyllplats");
            _app.Tap("row: Borrmaskin 12V");
            _app.ShowWhen("== Borrmaskin 12V ==");
            _app.Tap("[Lägg till i i önskelista]");
            Do("back");
            _app.Tap("tab: Passar till");
            _app.ShowWhen("Bitssats");
            _app.Tap("[Lägg till");
            _app.Tap("tab: Reservdelar");
            _app.ShowWhen("Batteri");
            _app.Tap("[Lägg till");
            _app.Tap("tab: Förbrukningsvaror");
            _app.ShowWhen("Borrsats");
            // The consumables tab's add raises an alert that OK confirms.
            Assert.Contains("ALERT: Önskelista | Lägg till i i önskelista", _app.Tap("[Lägg till"));
            Do("OK");

            var rows = Rows(OpenList("Borrsats"));
            // Sorted, because the page order isn't under test. Borrmaskin 18V was added twice yet
            // appears once.
            Assert.Equal(new[] { "Batteri 18V 2,0 Ah", "Bitssats 32 delar", "Borrmaskin 12V", "Borrmaskin 18V", "Borrsats metall 10 delar" }, rows.OrderBy(r => r));
        }

        [Fact]
        public void AnItemIsRemovedOrOpensItsProductPage()
        {
            Seed("Verktyg", 1001, 1003);
            OpenList("Sticksåg");
            Assert.Equal(new[] { "Borrmaskin 18V" }, Rows(InRow("Sticksåg", "[Radera]")));
            // The removal reaches storage, not only the page.
            Assert.Equal(new long[] { 1001 }, Lists.GetWishListAsync("Verktyg").Result.Select(i => i.ArtId));

            _app.Tap("row: Borrmaskin 18V");
            Assert.Contains("Hyllplats: Gång 4 12", _app.ShowWhen("== Borrmaskin 18V =="));
        }

        [Fact]
        public void TheRowsAreSortedByPriceNameArticleShelfOrPicked()
        {
            Seed("Verktyg", 1003, 1001, 3002);
            OpenList("Gång 9 7");
            // By price, ascending: 59,00 kr lamp first and 1299,00 kr drill last. Article order
            // follows 1001, 1003, 3002.
            Assert.Equal(new[] { "LED-lampa E27 806 lm", "Sticksåg 650W", "Borrmaskin 18V" }, Rows(_app.Tap("[Pris]")));
            Assert.Equal(new[] { "Borrmaskin 18V", "LED-lampa E27 806 lm", "Sticksåg 650W" }, Rows(_app.Tap("[Namn]")));
            Assert.Equal(new[] { "Borrmaskin 18V", "Sticksåg 650W", "LED-lampa E27 806 lm" }, Rows(_app.Tap("[Artikelnummer]")));
            Assert.Equal(new[] { "Borrmaskin 18V", "Sticksåg 650W", "LED-lampa E27 806 lm" }, Rows(_app.Tap("[Hyllplats]")));
            InRow("LED-lampa", "[Plockad]");
            // Once the lamp is picked, the picked sort puts it first.
            Assert.Equal("LED-lampa E27 806 lm", Rows(_app.Tap("[Plockade]"))[0]);
        }

        [Fact]
        public void OpeningTheListDropsAnArticleNoLongerSold()
        {
            Seed("Verktyg", 1001, 9999);
            Assert.Equal(new[] { "Borrmaskin 18V" }, Rows(OpenList("Borrmaskin")));
            // Article 9999 is removed from the stored list too, not only hidden.
            Assert.Equal(new long[] { 1001 }, Lists.GetWishListAsync("Verktyg").Result.Select(i => i.ArtId));
        }

        [Fact]
        public void SharingSendsTheListToTheServerAndItsLinkToTheShareSheet()
        {
            Seed("Verktyg", 1001);
            OpenList("Borrmaskin");
            var shared = _app.Opened("tap 1");
            // Toolbar control 1 shares; the text must carry a link to the server list.
            Assert.Matches(@"\(share Dela inköpslistan https://api\.webshop\.example/\w+\)", shared);
        }

        [Fact]
        public void ALinkToASharedListImportsItUnderANameAndAnUnknownOneTellsSo()
        {
            // Creates the list on the server directly, so the link has a real id to import.
            var id = AppContainer.Container.Resolve<IWishListRepository>().CreateShoppingListAtServer(new[] { new ShoppingListItem { ArticleId = 1001, Quantity = 1 }, new ShoppingListItem { ArticleId = 3002, Quantity = 1 } }.ToList()).Result;
            try
            {
                _app.Restart(settings => settings.OpenLink = "https://api.webshop.example/" + id);
                Assert.Equal(new[] { "Borrmaskin 18V", "LED-lampa E27 806 lm" }, Rows(_app.ShowWhen("LED-lampa")));
                _app.Type("entry:", "Delad");
                // Saving under "Delad" stores the imported articles in the server's order.
                Assert.Contains("(toast: Den valda produktlistan har uppdaterats.)", _app.Opened("tap " + Number("entry:", "[Spara]")));
                Assert.Equal(new long[] { 1001, 3002 }, Lists.GetWishListAsync("Delad").Result.Select(i => i.ArtId));

                var printed = new System.IO.StringWriter();
                var console = Console.Out;
                // The toast for an unknown id appears during the restart, so console output is
                // captured around it. The finally block restores the console even if the restart
                // throws.
                Console.SetOut(printed);
                try
                {
                    _app.Restart(settings => settings.OpenLink = "https://api.webshop.example/none");
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.Contains("(toast: Fel)", printed.ToString());
                Do("show");
                // Closes the dialog left open for the failed import.
                _app.Tap("[Avbryt]");
            }
            finally
            {
                // A plain restart drops the opened link, so later tests don't start with an
                // import.
                _app.Restart();
            }
        }

        private int Number(string row, string control)
        {
            var lines = _app.Session.Command("show").Split('\n').ToList();
            // Unlike InRow, the row text may appear anywhere in the line, so "entry:" works as the
            // anchor. int.Parse throws if the text before '.' isn't a number.
            var line = lines.Skip(lines.FindIndex(l => l.Contains(row)) + 1).First(l => l.Contains(control));
            return int.Parse(line.Substring(0, line.IndexOf('.')));
        }
    }
}
