namespace TaltaVex.Device.Enums
{
    /// <summary>What feedback is about: a fault, or anything else.</summary>
    public enum FeedbackType
    {
        Bug,
        General
    }
}
