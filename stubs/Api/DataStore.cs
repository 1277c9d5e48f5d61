// The chain's web API stand-in: the data files, read once, the answers computed from them, and
// what the app sends (feedback, shared lists, VAT settings) kept in memory.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace TaltaVex.Api
{
    public class DataStore
    {
        private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web);
        private static readonly StringComparer SwedishOrder = StringComparer.Create(new CultureInfo("sv-SE"), true);

        public DataStore(string folder)
        {
            Folder = folder;
            Stores = Read<JsonElement>("stores.json");
            Products = Read<List<ProductData>>("products.json");
            Categories = Read<List<CategoryData>>("categories.json");
            Campaigns = Read<JsonElement>("campaigns.json");
            Members = Read<List<MemberData>>("members.json");
            AppVersion = Read<AppVersionData>("appversion.json");
            Reviews = Read<Dictionary<long, List<Review>>>("reviews.json");
            Questions = Read<Dictionary<long, List<Question>>>("questions.json");
        }

        public string Folder { get; }
        public JsonElement Stores { get; }
        public List<ProductData> Products { get; }
        public List<CategoryData> Categories { get; }
        public JsonElement Campaigns { get; }
        public List<MemberData> Members { get; }
        public AppVersionData AppVersion { get; set; }
        public Dictionary<long, List<Review>> Reviews { get; }
        public Dictionary<long, List<Question>> Questions { get; }

        public ConcurrentQueue<Feedback> Feedback { get; } = new();
        public ConcurrentQueue<Screenshot> Screenshots { get; } = new();
        public ConcurrentDictionary<string, List<ShoppingListItem>> SharedLists { get; } = new();
        public ConcurrentDictionary<string, bool> VatSettings { get; } = new();

        private T Read<T>(string name)
        {
            using var stream = File.OpenRead(Path.Combine(Folder, name));
            return JsonSerializer.Deserialize<T>(stream, Options);
        }

        public ProductData Product(long articleId) => Products.FirstOrDefault(p => p.ArticleId == articleId);

        /// <summary>
        /// A product as the app reads it: with the store's price and stock when a store is given,
        /// and its documents at addresses under this server.
        /// </summary>
        public object ProductView(ProductData p, int? storeId, string baseUrl)
        {
            StoreStock store = null;
            if (storeId.HasValue)
                p.Stores.TryGetValue(storeId.Value, out store);
            Reviews.TryGetValue(p.ArticleId, out var reviews);
            return new
            {
                p.ArticleId, p.ProductNumber, p.Name, p.Brand, p.Description, p.CategoryId, p.Ean, p.Uom,
                Price = store?.Price ?? p.Price,
                store?.OrdPrice,
                p.Images,
                p.Videos,
                p.StaffledPrices,
                p.Attributes,
                Documents = p.Documents.Select(d => new { d.Type, d.Name, Url = baseUrl + "/api/manuals/" + d.File }),
                Rating = reviews == null ? 0 : reviews.Average(r => r.Score),
                ReviewCount = reviews?.Count ?? 0,
                Stock = storeId.HasValue ? store?.Stock ?? 0 : (int?)null,
                IsInStock = storeId.HasValue ? store?.Stock > 0 : p.Stores.Values.Any(s => s.Stock > 0)
            };
        }

        public IEnumerable<ProductData> Related(IEnumerable<long> ids) => ids.Select(Product).Where(p => p != null);

        /// <summary>The category and all categories below it.</summary>
        public HashSet<int> Subtree(int categoryId)
        {
            var ids = new HashSet<int> { categoryId };
            int count;
            do
            {
                count = ids.Count;
                foreach (var c in Categories.Where(c => ids.Contains(c.ParentId)))
                    ids.Add(c.CategoryId);
            } while (ids.Count != count);
            return ids;
        }

        public string CategoryName(CategoryData c, string languageId) =>
            c.Names.TryGetValue(languageId ?? "", out var name) ? name : c.Names["sv"];

        /// <summary>
        /// Matches the value by its type, counts categories and brands among the matches, then
        /// filters by category, brand and price, sorts and returns one page.
        /// </summary>
        public object Search(SearchRequest request, string baseUrl)
        {
            var value = request.Value ?? "";
            IEnumerable<ProductData> matches = request.Type switch
            {
                1 => Products.Where(p => p.Ean == value),
                2 => int.TryParse(value, out var categoryId) ? Products.Where(p => Subtree(categoryId).Contains(p.CategoryId)) : Enumerable.Empty<ProductData>(),
                _ => Products.Where(p => new[] { p.Name, p.Brand, p.ProductNumber, p.Description }.Any(f => f != null && f.Contains(value, StringComparison.CurrentCultureIgnoreCase)))
            };
            matches = matches.ToList();

            var filterItems = new
            {
                FilterCategories = matches.GroupBy(p => p.CategoryId).Select(g => new { Id = g.Key, Name = CategoryName(Categories.First(c => c.CategoryId == g.Key), "sv"), Count = g.Count() }),
                FilterBrands = matches.GroupBy(p => p.Brand).Select(g => new { Name = g.Key, Count = g.Count() })
            };

            // Prices are filtered and sorted as the hits show them: the store's, when one is given.
            double Price(ProductData p) => request.SalesChannelId > 0 && p.Stores.TryGetValue(request.SalesChannelId, out var store) ? store.Price : p.Price;
            var categories = request.Categories.SelectMany(Subtree).ToHashSet();
            var hits = matches.Where(p => (categories.Count == 0 || categories.Contains(p.CategoryId))
                && (request.FilterBrands.Count == 0 || request.FilterBrands.Contains(p.Brand))
                && (request.MinPrice <= 0 || Price(p) >= request.MinPrice)
                && (request.MaxPrice <= 0 || Price(p) <= request.MaxPrice));

            hits = request.SortOrder switch
            {
                1 => hits.OrderBy(p => p.Name, SwedishOrder),
                2 => hits.OrderByDescending(p => p.Name, SwedishOrder),
                3 => hits.OrderBy(Price),
                4 => hits.OrderByDescending(Price),
                _ => hits
            };
            var all = hits.ToList();
            var page = all.Skip(request.StartIndex).Take(request.PageSize > 0 ? request.PageSize : 25);

            return new
            {
                HasItems = all.Count > 0,
                Result = page.Select(p => ProductView(p, request.SalesChannelId > 0 ? request.SalesChannelId : null, baseUrl)),
                TotalHits = all.Count,
                FilterItems = filterItems
            };
        }

        /// <summary>Two items a page; the next page's address is empty on the last page.</summary>
        public static (IEnumerable<T> Items, string Next) Page<T>(List<T> all, int offset, string route)
        {
            const int size = 2;
            all ??= new List<T>();
            var next = offset + size < all.Count ? route + "?offset=" + (offset + size) : "";
            return (all.Skip(offset).Take(size), next);
        }

        /// <summary>Whether the version is older than the other, number by number.</summary>
        public static bool IsOlder(string version, string than)
        {
            return Version.TryParse(version, out var a) && Version.TryParse(than, out var b) && a < b;
        }
    }
}
