namespace TaltaVex.Device.Model
{
    /// <summary>
    /// What a filter entry narrows a search by.
    /// </summary>
    public enum FilterType
    {
        Category,
        Brand
    }
}
