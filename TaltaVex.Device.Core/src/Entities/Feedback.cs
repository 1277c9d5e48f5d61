using System;

namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// A message from the user to the chain.
    /// </summary>
    public class Feedback
    {
        public string Name { get; set; }

        public string Email { get; set; }

        public string Type { get; set; }

        public DateTime Date { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// Feedback as it is kept on the device, with its screenshot.
    /// </summary>
    public class FeedbackListItem : Feedback
    {
        public Screenshot Screenshot { get; set; }
    }

    /// <summary>
    /// A picture of the screen, sent after the feedback it belongs to.
    /// </summary>
    public class Screenshot
    {
        public byte[] Image { get; set; }
    }
}
