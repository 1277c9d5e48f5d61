/*
 * Holds one host-name constant, without a scheme, inlined into callers when they compile.
 */
namespace TaltaVex.Device.Common.Resources
{
    public class UrlResources
    {
            public const string WishlistUrl = "api.webshop.example";
    }
}
