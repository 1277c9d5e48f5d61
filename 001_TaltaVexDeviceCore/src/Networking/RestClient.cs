using System;
using TaltaVex.Device.Core.Device;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using XLabs.Serialization;
using Xamarin.Forms;
using TaltaVex.Device.Core.Constants;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Core.Networking
{
    public class RestClient : IRestClient
    {
        private HttpMessageHandler _messageHandler;
        private readonly IDevice _device;
        private object _lock;

        /// <summary>
        /// IsOnline is static, so it is shared by every RestClient instance, and the change event
        /// is static too.
        /// </summary>
        public static bool IsOnline { private set; get; }

        public static event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestClient(HttpMessageHandler messageHandler, IDevice device)
        {
            _messageHandler = messageHandler;
            _device = device;

            _lock = new Object();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeConnectionStatus(bool isOnline)
        {
            // The event is raised only when the state actually changes, so a repeated status
            // causes no duplicate notification.
            if (IsOnline == isOnline)
                return;
            
            IsOnline = isOnline;
            // Handlers get this instance as sender, but the state they read is static.
            if (ConnectionStatusChanged != null)
                ConnectionStatusChanged(this, new ConnectionStatusEventArgs(isOnline));
        }
    }
}
