// Stand-in for Xamarin.Essentials' FilePicker. There is no user to pick a file here: the files a
// host offers (Offer) are picked in turn; with none offered the pick is cancelled (null).
using System.Collections.Concurrent;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        private static readonly ConcurrentQueue<string> _offered = new ConcurrentQueue<string>();

        /// <summary>
        /// Puts up a file for the next pick.
        /// </summary>
        public static void Offer(string fullPath) => _offered.Enqueue(fullPath);

        public static Task<FileResult> PickAsync(PickOptions options = null)
            => Task.FromResult(_offered.TryDequeue(out var path) ? new FileResult(path) : null);
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; }

        /// <summary>
        /// Taken from the file's extension; application/octet-stream when it names none known.
        /// </summary>
        public string ContentType => Path.GetExtension(FullPath).ToLowerInvariant() switch
        {
            ".pdf" => "application/pdf",
            ".txt" => "text/plain",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".png" => "image/png",
            ".mp4" => "video/mp4",
            ".mp3" => "audio/mpeg",
            _ => "application/octet-stream"
        };

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }
}
