/*
 * Extends a SignalR HubConnection with a start routine that keeps retrying until it succeeds,
 * logging each failure and waiting five seconds before the next try; true is the only value it
 * returns.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Core.Services.SignalR.Extensions
{
    public static class HubConnectionExtensions
    {
        public static async Task<bool> StartWithRetryAsync(this HubConnection connection)
        {
            while (true)
            {
                try
                {
                    // Starting is skipped, yet still reported as true, when the connection is
                    // null, is not Disconnected, or no user profile is loaded.
                    if (connection is not null && connection.State == HubConnectionState.Disconnected && EltariaApp.Instance.CurrentUserProfile is not null)
                    {
                        await connection.StartAsync();
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);

                    await Task.Delay(5000);
                }
            }
        }
    }
}
