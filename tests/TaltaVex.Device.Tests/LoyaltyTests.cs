using System;
using System.Linq;
using Autofac;
using TaltaVex.Device.Core.Repositories;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// The loyalty card, used through the host against the API stand-in's cards.
    /// </summary>
    [Collection("app")]
    public class LoyaltyTests : IDisposable
    {
        private readonly AppFixture _app;

        public LoyaltyTests(AppFixture app)
        {
            _app = app;
            Dispose();
        }

        public void Dispose()
        {
            // The repository's tasks are waited on synchronously, as Dispose cannot be async.
            foreach (var card in Cards.FetchAllLoyaltyMembers().Result)
                Cards.RemoveLoyaltyMember(card.cardnumber).Wait();
            _app.Session.Settings.ScanCode = null;
        }

        /// <summary>
        /// Resolved on each use from the container of the running app.
        /// </summary>
        private static ILoyaltyMemberRepository Cards => AppContainer.Container.Resolve<ILoyaltyMemberRepository>();

        private string Do(params string[] commands) => commands.Select(_app.Session.Command).ToList().Last();

        private string Add(string card, string postcode)
        {
            Do("menu", "tap 9");
            _app.Type("entry: (Kortnummer)", card);
            // The postcode field shows no placeholder, so it is found by its empty parentheses.
            _app.Type("entry: ()", postcode);
            return _app.Tap("[Lägg till kort]");
        }

        [Fact]
        public void ACardIsAddedWithItsPostcodeAndEachRefusalIsTold()
        {
            // The message for an unknown card loads after the tap, so ShowWhen waits for it.
            Add("6001000000009", "11226");
            Assert.Contains("Kortet finns inte.", _app.ShowWhen("Kortet"));
            Add("6001000000003", "21120");
            Assert.Contains("Tyvärr har ditt medlemskort inte längre någon giltighet", _app.ShowWhen("Tyvärr"));
            // Card 1 with a postcode that is not its own raises an alert, which OK dismisses
            // before the next try.
            Add("6001000000001", "99999");
            Assert.Contains("ALERT: Lägg till kort | Observera att postnumret måste vara korrekt ifyllt", _app.ShowWhen("ALERT"));
            Do("OK");
            // None of the three refused cards was kept.
            Assert.Empty(Cards.FetchAllLoyaltyMembers().Result);

            // Both "112 26" here and "11226" in other tests are accepted for card 1.
            Add("6001000000001", "112 26");
            Assert.Contains("row: Anna Svensson | 6001000000001", _app.ShowWhen("row: Anna"));

            // A card refused later leaves the card kept.
            _app.Tap("[Lägg till kort]");
            _app.Type("entry: (Kortnummer)", "6001000000009");
            _app.Type("entry: ()", "11226");
            _app.Tap("[Lägg till kort]");
            _app.ShowWhen("Kortet finns inte.");
            // Going back from the refusal returns to the list, which must still hold the first
            // card.
            Do("back");
            Assert.Contains("row: Anna Svensson | 6001000000001", _app.ShowWhen("row: Anna"));
        }

        [Fact]
        public void TheScannerFillsTheCardNumber()
        {
            // The host hands this setting to the scanner as the code it reads; Dispose sets it
            // back to null.
            _app.Session.Settings.ScanCode = "6001000000002";
            Do("menu", "tap 9");
            Assert.Contains("entry: 6001000000002", _app.Tap("[Skanna]"));
        }

        [Fact]
        public void TheListShowsAnOfficeCardWithItsOwnTemplateAndATapOpensItsOverview()
        {
            Add("6001000000002", "41101");
            // The office card's row carries "Företag" ahead of the company name.
            Assert.Contains("row: Företag | Bygg och Montage AB | 6001000000002", _app.ShowWhen("row: Företag"));
            var overview = _app.Tap("row: Företag");
            Assert.Contains("Bygg och Montage AB\n", overview);
            // Searching from the company name on checks that "Företag" is printed below it, not
            // only in an earlier line.
            Assert.Contains("Företag\n", overview.Substring(overview.IndexOf("Bygg")));
        }

        [Fact]
        public void TheOverviewShowsTheMemberAndOpensTheCardReceiptsAndBonusChecks()
        {
            Add("6001000000001", "11226");
            _app.ShowWhen("row: Anna");
            var overview = _app.Tap("row: Anna");
            Assert.Contains("Anna Svensson\n", overview);
            // 1250 is the card's points, the same figure the bonus checks page shows.
            Assert.Contains("1250\n", overview);
            Assert.Contains("Kortnummer\n", overview);
            Assert.Contains(". 6001000000001\n", overview);

            Assert.Contains("6001000000001", _app.Tap("[Medlemskort]"));
            Do("back");
            Assert.Contains("Kortnummer: 6001000000001", _app.Tap("[Kupongkort som sparas]"));
            Do("back");
            Assert.Contains("Poäng: 1250", _app.Tap("[Bonuscheckar]"));
        }

        [Fact]
        public void RemovingTheCardAfterTheConfirmEmptiesTheList()
        {
            Add("6001000000001", "11226");
            _app.ShowWhen("row: Anna");
            _app.Tap("row: Anna");
            // Removing asks first; OK on the alert confirms it, and Opened catches the toast
            // printed then.
            Assert.Contains("ALERT: Ta bort medlemskort | Vill du ta bort medlemskortet från appen?", _app.Tap("[Ta bort medlemskort]"));
            Assert.Contains("(toast: Medlemskortet har tagits bort.)", _app.Opened("OK"));
            // With no card left, menu item 9 opens the add-card page.
            Assert.StartsWith("== Lägg till kort ==", Do("menu", "tap 9"));
            Assert.Empty(Cards.FetchAllLoyaltyMembers().Result);
        }

        [Fact]
        public void AnOfficeCardShowsThePricesWithVatSwitchInTheSettings()
        {
            // Menu item 10 is the settings page; the VAT switch appears there only once an office
            // card is kept.
            Assert.DoesNotContain("Visa pris med moms", Do("menu", "tap 10"));
            Add("6001000000002", "41101");
            _app.ShowWhen("row: Företag");
            Assert.Contains("row: Visa pris med moms: ", Do("menu", "tap 10"));
        }
    }
}
