// Stand-in for Microsoft.Maui.ApplicationModel's Browser. There is no browser here: each address
// asked for is recorded in Opened.
using System.Collections.Concurrent;

namespace Microsoft.Maui.ApplicationModel
{
    public static class Browser
    {
        private static readonly ConcurrentQueue<string> _opened = new ConcurrentQueue<string>();

        /// <summary>
        /// The addresses asked for, oldest first.
        /// </summary>
        public static IReadOnlyCollection<string> Opened => _opened;

        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            _opened.Enqueue(uri);
            return Task.FromResult(true);
        }
    }
}
