/*
 * Defines the handler delegates and argument types for loading-state and unauthorized
 * notifications. AzureFunctionsHttpClient raises the loading one with true before sending and
 * false when done. Each argument field is readonly and fixed at construction.
 */
using System;

namespace Eltaria.Mobile.Client.Events;

public class HttpClientEvents
{
    public delegate void HttpDataLoadingEventEventHandler(object sender, HttpDataLoadingEvent e);
    public delegate void HttpUnauthorizedEventEventHandler(object sender, HttpUnauthorizedEvent e);

    public class HttpDataLoadingEvent : EventArgs
    {
        public readonly bool IsLoading;

        public HttpDataLoadingEvent(bool isLoading)
        {
            IsLoading = isLoading;
        }
    }

    public class HttpUnauthorizedEvent : EventArgs
    {
        public readonly bool ForceDisconnect;
        public readonly string Method;

        public HttpUnauthorizedEvent(bool forceDisconnect, string method)
        {
            ForceDisconnect = forceDisconnect;
            Method = method;
        }
    }
}
