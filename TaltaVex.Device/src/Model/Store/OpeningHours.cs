using System;

namespace TaltaVex.Device.Model.Store
{
    /// <summary>
    /// Contains opening from and closing times.
    /// </summary>
    public class OpeningHours
    {
        /// <summary>
        /// Message and IsClosed are stored independently of the opening and closing times. Nothing
        /// keeps them consistent.
        /// </summary>
        private string _message;
        private bool _isClosed;

        /// <summary>
        /// Both times are plain DateTime values; nothing checks that the closing time comes after
        /// the opening time.
        /// </summary>
        public DateTime OpeningTime { get; set; }

        public DateTime ClosingTime { get; set; }

        /// <summary>
        /// Gets or sets text message for the store opening and closing time.
        /// </summary>
        /// <value>Text message for opening and closing.</value>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Gets or sets indicator if the store is closed.
        /// </summary>
        public bool IsClosed
        {
            get { return _isClosed; }
            set { _isClosed = value; }
        }
    }
}
