namespace TaltaVex.Device.Core.Mvvm
{
    /// <summary>
    /// Represents a boolean value if any child values has been changed.
    /// </summary>
    public interface IDirty
    {
        /// <summary>
        /// Settable, so the changed state can be cleared as well as raised.
        /// </summary>
        bool IsDirty { get; set; }
    }
}
