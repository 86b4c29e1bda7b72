using System;
using Microsoft.Maui.Networking;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Resilience;

namespace Eltaria.Mobile.Core.Services.Connection
{
    /// <summary>
    /// Whether the device can reach the internet. When a check finds the connection back, the
    /// requests kept while offline are sent.
    /// </summary>
    public class ConnectionService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static ConnectionService _instance;

        public static ConnectionService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new ConnectionService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// True until a check says otherwise. The web API's client sends requests only while it is
        /// told it is connected, so it is told each state found.
        /// </summary>
        public bool IsConnected
        {
            get => _isConnected;
            private set
            {
                _isConnected = value;
                EltariaClient.Instance.SetClientState(value);
            }
        }

        private bool _isConnected = true;

        public void InitializeConnectionState()
        {
            IsConnected = CheckConnection();
        }

        /// <summary>
        /// Checks again, as when the app comes back to the foreground.
        /// </summary>
        public void ForceConnectionCheck()
        {
            var wasConnected = IsConnected;
            IsConnected = CheckConnection();

            if (!wasConnected && IsConnected)
            {
                ResilienceService.Instance.InitializeAndFlushResilienceService();
            }
        }

        private static bool CheckConnection()
        {
            try
            {
                return Connectivity.NetworkAccess == NetworkAccess.Internet;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return true;
            }
        }
    }
}
