using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;

namespace Eltaria.Mobile.Common.Models.Upload
{
    /// <summary>
    /// The outcome of an upload and the description of the media it stored.
    /// </summary>
    public class UploadTaskResult
    {
        public UploadTaskResult()
        {
        }

        public UploadTaskResult(bool success, SubmittedMediaDescription mediaDescription)
        {
            Success = success;
            MediaDescription = mediaDescription;
        }

        public bool Success { get; set; }

        public SubmittedMediaDescription MediaDescription { get; set; }
    }
}
