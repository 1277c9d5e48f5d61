/*
 * Carries the new online or offline state when RestClient's connection status changes.
 */
using System;

namespace TaltaVex.Device.Core.Networking
{
    public class ConnectionStatusEventArgs : EventArgs
    {
        public bool IsOnline { private set; get; }

        public ConnectionStatusEventArgs(bool isOnline)
        {
            IsOnline = isOnline;
        }
    }
}
