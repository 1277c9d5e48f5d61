namespace TaltaVex.Device.Core
{
    /// <summary>
    /// The platform's map application, for routes to a store.
    /// </summary>
    public interface IMapsNavigation
    {
    }
}
