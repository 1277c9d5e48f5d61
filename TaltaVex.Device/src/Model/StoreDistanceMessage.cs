namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Sent with MessageResources.StoreDistanceChanged when the nearest store is known.
    /// </summary>
    public class StoreDistanceMessage
    {
        public string Title { get; set; }

        public int StoreDistance { get; set; }

        public int DistanceToDevice { get; set; }
    }
}
