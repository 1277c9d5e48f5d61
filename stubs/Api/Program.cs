// The chain's web API stand-in: an ASP.NET Core minimal API over the data files in data/.
using System.IO;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace TaltaVex.Api
{
    public class ApiServer
    {
        /// <summary>Builds the API; the address comes from --urls.</summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var app = builder.Build();
            var data = new DataStore(Path.Combine(System.AppContext.BaseDirectory, "data"));

            // Stores with their addresses, positions and hours.
            app.MapGet("/api/stores", (string languageId) => Results.Json(data.Stores));

            return app;
        }

        public static void Main(string[] args)
        {
            Build(args).Run();
        }
    }

    /// <summary>The data files, read once.</summary>
    public class DataStore
    {
        public DataStore(string folder)
        {
            Stores = Read(folder, "stores.json");
        }

        public JsonElement Stores { get; }

        private static JsonElement Read(string folder, string name)
        {
            using var stream = File.OpenRead(Path.Combine(folder, name));
            return JsonDocument.Parse(stream).RootElement.Clone();
        }
    }
}
