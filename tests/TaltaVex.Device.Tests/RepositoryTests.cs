using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using ApiServer = TaltaVex.Api.ApiServer;
using DataStore = TaltaVex.Api.DataStore;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// Each repository as the app's container builds it, against the API stand-in.
    /// </summary>
    [Collection("app")]
    public class RepositoryTests
    {
        private readonly AppFixture _app;

        public RepositoryTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Every repository comes from the app's own container, so each is wired as the app uses
        /// it.
        /// </summary>
        private static T Resolve<T>() => AppContainer.Container.Resolve<T>();

        private static string[] Names(IEnumerable<Product> products) => products.Select(p => p.Name).ToArray();

        [Fact]
        public async Task SearchMatchesByTypeFiltersSortsAndPages()
        {
            var products = Resolve<IProductRepository>();
            // Two hits per page, most expensive first.
            var search = new SearchParameters { Value = "borr", SortOrder = SearchSortOrder.PriceDescending, PageSize = 2 };

            var first = await products.SearchProductsAsync(search);
            Assert.True(first.HasItems);
            // TotalHits counts all three matches though only two come back.
            Assert.Equal(3, first.TotalHits);
            Assert.Equal(new[] { "Borrmaskin 18V", "Borrmaskin 12V" }, Names(first.Result));
            // The brand counts cover all hits, not just this page.
            Assert.Equal(3, first.FilterItems.FilterBrands.Single(b => b.Name == "Verkstad").Count);
            // StartIndex 2 skips the first page and leaves the third hit alone.
            search.StartIndex = 2;
            Assert.Equal(new[] { "Borrsats metall 10 delar" }, Names((await products.SearchProductsAsync(search)).Result));

            // A category takes in the categories below it; brand and price narrow the hits.
            search.CopySearchParameters("", SearchType.Text);
            search.Categories.Add(1);
            // MaxPrice 500 leaves two items from category 1 and the categories below it, sorted by
            // name.
            search.MaxPrice = 500;
            search.SortOrder = SearchSortOrder.NameAscending;
            Assert.Equal(new[] { "Bitssats 32 delar", "Borrsats metall 10 delar" }, Names((await products.SearchProductsAsync(search)).Result));
            search.CopySearchParameters("", SearchType.Text);
            // A brand and a minimum price together leave one product.
            search.FilterBrands.Add("Gardo");
            search.MinPrice = 2000;
            Assert.Equal(new[] { "Gräsklippare 46 cm" }, Names((await products.SearchProductsAsync(search)).Result));
            // The brand is cleared by hand before the next searches.
            search.FilterBrands.Clear();

            search.CopySearchParameters("7310000030029", SearchType.Barcode);
            Assert.Equal(new[] { "LED-lampa E27 806 lm" }, Names((await products.SearchProductsAsync(search)).Result));
            // For a category search the value is the category id as text.
            search.CopySearchParameters("2", SearchType.Category);
            Assert.Equal(2, (await products.SearchProductsAsync(search)).TotalHits);
            search.CopySearchParameters("finns inte", SearchType.Text);
            var none = await products.SearchProductsAsync(search);
            // No hits gives an empty list rather than null, with HasItems false.
            Assert.False(none.HasItems);
            Assert.Empty(none.Result);
        }

        [Fact]
        public async Task ProductPageDataComesPerStore()
        {
            var products = Resolve<IProductRepository>();

            // Without a store the chain price comes back and no stock.
            var chain = await products.Get(1001);
            Assert.Equal(1299, chain.Price);
            Assert.Null(chain.Stock);
            Assert.Equal(4, chain.Rating);
            // Store 3 gives its own price 1199 with the ordinary 1299 beside it, and its stock.
            var inStore = await products.Get(1001, 3);
            Assert.Equal(1199, inStore.Price);
            Assert.Equal(1299, inStore.OrdPrice);
            Assert.Equal(4, inStore.Stock);
            // An unknown article makes the call throw, so callers get the HTTP error.
            await Assert.ThrowsAsync<HttpRequestException>(() => products.Get(9999));

            // Refresh returns the products priced in store 2 in the order asked: 49 for 3002, then
            // 2795 for 2001.
            var refreshed = await products.Refresh(new List<long> { 3002, 2001 }, 2);
            Assert.Equal(new double[] { 49, 2795 }, refreshed.Select(p => p.Price));

            // Accessories, spare parts, consumables and variants each come from their own call and
            // hold one article for 1001.
            Assert.Equal(new long[] { 1004 }, (await products.GetAccessories(1001)).Select(p => p.ArticleId));
            Assert.Equal(new long[] { 1005 }, (await products.GetSpareparts(1001)).Select(p => p.ArticleId));
            Assert.Equal(new long[] { 1006 }, (await products.GetConsumableSupply(1001)).Select(p => p.ArticleId));
            Assert.Equal(new long[] { 1002 }, (await products.GetVariants(1001)).Select(p => p.ArticleId));

            // Store 3 has the product on two shelves.
            Assert.Equal(new[] { "8", "B1" }, (await products.GetShelves(1001, 3)).Select(s => s.ShelfNumber));
            var store2 = await products.GetShelvesAndStock(1001, 2);
            Assert.Equal(0, store2.StockOnHandInfo.Quantity);
            Assert.Equal("Gång 7", store2.ShelfInfo.Single().ShelfName);
            // With several stores the results follow the store list given: 8 in store 2, 0 in
            // store 1.
            Assert.Equal(new[] { 8, 0 }, (await products.GetShelvesAndStock(2002, new List<int> { 2, 1 })).Select(s => s.StockOnHandInfo.Quantity));

            // The document's Url goes to the PDF repository as it stands; its bytes start with the
            // PDF signature.
            var manual = await Resolve<IPdfRepository>().GetPdf(chain.Documents[0].Url);
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(manual, 0, 4));
            // A manual the server no longer has gives nothing, not the error page.
            Assert.Null(await Resolve<IPdfRepository>().GetPdf(chain.Documents[1].Url));

            // A downloaded file is kept on the device; one the server lacks is not drawn.
            var restClient = Resolve<IRestClient>();
            // DownloadImage returns the path of the file it wrote, whose bytes match the manual.
            Assert.Equal(manual, System.IO.File.ReadAllBytes(await restClient.DownloadImage(chain.Documents[0].Url)));
            Assert.Null(await restClient.DownloadImage("images/none.png"));
        }

        [Fact]
        public async Task ReviewsAndQuestionsArePagedByTheNextPageAddress()
        {
            var products = Resolve<IProductRepository>();

            // Null as page address asks for the first page, which holds two reviews.
            var reviews = await products.GetReviews(1001, null);
            Assert.Equal(new[] { "Erik", "Maria" }, reviews.AllReviews.Select(r => r.Author));
            var lastReviews = await products.GetReviews(1001, reviews.NextPageUrl);
            Assert.Equal("Johan", lastReviews.AllReviews.Single().Author);
            // The last page gives an empty string as next address, not null.
            Assert.Equal("", lastReviews.NextPageUrl);

            var questions = await products.GetQuestions(1001, null);
            // The first questions page carries the answers with each question.
            Assert.Equal("Kundtjänst", questions.list[0].Responses.Single().Author);
            Assert.Equal("Ingår väska?", (await products.GetQuestions(1001, questions.nextPageUrl)).list.Single().Text);
            // A product without questions gives an empty list.
            Assert.Empty((await products.GetQuestions(2001, null)).list);
        }

        [Fact]
        public async Task CategoriesCampaignsAppVersionAndCountries()
        {
            // Seven categories in English; 11, Drills, sits under 1.
            var categories = (await Resolve<ICategoryRepository>().GetByLanguageIdAsync("en")).ToList();
            Assert.Equal(7, categories.Count);
            Assert.Equal("Drills", categories.Single(c => c.CategoryId == 11).Name);
            Assert.Equal(1, categories.Single(c => c.CategoryId == 11).ParentId);

            // The app shows Swedish, so only the Swedish campaigns are kept.
            Assert.Equal(new[] { "Trädgårdsveckor", "Ljus i mörkret" }, (await Resolve<ICampaignRepository>().Get()).Select(c => c.title));

            var versions = Resolve<IAppVersionRepository>();
            // Version 0.9 must update; 1.0.5 may, but need not.
            var old = await versions.GetUpdateInfoAsync(new AppVersion { Version = "0.9" });
            Assert.True(old.UpdateRequired);
            var current = await versions.GetUpdateInfoAsync(new AppVersion { Version = "1.0.5" });
            Assert.False(current.UpdateRequired);
            Assert.True(current.UpdateAvailable);

            // The country repository is resolved as its class, not through an interface.
            var countries = Resolve<CountryRepository>();
            Assert.Equal("dk", countries.ReadByLanguage("da").CountryId);
            // A language with no country gives null.
            Assert.Null(countries.ReadByLanguage("fi"));
        }

        [Fact]
        public async Task LoyaltyCardIsVerifiedAgainstItsPostcodeAndVatIsSentForIt()
        {
            var members = Resolve<ILoyaltyMemberRepository>();

            // Card 1 is refused with another card's postcode.
            Assert.Equal(LoyaltyMemberStatusCode.WrongZipCode, await members.VerifyLoyaltyMemberAsync("6001000000001", "41101"));
            Assert.Equal(LoyaltyMemberStatusCode.Blacklisted, await members.VerifyLoyaltyMemberAsync("6001000000003", "21120"));
            // The office card is accepted with a space in its postcode and is then stored on the
            // device.
            Assert.Equal(LoyaltyMemberStatusCode.Success, await members.VerifyLoyaltyMemberAsync("6001000000002", "411 01"));
            // Single needs no other card to be stored; LoyaltyTests removes its cards before and
            // after each test.
            var member = (await members.FetchAllLoyaltyMembers()).Single();
            Assert.Equal("Bygg och Montage AB", member.name);
            Assert.True(members.IsOfficeMember());

            // SwitchShowVat flips the stored choice and sends it to the server, which then holds
            // false for this card.
            await members.SwitchShowVat();
            Assert.False(await members.VatShowStatus());
            Assert.False(_app.Api.Services.GetRequiredService<DataStore>().VatSettings["6001000000002"]);
        }

        [Fact]
        public async Task FeedbackAndItsScreenshotAreKeptByTheServer()
        {
            var feedback = new Feedback { Name = "Anna", Email = "anna@example.com", Type = "Bug", Date = DateTime.Now, Message = "Kartan laddar inte" };
            // The screenshot goes with the feedback in one Send.
            await Resolve<IFeedbackRepository>().Send(feedback, new Screenshot { Image = new byte[] { 1, 2, 3 } });

            var server = _app.Api.Services.GetRequiredService<DataStore>();
            Assert.Contains(server.Feedback, f => f.Message == "Kartan laddar inte" && f.Email == "anna@example.com");
            Assert.Contains(server.Screenshots, s => s.Image.SequenceEqual(new byte[] { 1, 2, 3 }));
        }

        [Fact]
        public async Task WishListsAreKeptByNameAndSharedThroughTheServer()
        {
            var lists = Resolve<IWishListRepository>();
            // Removes every list first, so lists from other tests do not count.
            await lists.Delete();

            await lists.AddOrUpdateWishList(new WishListItem { ArtId = 1001, Name = "Borrmaskin 18V", Quantity = 1 }, "Verkstan");
            await lists.AddOrUpdateWishList(new WishListItem { ArtId = 3002, Name = "LED-lampa", Quantity = 4 }, "Verkstan");
            // The same article added again replaces its quantity, 1 becoming 2, rather than adding
            // a row; it keeps its place before the lamp.
            await lists.AddOrUpdateWishList(new WishListItem { ArtId = 1001, Name = "Borrmaskin 18V", Quantity = 2 }, "Verkstan");
            // A null item makes an empty list under the name.
            await lists.AddOrUpdateWishList(null, "Altan");
            Assert.True(await lists.CheckIfWishListExist("Altan"));
            Assert.Equal(new[] { "Altan", "Verkstan" }, (await lists.GetAllWishListsAsync()).Keys);
            var items = await lists.GetWishListAsync("Verkstan");
            Assert.Equal(new[] { 2, 4 }, items.Select(i => i.Quantity));

            // items[1] is the lamp, quantity 4.
            await lists.DeleteFromWishList(items[1], "Verkstan");
            await lists.DeleteWishList("Altan");
            Assert.Equal(new long[] { 1001 }, (await lists.GetWishListAsync("Verkstan")).Select(i => i.ArtId));
            // A deleted list gives null, not an empty list.
            Assert.Null(await lists.GetWishListAsync("Altan"));

            // The server keeps the shopping list and returns its id, by which it is read back.
            var id = await lists.CreateShoppingListAtServer(new List<ShoppingListItem> { new ShoppingListItem { ArticleId = 1001, Quantity = 2 }, new ShoppingListItem { ArticleId = 2002, Quantity = 1 } });
            Assert.Equal(new long[] { 1001, 2002 }, (await lists.GetFromServer(id)).ProductIds);

            await lists.Delete();
            Assert.Empty(await lists.GetAllWishListsAsync());
        }

        [Fact]
        public async Task ConnectionStatusReportsOfflineWhenTheServerStopsAndOnlineWhenItAnswersAgain()
        {
            // A server on a port of its own can be stopped without disturbing the fixture's.
            var port = AppFixture.FreePort();
            // PortHandler sends this client's requests to that port, whatever address the client
            // builds.
            var client = new RestClient(new PortHandler(port), Resolve<Core.Device.IDevice>());
            var api = ApiServer.Build(new[] { "--urls", "http://127.0.0.1:" + port });
            await api.StartAsync();
            // One answered request first puts the client online, so stopping the server is a
            // change.
            await client.GetAsync<object>("stores?languageId=sv");

            var changes = new List<bool>();
            EventHandler<ConnectionStatusEventArgs> record = (s, e) => changes.Add(e.IsOnline);
            ((IRestClient)client).ConnectionStatusChanged += record;
            try
            {
                await api.StopAsync();
                await Assert.ThrowsAsync<HttpRequestException>(() => client.GetAsync<object>("stores?languageId=sv"));
                await Assert.ThrowsAsync<HttpRequestException>(() => client.GetAsync<object>("stores?languageId=sv"));
                // Two failures give a single event: only a change of status is raised.
                Assert.Equal(new[] { false }, changes);

                api = ApiServer.Build(new[] { "--urls", "http://127.0.0.1:" + port });
                await api.StartAsync();
                await client.GetAsync<object>("stores?languageId=sv");
                await client.GetAsync<object>("stores?languageId=sv");
                // Two answers again raise just one event, back to online.
                Assert.Equal(new[] { false, true }, changes);
            }
            finally
            {
                ((IRestClient)client).ConnectionStatusChanged -= record;
                // Stops whichever server runs then, the second one once it has been started.
                await api.StopAsync();
            }
        }

        /// <summary>Sends each request to a server of the test's own on the given port.</summary>
        private class PortHandler : DelegatingHandler
        {
            private readonly int _port;

            /// <summary>
            /// A DelegatingHandler needs an inner handler to pass requests on; HttpClientHandler
            /// sends them over the network.
            /// </summary>
            public PortHandler(int port) : base(new HttpClientHandler())
            {
                _port = port;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Only the port is replaced; scheme, host, path and query stay as the client built
                // them.
                request.RequestUri = new UriBuilder(request.RequestUri) { Port = _port }.Uri;
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
