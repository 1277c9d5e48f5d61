namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Contains common messags used by the messaing system.
    /// </summary>
    public class MessagingMessage
    {
        /// <summary>
        /// A single message string with no other payload.
        /// </summary>
        private string _message;


        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
