/*
 * Uploads one file and then registers it with the media service, in two stages. The constructor
 * builds a SubmittedMediaDescription from the file's name and size and the media style.
 * UploadAsync sends the file through the upload client, copies the server's identifiers into that
 * same description, and finalizes the submission under a retry policy. On success, the finalized
 * short id is written back into FileInfos.FileId. A missing or failed upload result, or any
 * exception, yields null; otherwise the finalize response is returned as-is, so callers must check
 * its own success.
 */
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Upload
{
    public class UploadFileViewModel : BaseViewModel
    {
        private SubmittedMediaDescription _fileDescription;
        public SubmittedMediaDescription FileDescription
        {
            get { return _fileDescription; }
            set { SetProperty(ref _fileDescription, value); }
        }

        private MediaStyleSdo _type;
        public MediaStyleSdo Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value); }
        }

        private FileInfos _fileInfos;
        public FileInfos FileInfos
        {
            get { return _fileInfos; }
            set { SetProperty(ref _fileInfos, value); }
        }

        public UploadFileViewModel(FileInfos fileInfos, MediaStyleSdo type)
        {
            FileInfos = fileInfos;
            Type = type;

            // Created once here and later filled in place by UploadAsync, so it must exist before
            // UploadAsync runs.
            FileDescription = new SubmittedMediaDescription
            {
                OriginalFileName = fileInfos.Filename,
                Type = Type,
                FileSize = fileInfos.Size
            };
        }

        public async Task<FinalizeMediaSubmissionResponse> UploadAsync(CancellationToken ct, UploadType uploadType, System.Guid acknowledgmentId)
        {
            try
            {
                var uploadResult = await XService.Instance.UploadClient.UploadFileAsync(ct, FileInfos, uploadType, acknowledgmentId);
                
                // The checks run left to right, so MediaDescription is only read once the result
                // is known to be non-null and successful.
                if (uploadResult == null
                    || !uploadResult.Success
                    || uploadResult.MediaDescription == null)
                {
                    return null;
                }

                // These three server-assigned values are what FinalizeMediaSubmissionAsync needs
                // to match the uploaded bytes to this description.
                FileDescription.TechnicalFileName = uploadResult.MediaDescription.TechnicalFileName;
                FileDescription.MediaId = uploadResult.MediaDescription.MediaId;
                FileDescription.UploadInfos = uploadResult.MediaDescription.UploadInfos;
                FileDescription.ShouldConvertAudioToMP3 = FileInfos.ShouldConvertAudioToMP3;

                var finalizeResult = await RetryPolicyHelper.GetStandardWithFallback<FinalizeMediaSubmissionResponse>(3, 5)
                    .ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(FileDescription));

                // A null response or null Media leaves FileInfos.FileId unchanged.
                if (finalizeResult?.Media != null)
                {
                    FileInfos.FileId = finalizeResult.Media.Short;
                }

                return finalizeResult;
            }
            catch (System.Exception e)
            {
                // Exceptions from either stage are logged under this tag and reported to the
                // caller as null, not thrown.
                AppLogger.Instance.TrackException("UploadAsync", e);
                return null;
            }
        }
    }
}
