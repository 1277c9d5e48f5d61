/*
 * Checks that the first start and a restart print no error and land on the root page with the home
 * page as its detail, that the menu lists every expected entry, and that picking an entry closes
 * the menu.
 */
using TaltaVex.Device.Views;
using Xamarin.Forms;
using Xunit;

namespace TaltaVex.Device.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void StartShowsTheRootPageWithItsMenuAndTheHomePage()
        {
            Assert.DoesNotContain("error", _app.StartOutput);
            var started = _app.Restart();
            Assert.DoesNotContain("error", started);
            Assert.StartsWith("== Hem ==", started);
            var root = Assert.IsType<RootView>(Application.Current.MainPage);
            // The root page's detail is a navigation page whose current page is the home view.
            Assert.IsType<MainView>(((NavigationPage)root.Detail).CurrentPage);

            var home = _app.Session.Command("show");
            Assert.StartsWith("== Hem ==", home);
            Assert.Contains("[Hitta produkter]", home);

            var menu = _app.Session.Command("menu");
            Assert.StartsWith("== TaltaVex ==", menu);
            foreach (var entry in new[] { "Hem", "Sök produkter", "Skanna", "Bläddra i kategorierna", "Butiker", "Favoritbutik", "Inställningar", "Kontakta oss", "Om" })
                Assert.Contains("row: " + entry + "\n", menu);

            // Choosing an entry closes the menu and shows its page.
            var chosen = _app.Session.Command("tap 1");
            // Passing the page text as the message shows it if the check fails; IsPresented being
            // false means the menu has closed.
            Assert.True(chosen.StartsWith("== Hem =="), chosen);
            Assert.False(root.IsPresented);
        }
    }
}
