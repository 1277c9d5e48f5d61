namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// A search the user made before, by its text.
    /// </summary>
    public class RecentSearch
    {
        public string Name { get; set; }
    }
}
