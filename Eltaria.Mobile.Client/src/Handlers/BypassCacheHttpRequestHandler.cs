/*
 * A handler that adds an If-Modified-Since header set to the current local time to every request
 * lacking one, then passes the request on unchanged.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Client.Handlers;

internal class BypassCacheHttpRequestHandler : HttpClientHandler
{
    protected override Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // A header the caller already set is kept. The new value carries the device's local
        // offset.
        if (!request.Headers.IfModifiedSince.HasValue)
        {
            request.Headers.IfModifiedSince = new DateTimeOffset(DateTime.Now);
        }

        return base.SendAsync(request, cancellationToken);
    }
}
