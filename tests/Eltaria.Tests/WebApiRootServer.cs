using System.Net;
using System.Text;
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common.Configuration;
using Xunit;

// The app's services are singletons (IoC, EltariaApp, the clients): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Eltaria.Tests
{
    /// <summary>
    /// A listener on this machine, at the root GlobalConfiguration's setting (ELTARIA_SERVER_URL)
    /// gives, standing for the web API while a call runs. Tests using it share the
    /// "WebApiRoot" collection, so one listener runs at a time.
    /// </summary>
    internal static class WebApiRootServer
    {
        /// <summary>
        /// Answers one request with the status, reason and body given, and hands back the request's
        /// path and query.
        /// </summary>
        public static async Task<string> ServeOnceAsync(HttpStatusCode status, string reason, string body, Func<Task> call)
        {
            var paths = await ServeAsync(_ => (status, reason, body), call, maxRequests: 1);
            return paths.Single();
        }

        /// <summary>
        /// Answers every request the call makes, in order, with what answer gives for the request's
        /// path and query (404 when it gives no body), and hands back the paths asked.
        /// </summary>
        public static Task<List<string>> ServeAsync(Func<string, string> answer, Func<Task> call)
        {
            return ServeAsync(path => answer(path) is { } body
                ? (HttpStatusCode.OK, "OK", body)
                : (HttpStatusCode.NotFound, "Not Found", ""), call, int.MaxValue);
        }

        private static async Task<List<string>> ServeAsync(Func<string, (HttpStatusCode Status, string Reason, string Body)> answer,
            Func<Task> call, int maxRequests)
        {
            var root = new Uri(GlobalConfiguration.WebApiRootUrl);
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://{root.Host}:{root.Port}/");
            listener.Start();
            EltariaClient.Instance.SetClientState(true);
            EltariaApiSecurity.Instance.Initialize(Guid.Empty, DeviceName.Droid);

            var paths = new List<string>();
            var answered = 0;
            var served = Task.Run(async () =>
            {
                while (paths.Count < maxRequests)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await listener.GetContextAsync();
                    }
                    catch (Exception) when (!listener.IsListening)
                    {
                        return;
                    }

                    var path = context.Request.Url.PathAndQuery;
                    lock (paths)
                    {
                        paths.Add(path);
                    }

                    var (status, reason, body) = answer(path);
                    context.Response.StatusCode = (int)status;
                    context.Response.StatusDescription = reason;
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentLength64 = bytes.Length;
                    await context.Response.OutputStream.WriteAsync(bytes);
                    context.Response.Close();
                    Interlocked.Increment(ref answered);
                }
            });

            await call();
            if (maxRequests == 1)
            {
                await served.WaitAsync(TimeSpan.FromSeconds(10));
            }

            // The answers begun are ended first, so no request is left without one.
            SpinWait.SpinUntil(() => { lock (paths) return Volatile.Read(ref answered) == paths.Count; }, TimeSpan.FromSeconds(5));
            listener.Stop();
            lock (paths)
            {
                return paths.ToList();
            }
        }
    }
}
