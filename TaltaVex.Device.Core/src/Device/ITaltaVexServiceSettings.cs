namespace TaltaVex.Device.Core.Device
{
    /// <summary>
    /// The chain's customer service contacts, as the platform is set up with them.
    /// </summary>
    public interface ITaltaVexServiceSettings
    {
        string DefaultPhone { get; }
    }

    /// <summary>
    /// The platform's mail composer and the address that feedback mail goes to.
    /// </summary>
    public interface IComposeEmailService
    {
        string FeedbackEmail { get; }
    }
}
