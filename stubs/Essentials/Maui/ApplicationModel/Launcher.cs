// Stand-in for Microsoft.Maui.ApplicationModel's Launcher. There are no other apps here: the path
// of each file asked to be opened is recorded in Opened.
using System.Collections.Concurrent;

namespace Microsoft.Maui.ApplicationModel
{
    public static class Launcher
    {
        private static readonly ConcurrentQueue<string> _opened = new ConcurrentQueue<string>();

        /// <summary>
        /// The paths of the files asked for, oldest first.
        /// </summary>
        public static IReadOnlyCollection<string> Opened => _opened;

        public static Task<bool> OpenAsync(OpenFileRequest request)
        {
            _opened.Enqueue(request.File.FullPath);
            return Task.FromResult(true);
        }
    }
}
