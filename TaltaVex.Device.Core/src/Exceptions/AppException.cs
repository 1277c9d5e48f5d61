using System;

namespace TaltaVex.Device.Core.Exceptions
{
    /// <summary>
    /// A fault that the user is told of: its message is the key of the text to show.
    /// </summary>
    public class AppException : Exception
    {
        public AppException(string messageKey) : base(messageKey)
        {
        }
    }
}
