// Stand-in for Xamarin.Essentials' Browser. There is no browser here: each address asked for is
// recorded in Opened.
using System.Collections.Concurrent;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        private static readonly ConcurrentQueue<string> _opened = new ConcurrentQueue<string>();

        /// <summary>
        /// The addresses asked for, oldest first.
        /// </summary>
        public static IReadOnlyCollection<string> Opened => _opened;

        public static Task OpenAsync(string uri)
        {
            _opened.Enqueue(uri);
            return Task.CompletedTask;
        }
    }
}
