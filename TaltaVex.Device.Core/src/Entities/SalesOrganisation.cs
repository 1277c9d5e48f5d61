namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// A sales organisation of the chain, by its name.
    /// </summary>
    public class SalesOrganisation
    {
        public string Name { get; set; }
    }
}
