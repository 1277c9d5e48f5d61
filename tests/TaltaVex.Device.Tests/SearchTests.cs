/*
 * Drives the running app through text commands on the shared fixture session and checks the
 * printed page text for product search, paging, barcode scanning, brand and category filters,
 * price ranges, sorting and category browsing. Each test opens a page from the menu, taps or types
 * into labelled fields, and reads the result names out of the page through Rows. Tests that change
 * shared state, such as the scan code or the API server, put it back in a finally block so that
 * later tests in the collection start from the usual app.
 */
using System.Linq;
using Autofac;
using TaltaVex.Device.Entities;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Views;
using Xamarin.Forms;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// Product search and browsing categories, used through the host.
    /// </summary>
    [Collection("app")]
    public class SearchTests
    {
        private readonly AppFixture _app;

        /// <summary>
        /// xUnit hands in the one fixture shared by every class in the "app" collection, so these
        /// tests run one after another on the same app and server.
        /// </summary>
        public SearchTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Runs the commands in order and returns the page text printed by the last one; ToList
        /// makes every command run, since Last on a projected array may evaluate only the final
        /// element.
        /// </summary>
        private string Do(params string[] commands) => commands.Select(_app.Session.Command).ToList().Last();

        /// <summary>
        /// Keeps only lines containing "row: " and cuts each one to the text after that marker, up
        /// to the first " | ". For example "...row: Borrmaskin 18V | 1299,00 kr" gives "Borrmaskin
        /// 18V"; the 5 skips the marker's own length.
        /// </summary>
        private string[] Rows(string page) => page.Split('\n').Where(l => l.Contains("row: ")).Select(l => l.Substring(l.IndexOf("row: ") + 5).Split(" | ")[0]).ToArray();

        private string SearchPage(string text)
        {
            // Menu entry 2 is the search page; typing into the field labelled "search:" runs the
            // search, and the page shown after it is returned.
            Do("menu", "tap 2");
            return _app.Type("search:", text);
        }

        [Fact]
        public void TextSearchListsTheHitsWithTheirCountOrTheEmptyState()
        {
            var page = SearchPage("borr");
            Assert.Contains("3 artiklar", page);
            Assert.Equal(new[] { "Borrmaskin 18V", "Borrmaskin 12V", "Borrsats metall 10 delar" }, Rows(page));
            Assert.Contains("row: Borrmaskin 18V | 1299,00 kr", page);

            page = _app.Type("search:", "zzz");
            Assert.Empty(Rows(page));
            Assert.Contains("Hittade inget", page);
        }

        [Fact]
        public void TheHomeSearchBoxOpensTheSearchWithItsText()
        {
            // Typing into field 1 of the home page opens the search page with that text; "show"
            // then prints the page now on top.
            Do("menu", "tap 1", "type 1 lampa");
            var page = Do("show");
            Assert.StartsWith("== Sök ==", page);
            Assert.Equal(new[] { "Bordslampa Linne", "LED-lampa E27 806 lm" }, Rows(page));
        }

        [Fact]
        public void TheListEndLoadsTheNextPageUntilAllHitsAreShown()
        {
            Do("menu", "tap 2");
            // Reaches the live view: after entry 2 the detail is expected to be a NavigationPage
            // whose current page is the search view, or the casts throw.
            var search = (SearchView)((NavigationPage)RootView.Current.Detail).CurrentPage;
            // Runs on the session's loop, as the UI would, with a page size of 2, so the three
            // hits for "borr" need two pages: 2 rows first, then 3.
            _app.Session.Loop.Run(() => search.ViewModel.LoadSearchResults.Execute(new SearchParameters { Value = "borr", PageSize = 2 }));

            Assert.Equal(2, search.ViewModel.Products.Count);
            // The last row shown loads the next page, and the page after shows all hits.
            Do("show");
            var page = Do("show");
            Assert.Equal(new[] { "Borrmaskin 18V", "Borrmaskin 12V", "Borrsats metall 10 delar" }, Rows(page));
            Do("show");
            Assert.Equal(3, search.ViewModel.Products.Count);
        }

        [Fact]
        public void AScannedCodeFindsItsProductAndAnUnknownOneIsTold()
        {
            // ScanCode is fixture state shared with later tests, so it is reset to null even when
            // an assertion fails.
            try
            {
                _app.Session.Settings.ScanCode = "7310000030029";
                Assert.Equal(new[] { "LED-lampa E27 806 lm" }, Rows(Do("menu", "tap 3", "show")));

                _app.Session.Settings.ScanCode = "1234567890123";
                Assert.Contains("ALERT:  | Appen kunde inte hitta någon artikel med denna streckkod", Do("menu", "tap 1", "tap 3", "show"));
                // Dismissing the alert with "ok" leaves a page with no rows.
                Assert.Empty(Rows(Do("ok")));
            }
            finally
            {
                _app.Session.Settings.ScanCode = null;
            }
        }

        [Fact]
        public void ACategoryOnTheSearchPageListsItsProducts()
        {
            Do("menu", "tap 2");
            // Tapping a category puts its name into the search box and lists that category's
            // products.
            var page = _app.Tap("Trädgård");
            Assert.Contains("search: Trädgård", page);
            Assert.Equal(new[] { "Gräsklippare 46 cm", "Grästrimmer 30 cm" }, Rows(page));
        }

        [Fact]
        public void FilterAndPriceRangeNarrowTheHitsAndClearingBringsThemBack()
        {
            SearchPage("a");
            _app.Tap("Begränsa sökningen");
            _app.Tap("Varumärke");
            // Filter entries show their hit count in parentheses; once chosen, an entry's label
            // gains a check mark.
            var page = _app.Tap("Gardo (2)");
            Assert.Contains("✓ Gardo", page);
            Assert.Equal(new[] { "Gräsklippare 46 cm", "Grästrimmer 30 cm" }, Rows(page));

            // Brands add up, and a chosen one tapped again is taken off.
            Assert.Equal(4, Rows(_app.Tap("Lumeno (2)")).Length);
            // Tapping the checked entry again removes that brand, leaving the first brand's two
            // rows.
            Assert.Equal(new[] { "Gräsklippare 46 cm", "Grästrimmer 30 cm" }, Rows(_app.Tap("✓ Lumeno (2)")));

            // The range is typed as two numbers separated by a space, low then high; only one of
            // the two rows falls between 1000 and 2000.
            page = _app.Type("range:", "1000 2000");
            Assert.Equal(new[] { "Grästrimmer 30 cm" }, Rows(page));

            // A choice with no hits shows the empty state, still chosen; each label shows only its
            // own pills.
            Assert.DoesNotContain("Lumeno (2)", _app.Tap("Kategori"));
            page = _app.Tap("Sågar (1)");
            Assert.Contains("Hittade inget", page);
            Assert.DoesNotContain("ALERT", page);
            page = _app.Tap("Varumärke");
            Assert.Contains("✓ Gardo", page);
            Assert.DoesNotContain("Sågar (1)", page);
            // A range keeps the categories chosen.
            Assert.Contains("Hittade inget", _app.Type("range:", "100 3000"));

            // [X] clears every filter and the range, bringing back all 10 hits for "a".
            page = _app.Tap("[X]");
            Assert.Equal(10, Rows(page).Length);
        }

        [Fact]
        public void SortingByNameOrPriceKeepsTheFilter()
        {
            SearchPage("a");
            _app.Tap("Begränsa sökningen");
            _app.Tap("Varumärke");
            _app.Tap("Lumeno (2)");

            // [Pris] orders by price and [A-Ö] by name, both within the chosen brand, so the same
            // two rows swap places.
            Assert.Equal(new[] { "LED-lampa E27 806 lm", "Bordslampa Linne" }, Rows(_app.Tap("[Pris]")));
            Assert.Equal(new[] { "Bordslampa Linne", "LED-lampa E27 806 lm" }, Rows(_app.Tap("[A-Ö]")));

            // Coming back from a product searches again: all hits, nothing chosen.
            _app.Tap("row: Bordslampa Linne");
            Do("back");
            // The new search shows the full count for "a", 10, the same total as after clearing
            // the filters.
            _app.ShowWhen("10 artiklar");
            _app.Tap("Begränsa sökningen");
            Assert.DoesNotContain("✓", _app.Tap("Varumärke"));
        }

        [Fact]
        public void BrowsingGoesDownToALeafWhoseProductsAreListedUnderItsPath()
        {
            Do("menu", "tap 4");
            Assert.Equal(new[] { "Verktyg", "Trädgård", "Belysning" }, Rows(_app.ShowWhen("row: Verktyg")));

            _app.Tap("row: Verktyg");
            Assert.Equal(new[] { "Borrmaskiner", "Sågar" }, Rows(_app.ShowWhen("row: Sågar")));
            // Back at the top the same category opens again.
            Do("back");
            _app.Tap("row: Verktyg");
            Assert.Equal(new[] { "Borrmaskiner", "Sågar" }, Rows(_app.ShowWhen("row: Sågar")));

            _app.Tap("row: Sågar");
            var leaf = _app.ShowWhen("row: Sticksåg");
            Assert.StartsWith("== Sågar ==", leaf);
            // A leaf page is titled with its own name, shows its parent's name on a line of its
            // own, and then lists its products.
            Assert.Contains("Verktyg\n", leaf);
            Assert.Equal(new[] { "Sticksåg 650W" }, Rows(leaf));

            _app.Tap("Verktyg");
            var crumb = _app.ShowWhen("row: Sågar");
            Assert.StartsWith("== Verktyg ==", crumb);
            Assert.Equal(new[] { "Borrmaskiner", "Sågar" }, Rows(crumb));

            // Without the server each level tells that the network is missing, and loads when it is
            // back.
            _app.Api.StopAsync().GetAwaiter().GetResult();
            try
            {
                _app.Tap("row: Sågar");
                Assert.Contains("ALERT: Ingen internetåtkomst", _app.ShowWhen("ALERT"));
                // The categories are read anew, as after a change of language.
                AppContainer.Container.Resolve<Model.ICategories>().Invalidate();
                Assert.Contains("ALERT: Ingen internetåtkomst", Do("ok", "menu", "tap 4"));
            }
            finally
            {
                // The server is started again in finally, so later tests have it even when an
                // assertion fails.
                _app.StartApi();
            }
            Do("ok", "menu", "tap 4");
            Assert.Equal(new[] { "Verktyg", "Trädgård", "Belysning" }, Rows(_app.ShowWhen("row: Verktyg")));
        }
    }
}
