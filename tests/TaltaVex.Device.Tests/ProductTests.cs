using System;
using System.Linq;
using Autofac;
using TaltaVex.Device.Core.Storage;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// The product page, opened from a search as a user opens it, with Kungsholmen (store 1) as
    /// the favourite store unless a test says otherwise.
    /// </summary>
    [Collection("app")]
    public class ProductTests : IDisposable
    {
        private readonly AppFixture _app;

        public ProductTests(AppFixture app)
        {
            _app = app;
            Favourite(1);
        }

        /// <summary>
        /// Zero leaves no favourite store, the case the page answers by asking for one.
        /// </summary>
        public void Dispose() => Favourite(0);

        private static void Favourite(long store) => AppContainer.Container.Resolve<IStorage>().SetValue(StorageKey.FavoriteStoreId, store);

        /// <summary>
        /// Menu item 2 opens the search page; the query is typed into its search box, the hit
        /// tapped by its row text, and the page shown again until its title appears.
        /// </summary>
        private string Open(string search, string product)
        {
            _app.Session.Command("menu");
            _app.Session.Command("tap 2");
            _app.Type("search:", search);
            _app.Tap("row: " + product);
            return _app.ShowWhen("== " + product + " ==");
        }

        /// <summary>
        /// Each tab loads its list afterwards, so the caller names a text only the loaded tab
        /// holds.
        /// </summary>
        private string Tab(string title, string waitFor)
        {
            _app.Tap("tab: " + title);
            return _app.ShowWhen(waitFor);
        }

        [Fact]
        public void TheOverviewShowsPriceStockAndShelfInTheFavouriteStoreAndItsVariant()
        {
            var page = Open("borr", "Borrmaskin 18V");
            Assert.StartsWith("== Borrmaskin 18V ==", page);
            Assert.Contains("image: https://optimizedimages.shop.example/1001-1.jpg", page);
            // Prices print with a comma and two decimals, 1299 as "1299,00 kr".
            Assert.Contains("1299,00 kr\n", page);
            Assert.Contains(". st\n", page);
            Assert.Contains("TaltaVex Kungsholmen\n", page);
            Assert.Contains(". I Lager\n", page);
            Assert.Contains("Hyllplats: Gång 4 12", page);

            // The 12V drill is listed as a variant of the 18V; tapping it opens its own page,
            // whose shelf place differs.
            _app.Tap("row: Borrmaskin 12V");
            Assert.StartsWith("== Borrmaskin 12V ==", _app.ShowWhen("Hyllplats: Gång 4 13"));
        }

        [Fact]
        public void TheStockTextFollowsTheLevelInTheStore()
        {
            // The stock text follows the level in the favourite store: the jigsaw is low in store
            // 1, while store 2 has no 18V drills.
            Assert.Contains(". Lågt lager, kontakta butiken\n", Open("Sticksåg", "Sticksåg 650W"));
            Favourite(2);
            Assert.Contains(". Slut i lager\n", Open("borr", "Borrmaskin 18V"));
        }

        [Fact]
        public void AnotherStoreChosenFromThePageShowsItsPricesStockAndShelf()
        {
            Open("borr", "Borrmaskin 18V");
            // Fler butiker lists the stock in other stores; Göteborg's row ends with its stock
            // text.
            _app.Tap("[Fler butiker]");
            var stock = _app.ShowWhen("row: TaltaVex Göteborg").Split('\n');
            Assert.EndsWith("| Slut i lager", stock.First(l => l.Contains("row: TaltaVex Göteborg")));
            _app.Tap("row: TaltaVex Göteborg");
            var detail = _app.ShowWhen(". Slut i lager\n");
            Assert.StartsWith("== TaltaVex Göteborg ==", detail);
            Assert.Contains(". Slut i lager\n", detail);
            // Two backs leave the store's page and the store list, returning to the product page.
            _app.Session.Command("back");
            _app.Session.Command("back");

            // Byt butik picks the store the page shows prices, stock and shelf for.
            _app.Tap("[Byt butik]");
            _app.ShowWhen("row: TaltaVex Malmö");
            _app.Tap("row: TaltaVex Malmö");
            // The page is shown again until Malmö's price "1199,00 kr" appears; "1299,00 kr" is
            // also on the page beside it.
            var page = _app.ShowWhen("1199,00 kr\n");
            Assert.Contains("TaltaVex Malmö\n", page);
            Assert.Contains("1299,00 kr\n", page);
            // The shelf place loads after the price, so it has its own wait.
            Assert.Contains("Hyllplats: Gång 2 8", _app.ShowWhen("Gång 2 8"));
        }

        [Fact]
        public void WithoutAFavouriteStoreThePageAsksForOne()
        {
            // Overrides the favourite the constructor set.
            Favourite(0);
            var page = Open("borr", "Borrmaskin 18V");
            Assert.Contains("Välj butik för sök per butik", page);
            Assert.Contains("Markera butiken du befinner dig i för att se hylladata", page);
            // With no store chosen the page shows no stock text.
            Assert.DoesNotContain("I Lager", page);
        }

        [Fact]
        public void QuantityPricesStartBelowTheLowestTierAndShowEachTierOnce()
        {
            // The lamp has tiers from 10 and 50 pieces; the first line shows 9, one below the
            // lowest tier, at 59 kr, and each tier follows once.
            var page = Open("LED", "LED-lampa E27 806 lm");
            Assert.Contains("9 st 59 kr\n", page);
            Assert.Contains("10 st+ 49 kr\n", page);
            Assert.Contains("50 st+ 45 kr\n", page);
            // A product without tiers prints no "st+" line.
            Assert.DoesNotContain("st+", Open("borr", "Borrmaskin 18V"));
        }

        [Fact]
        public void TheTabsListAttributesAndRelatedProductsAndATapOpensOne()
        {
            Open("borr", "Borrmaskin 18V");
            // Mer lists attributes as rows of name and value; the wait for Vikt makes sure the
            // list has loaded.
            Assert.Contains("row: Spänning | 18 V", Tab("Mer", "row: Vikt"));
            Assert.Contains("Bitssats 32 delar", Tab("Passar till", "Bitssats"));
            Assert.Contains("Batteri 18V 2,0 Ah\n", Tab("Reservdelar", "Batteri"));
            Tab("Förbrukningsvaror", "Borrsats");
            // Förbrukningsvaror lists consumables; tapping one opens its own product page.
            _app.Tap("Borrsats metall 10 delar");
            Assert.StartsWith("== Borrsats metall 10 delar ==", _app.ShowWhen("Hyllplats: Gång 4 21"));
        }

        [Fact]
        public void AVideoTappedPlaysInThePlatformsPlayer()
        {
            Open("borr", "Borrmaskin 18V");
            Tab("Videos", "row: https://video.shop.example/1001.mp4");
            // Opened captures what the host prints when the video goes to the platform's player;
            // element 9 is the video row on this tab.
            Assert.Contains("(video https://video.shop.example/1001.mp4)", _app.Opened("tap 9"));
        }

        [Fact]
        public void ReviewsAndQuestionsPageToTheEndAndAQuestionShowsItsAnswers()
        {
            Open("borr", "Borrmaskin 18V");
            var reviews = Tab("Recensioner", "Johan");
            // A review row shows the rating as image names, then author, title and text.
            Assert.Contains("store-rating-red-full-50 store-rating-red-empty-32 | Maria | Bra batteritid | Räcker en hel dag i altanbygget.", reviews);
            // Waiting for Johan, who is on the second page of reviews, means the list has paged
            // on; three image rows then count every review.
            Assert.Equal(3, _app.Session.Command("show").Split('\n').Count(l => l.Contains("row: images:")));

            // The questions list likewise pages on until "Ingår väska?", the question of its
            // second page, is there.
            Assert.Equal(3, Tab("Kundfrågor", "Ingår väska?").Split('\n').Count(l => l.Contains("row: ")));
            _app.Tap("row: Passar batterierna");
            // A tapped question opens its answers, which load after the page.
            var answer = _app.ShowWhen("Kundtjänst");
            Assert.Contains("Nej, 18V-serien har egna batterier.", answer);
        }

        [Fact]
        public void AManualOpensAsTheDownloadedFileAndAMissingOneTellsSo()
        {
            Open("borr", "Borrmaskin 18V");
            // The file the API serves sits in the test output's data folder, so its length is what
            // the opened PDF must have.
            var size = new System.IO.FileInfo(System.IO.Path.Combine(AppContext.BaseDirectory, "data", "manual-1001.pdf")).Length;
            Assert.Contains("(pdf manual-1001.pdf, " + size + " bytes)", _app.Opened("tap " + Number("row: Bruksanvisning")));
            // A manual the server lacks is not opened; a toast names it instead.
            Assert.Contains("(toast: Fel: Snabbguide)", _app.Opened("tap " + Number("row: Snabbguide")));
        }

        [Fact]
        public void AnImageOpensFullScreenAndASwipeMovesToTheNext()
        {
            Open("borr", "Borrmaskin 18V");
            _app.Tap("image: https://optimizedimages.shop.example/1001-1.jpg");
            // The full-screen viewer's title gives the image's place and the count, 1 of 2.
            var page = _app.ShowWhen("== 1 / 2 ==");
            Assert.Contains("image: https://optimizedimages.shop.example/1001-1.jpg", page);
            // "page: 2" stands for a swipe to the second image.
            page = _app.Tap("page: 2");
            Assert.StartsWith("== 2 / 2 ==", page);
            Assert.Contains("image: https://optimizedimages.shop.example/1001-2.jpg", page);
        }

        /// <summary>
        /// Reads the element number printed before the first dot of the first line holding the
        /// text.
        /// </summary>
        private int Number(string text)
        {
            var line = _app.Session.Command("show").Split('\n').First(l => l.Contains(text));
            return int.Parse(line.Substring(0, line.IndexOf('.')));
        }
    }
}
