namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// A product category; a top category has parent id 0.
    /// </summary>
    public class CategoryItem
    {
        public int id { get; set; }

        public int parentid { get; set; }

        public string name { get; set; }

        public string image { get; set; }
    }
}
