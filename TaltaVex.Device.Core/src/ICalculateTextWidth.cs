namespace TaltaVex.Device.Core
{
    /// <summary>
    /// The platform's measure of how wide a text is drawn.
    /// </summary>
    public interface ICalculateTextWidth
    {
    }
}
