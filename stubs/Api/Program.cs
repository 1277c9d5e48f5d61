// The chain's web API stand-in: an ASP.NET Core minimal API over the data files in data/.
// Calls the app posts by request type are routed by that type's name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace TaltaVex.Api
{
    public class ApiServer
    {
        /// <summary>Builds the API; the address comes from --urls.</summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSingleton(new DataStore(Path.Combine(AppContext.BaseDirectory, "data")));
            var app = builder.Build();
            var data = app.Services.GetRequiredService<DataStore>();
            string Base(HttpRequest r) => r.Scheme + "://" + r.Host;

            // Stores with their addresses, positions and hours.
            app.MapGet("/api/stores", (string languageId) => Results.Json(data.Stores));

            // The running version against the oldest accepted and the newest.
            app.MapPost("/api/AppVersionRequest", (VersionRequest r) => new
            {
                UpdateRequired = DataStore.IsOlder(r.Version?.Version, data.AppVersion.MinimumVersion),
                UpdateAvailable = DataStore.IsOlder(r.Version?.Version, data.AppVersion.LatestVersion)
            });

            // All campaigns; the app keeps those in its language.
            app.MapPost("/api/CampaignLanguageRequest", (LanguageRequest r) => new { Campaigns = data.Campaigns });

            app.MapPost("/api/CategoryLanguageRequest", (LanguageRequest r) => new
            {
                Categories = data.Categories.Select(c => new { c.CategoryId, c.ParentId, Name = data.CategoryName(c, r.LanguageId), c.CategoryLevel, c.CategoryNo, c.VersionName, c.Image })
            });

            app.MapPost("/api/Feedback", (Feedback f) => data.Feedback.Enqueue(f));
            app.MapPost("/api/Screenshot", (Screenshot s) => data.Screenshots.Enqueue(s));

            // A card is found only with its own postcode; a blocked card says so.
            app.MapPost("/api/SendLoyaltyMemberRequest", (CardRequest r) =>
            {
                var member = data.Members.FirstOrDefault(m => m.CardNumber == r.CardNumber);
                if (member == null)
                    return Results.Json(new { SelectedStatusCode = 1 });
                if (member.ZipCode.Replace(" ", "") != (r.ZipCode ?? "").Replace(" ", ""))
                    return Results.Json(new { SelectedStatusCode = 3 });
                if (member.Blacklisted)
                    return Results.Json(new { SelectedStatusCode = 2 });
                return Results.Json(new { SelectedStatusCode = 0, SelectedLoyaltyMember = new { Cardnumber = member.CardNumber, member.Name, member.Points, member.Type } });
            });

            app.MapPost("/api/SendVatSettingsRequest", (CardRequest r) =>
            {
                data.VatSettings[r.CardNumber ?? "0"] = r.VatBreakdown;
                return new { Cardnumber = r.CardNumber, Vatbreakdown = r.VatBreakdown };
            });

            app.MapPost("/api/products/search", (SearchRequest r, HttpRequest http) => data.Search(r, Base(http)));

            app.MapGet("/api/products", (string ids, int? salesChannelId, HttpRequest http) =>
                data.Related(ids.Split(',').Select(long.Parse)).Select(p => data.ProductView(p, salesChannelId, Base(http))));

            app.MapGet("/api/products/{id:long}", (long id, int? salesChannelId, HttpRequest http) =>
                data.Product(id) is { } p ? Results.Json(data.ProductView(p, salesChannelId, Base(http))) : Results.NotFound());

            // Accessories, spare parts, consumables and variants, as lists of products.
            app.MapGet("/api/products/{id:long}/{relation}", (long id, string relation, HttpRequest http) =>
            {
                var p = data.Product(id);
                var ids = relation switch
                {
                    "accessories" => p?.Accessories,
                    "spareparts" => p?.Spareparts,
                    "consumables" => p?.Consumables,
                    "variants" => p?.Variants,
                    _ => null
                };
                return ids == null ? Results.NotFound() : Results.Json(data.Related(ids).Select(r => data.ProductView(r, null, Base(http))));
            });

            app.MapGet("/api/products/{id:long}/shelves", (long id, int salesChannelId) =>
                data.Product(id)?.Stores.GetValueOrDefault(salesChannelId)?.Shelves ?? new());

            // Shelves and stock in each store asked for; a store without the article has none.
            app.MapGet("/api/products/{id:long}/stock", (long id, string salesChannelIds) =>
                salesChannelIds.Split(',').Select(int.Parse).Select(store =>
                {
                    var stock = data.Product(id)?.Stores.GetValueOrDefault(store);
                    return new
                    {
                        SalesChannelId = store,
                        ShelfInfo = stock?.Shelves ?? new(),
                        StockOnHandInfo = new { ArticleId = id, SalesChannelId = store, Quantity = stock?.Stock ?? 0 }
                    };
                }));

            app.MapGet("/api/products/{id:long}/reviews", (long id, int? offset) =>
            {
                var (items, next) = DataStore.Page(data.Reviews.GetValueOrDefault(id), offset ?? 0, "products/" + id + "/reviews");
                return new { AllReviews = items, NextPageUrl = next };
            });

            app.MapGet("/api/products/{id:long}/questions", (long id, int? offset) =>
            {
                var (items, next) = DataStore.Page(data.Questions.GetValueOrDefault(id), offset ?? 0, "products/" + id + "/questions");
                return new { list = items, nextPageUrl = next };
            });

            app.MapGet("/api/manuals/{file}", (string file) =>
                File.Exists(Path.Combine(data.Folder, Path.GetFileName(file)))
                    ? Results.File(Path.Combine(data.Folder, Path.GetFileName(file)), "application/pdf")
                    : Results.NotFound());

            // A shared list is kept under a new id and read back by it.
            app.MapPost("/api/shoppinglists", (ShoppingListItem[] items) =>
            {
                var id = Guid.NewGuid().ToString("N").Substring(0, 10);
                data.SharedLists[id] = items.ToList();
                return Results.Json(id);
            });

            app.MapGet("/api/shoppinglists/{id}", (string id) =>
                data.SharedLists.TryGetValue(id, out var items)
                    ? Results.Json(new { Id = id, ProductIds = items.Select(i => i.ArticleId) })
                    : Results.NotFound());

            return app;
        }

        public static void Main(string[] args)
        {
            Build(args).Run();
        }
    }
}
