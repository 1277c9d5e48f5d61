using System;
using System.Linq;
using System.Text;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using TaltaVex.Api;
using TaltaVex.Device.Core.Storage;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// Feedback, used through the host against the API stand-in.
    /// </summary>
    [Collection("app")]
    public class FeedbackTests : IDisposable
    {
        private readonly AppFixture _app;

        public FeedbackTests(AppFixture app)
        {
            _app = app;
            // xUnit builds a new instance for each test and calls Dispose after it, so calling it
            // here too gives each test an empty history and the shake switch off, whatever an
            // earlier test left.
            Dispose();
        }

        public void Dispose()
        {
            var storage = AppContainer.Container.Resolve<IStorage>();
            storage.RemoveAsync(StorageKey.Feedback).Wait();
            storage.SetValue(StorageKey.FeedbackShakeToOpenKey, false);
        }

        /// <summary>
        /// Select is lazy, so ToList makes every command run in order before Last picks the page
        /// printed by the final one.
        /// </summary>
        private string Do(params string[] commands) => commands.Select(_app.Session.Command).ToList().Last();

        private static string[] Rows(string page) => page.Split('\n').Where(l => l.Contains("row: ")).Select(l => l.Substring(l.IndexOf("row: ") + 5).Split(" | ")[0]).ToArray();

        private void Fill(string name, string email, string message)
        {
            // The fields are found by their placeholder text, so Fill works only on a blank form.
            _app.Type(" entry: (Namn)", name);
            _app.Type(" entry: (E-post)", email);
            _app.Type(" editor: (Meddelande)", message);
        }

        [Fact]
        public void FeedbackIsCheckedThenSentWithItsScreenshotAndCancelGoesBack()
        {
            // Menu item 11 opens the contact page, the one Avbryt returns to.
            Do("menu", "tap 11");
            _app.Tap("[Felrapport]");
            Assert.StartsWith("== Kontakta oss ==", _app.Tap("[Avbryt]"));

            _app.Tap("[Felrapport]");
            // Sending the empty form is refused and focus moves to the first empty field, the
            // name.
            var page = _app.Tap("[Skicka kommentaren]");
            Assert.Contains(". Namn\n", page);
            Assert.Contains("entry: (Namn) (focused)", page);

            _app.Type(" entry: (Namn)", "Anna");
            page = _app.Tap("[Skicka kommentaren]");
            // The email is checked before the message; "anna@example" is refused as well, and
            // focus stays on that field.
            Assert.Contains("Mottagarens epostadress är ogiltig.", page);
            Assert.Contains("entry: (E-post) (focused)", page);
            _app.Type("entry: (E-post)", "anna@example");
            Assert.Contains("entry: anna@example (focused)", _app.Tap("[Skicka kommentaren]"));

            _app.Type("entry: anna@example", "anna@example.com");
            Assert.Contains("editor: (Meddelande) (focused)", _app.Tap("[Skicka kommentaren]"));
            _app.Type("editor: (Meddelande)", "Kartan laddar inte");
            // Taking a screenshot leaves the form shown, so the send button can still be found on
            // it.
            Assert.Contains(". Ta skärmbild\n", _app.Tap("[Ta skärmbild]"));
            // Opened captures the console, where the toast stub prints; the button's number is
            // looked up first because Opened takes raw commands.
            Assert.Contains("(toast: Tack för dina kommentarer.)", _app.Opened("tap " + Number("[Skicka kommentaren]")));
            Assert.StartsWith("== Kontakta oss ==", Do("show"));

            var server = _app.Api.Services.GetRequiredService<DataStore>();
            Assert.Contains(server.Feedback, f => f.Message == "Kartan laddar inte" && f.Email == "anna@example.com" && f.Type == "Bug");
            // In the host a screenshot holds the text of the page shown, so the typed message
            // appears in its bytes.
            Assert.Contains(server.Screenshots, s => Encoding.UTF8.GetString(s.Image).Contains("Kartan laddar inte"));
        }

        [Fact]
        public void TheHistoryListsTheSentItemsNewestFirstAndATapShowsOne()
        {
            Do("menu", "tap 11");
            foreach (var message in new[] { "Första", "Andra" })
            {
                _app.Tap("[Allmänt]");
                Fill("Anna", "anna@example.com", message);
                _app.Tap("[Skicka kommentaren]");
            }
            // The history loads in the background, so the page is shown again until the older item
            // is there; the newest comes first.
            Assert.Equal(new[] { "Andra", "Första" }, Rows(_app.ShowWhen("row: Första")));
            var detail = _app.Tap("row: Första");
            Assert.Contains("anna@example.com\n", detail);
            Assert.Contains("Första\n", detail);
        }

        [Fact]
        public void AShakeOpensTheFormOnlyWithTheSwitchOn()
        {
            Do("menu", "tap 11");
            // With the switch off, a shake leaves the contact page as it is.
            Assert.StartsWith("== Kontakta oss ==", Do("shake"));
            Assert.Contains("switch: on", _app.Tap("switch: off"));
            // Menu item 1 leads away from the contact page; with the switch on, a shake there
            // opens the Felrapport form.
            Assert.StartsWith("== Felrapport ==", Do("menu", "tap 1", "shake"));
        }

        /// <summary>
        /// Unlike the fixture's lookup, this takes the first line holding the text even if it does
        /// not start with a digit, and reads the number before its first dot.
        /// </summary>
        private int Number(string text)
        {
            var line = _app.Session.Command("show").Split('\n').First(l => l.Contains(text));
            return int.Parse(line.Substring(0, line.IndexOf('.')));
        }
    }
}
