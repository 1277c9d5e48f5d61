/*
 * Checks the app shell through the fixture session: the server's version gate, the language picker
 * shown when the device language is not offered, the minimum length of the home search, offline
 * home pages and their recovery, a member's VAT setting, language changes and the About page.
 * Tests change server answers through the API's DataStore or restart the app with altered
 * settings, and put both back in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using TaltaVex.Api;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Views;
using Xamarin.Forms;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// The start checks, home, settings, language and About, used through the host.
    /// </summary>
    [Collection("app")]
    public class ShellTests
    {
        private readonly AppFixture _app;

        public ShellTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>Runs the commands and returns what the last one shows.</summary>
        private string Do(params string[] commands) => commands.Select(_app.Session.Command).ToList().Last();

        /// <summary>
        /// The API host's data store; tests change its values to alter what the server answers.
        /// </summary>
        private DataStore Server => _app.Api.Services.GetRequiredService<DataStore>();

        [Fact]
        public void AVersionTheServerNoLongerAcceptsShowsOnlyTheUpdatePageAndANewerOneIsOffered()
        {
            // Kept so that the finally block can put back the version the server accepted.
            var accepted = Server.AppVersion;
            try
            {
                // With both values at 2.0, the running 1.1.0 build gets only the update-required
                // page after a restart.
                Server.AppVersion = new AppVersionData("2.0", "2.0");
                _app.Restart();
                Assert.IsType<UpdateRequiredView>(Application.Current.MainPage);
                Assert.Contains("En uppdatering krävs för denna version", Do("menu"));

                // With the first value lowered to 1.0, the build starts normally but an alert
                // offers the update; answering it with "1" leads to the home page.
                Server.AppVersion = new AppVersionData("1.0", "2.0");
                Assert.Contains("ALERT: Ny uppdatering finns", _app.Restart());
                Assert.StartsWith("== Hem ==", Do("1"));
            }
            finally
            {
                Server.AppVersion = accepted;
                _app.Restart();
            }
        }

        [Fact]
        public void ADeviceLanguageTheAppLacksIsAskedForBeforeTheRootPage()
        {
            try
            {
                // Restarts with a device language the app has no entry for, so a language picker
                // comes before the root page.
                _app.Restart(settings => settings.Language = "fr-FR");
                var page = Do("show");
                Assert.StartsWith("== Välj språk ==", page);
                Assert.Contains("8. row: UK", page);

                Assert.StartsWith("== Hem ==", Do("tap 8"));
                Assert.IsType<RootView>(Application.Current.MainPage);
                Assert.Equal("en", AppContainer.Container.Resolve<ILocaleSetter>().GetCurrentLocale().LanguageCode);
            }
            finally
            {
                // Puts the default locale back before restarting, so later tests see the usual
                // language.
                AppContainer.Container.Resolve<ILocaleSetter>().SetLocale(Locale.Default, true, false);
                _app.Restart();
            }
        }

        [Fact]
        public void HomeSearchAsksForThreeCharacters()
        {
            Assert.Contains("ALERT:  | Sök med minst 3 tecken", Do("menu", "tap 1", "type 1 ab"));
            Assert.DoesNotContain("ALERT", Do("ok"));
        }

        [Fact]
        public async Task HomeGoesOfflineWithoutTheServerAndLoadsAgainWhenItIsBack()
        {
            await _app.Api.StopAsync();
            try
            {
                // With the server down the root page still loads, but the home page shows the
                // offline page.
                _app.Restart();
                Assert.IsType<RootView>(Application.Current.MainPage);
                Assert.StartsWith("== Ingen internetåtkomst ==", Do("show"));
            }
            finally
            {
                _app.StartApi();
            }

            Do("tap 3");
            // A fixed wait after choosing entry 3 on the offline page gives the home page time to
            // reload from the restarted server.
            Thread.Sleep(1600);
            Assert.StartsWith("== Hem ==", Do("show"));
            // An empty modal stack shows that the offline page was closed and not left underneath.
            Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);

            // Every home page built shares the view model; only the one shown goes offline.
            Do("menu", "tap 1");
            await _app.Api.StopAsync();
            try
            {
                Do("menu", "tap 1");
                _app.ShowWhen("== Ingen internetåtkomst ==");
                // Only one offline page is pushed, for the home page on screen.
                Assert.Single(Application.Current.MainPage.Navigation.ModalStack);
            }
            finally
            {
                _app.StartApi();
            }
            Do("tap 3");
            Thread.Sleep(1600);
            Assert.StartsWith("== Hem ==", Do("show"));
        }

        [Fact]
        public async Task AnOfficeMembersVatSwitchReachesTheServer()
        {
            var members = AppContainer.Container.Resolve<ILoyaltyMemberRepository>();
            // Signs in a loyalty member and turns on prices with VAT before the settings page is
            // opened.
            await members.VerifyLoyaltyMemberAsync("6001000000002", "41101");
            await members.SetShowVat(true);

            var settings = Do("menu", "tap 10");
            Assert.Contains("row: Visa pris med moms: on", settings);
            Assert.Contains("row: Visa pris med moms: off", _app.Tap("row: Visa pris med moms"));
            // Switching the row off reaches the server, whose record for the member then reads
            // false.
            Assert.False(Server.VatSettings["6001000000002"]);
            Assert.Contains("ALERT: Visa pris med moms", _app.Tap("[i]"));
            Do("ok");

            // After the member is removed, the server's record reads false and settings has no VAT
            // row.
            await members.SetShowVat(true);
            await members.RemoveLoyaltyMember("6001000000002");
            Assert.False(Server.VatSettings["6001000000002"]);
            Assert.DoesNotContain("moms", Do("menu", "tap 10"));
        }

        [Fact]
        public void AChosenLanguageTakesEffectAtOnceAndHolds()
        {
            try
            {
                // The same run as the start, as the program runs.
                _app.Restart();
                // Entry 10 opens settings and its entry 1 the language picker; entry 6 there is
                // English, so browsing at once lists categories in English.
                Assert.StartsWith("== Välj språk ==", Do("menu", "tap 10", "tap 1"));
                Assert.StartsWith("== Hem ==", Do("tap 6"));
                Assert.Contains("1. row: Tools", Do("menu", "tap 4"));

                _app.Restart();
                // After another restart, About (entry 12) still shows the chosen locale, so the
                // choice was stored.
                Assert.Contains("row: Current Localization | en-GB", Do("menu", "tap 12"));
            }
            finally
            {
                AppContainer.Container.Resolve<ILocaleSetter>().SetLocale(Locale.Default, true, false);
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndCallsOrMailsCustomerService()
        {
            var about = Do("menu", "tap 12");
            Assert.StartsWith("== Om ==", about);
            Assert.Contains("Current Version: 1.1.0\nCurrent Build: 1100", about);
            Assert.Contains("7. row: Telefon 020-123 45 67", about);

            // Entries 7 and 6 open a phone link and a mail link, and entry 8 opens the privacy
            // policy page.
            Assert.Contains("(open tel:020-123 45 67)", _app.Opened("tap 7"));
            Assert.Contains("(open mailto:kundservice@taltavex.example)", _app.Opened("tap 6"));
            Assert.StartsWith("== Integritetspolicy ==", Do("tap 8"));
        }
    }
}
