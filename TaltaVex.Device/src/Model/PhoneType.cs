namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Which of a store's numbers to call.
    /// </summary>
    public enum PhoneType
    {
        Store
    }
}
