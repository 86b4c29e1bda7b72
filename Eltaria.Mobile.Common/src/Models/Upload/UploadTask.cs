using System.Threading.Tasks;

namespace Eltaria.Mobile.Common.Models.Upload
{
    /// <summary>
    /// An image upload under way: the resized image is there at once, the upload's outcome once
    /// Task completes.
    /// </summary>
    public class UploadTask
    {
        public UploadTask(Task<UploadTaskResult> task, ResizedImage resizedImage)
        {
            Task = task;
            ResizedImage = resizedImage;
        }

        public Task<UploadTaskResult> Task { get; }

        public ResizedImage ResizedImage { get; }
    }
}
