/*
 * Holds one image, or a video thumbnail, for the upload screens, from picking through preview to
 * upload and finalization. Constructors built from local MediaInfos set NeedsUpload to true; those
 * built from a URL, a short id or a MediaSdo set it to false and point Image at an existing
 * picture. OpenAsync decodes and resizes the local media into Image and rebuilds MediaDescription.
 * UploadAsync then uploads Image, copies the server identifiers into MediaDescription and
 * finalizes it. OpenAndUploadAsync does the resize and upload in one client call, and
 * UploadFromBackgroundAsync hands the work to the upload client and reports through callbacks.
 * Image holds either a URL string or the image object produced by resizing.
 */
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.IndexableDatas;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Search;
using DiacriticsSharpDotNet;
using Newtonsoft.Json;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.MediaLibrary;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Services.MediaCenter;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Upload
{
    public class UploadImageViewModel : BaseViewModel, ISelectableViewModel, IUploadableMedia
    {
        /// <summary>
        /// A string from the URL and short-id constructors, or ResizedImage.Image after OpenAsync,
        /// CheckVideoImage or OpenAndUploadAsync.
        /// </summary>
        private object _image;
        public object Image
        {
            get { return _image; }
            set { SetProperty(ref _image, value); }
        }

        // Newtownsoft.Json check if image is a string, this prevent to serialize the image (IVector)
        public bool ShouldSerializeImage()
        {
            // Example: a CDN URL string is written to JSON; a resized image object is left out.
            return Image is string;
        }

        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set { SetProperty(ref _selected, value); }
        }

        private int _order;
        public int Order
        {
            get { return _order; }
            set { SetProperty(ref _order, value); }
        }

        private SubmittedMediaDescription _mediaDescription;
        public SubmittedMediaDescription MediaDescription
        {
            get { return _mediaDescription; }
            set { SetProperty(ref _mediaDescription, value); }
        }

        private bool _isFromEdit;
        public bool IsFromEdit
        {
            get { return _isFromEdit; }
            set { SetProperty(ref _isFromEdit, value); }
        }

        private ICancelImagePickingViewModel _parent;
        [JsonIgnore]
        public ICancelImagePickingViewModel Parent
        {
            get { return _parent; }
            set { SetProperty(ref _parent, value); }
        }

        /// <summary>
        /// OpenAndUploadAsync returns at once when this is false.
        /// </summary>
        private bool _needsUpload;
        public bool NeedsUpload
        {
            get { return _needsUpload; }
            set { SetProperty(ref _needsUpload, value); }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        private bool _isSelecting;
        public bool IsSelecting
        {
            get { return _isSelecting; }
            set { SetProperty(ref _isSelecting, value); }
        }

        private MediaStyleSdo _type;
        public MediaStyleSdo Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value); }
        }

        private MediaContentTypeSdo _contentType;
        public MediaContentTypeSdo ContentType
        {
            get { return _contentType; }
            set { SetProperty(ref _contentType, value); }
        }

        private string _shortId;
        public string ShortId
        {
            get { return _shortId; }
            set { SetProperty(ref _shortId, value); }
        }

        private MediaInfos _mediaInfos;
        public MediaInfos MediaInfos
        {
            get { return _mediaInfos; }
            set { SetProperty(ref _mediaInfos, value); }
        }

        private string _mediaKey;
        public string MediaKey
        {
            get { return _mediaKey; }
            set { SetProperty(ref _mediaKey, value); }
        }

        private UploadMetadatas _prepareUploadDatas;
        [JsonIgnore]
        public UploadMetadatas PrepareUploadDatas
        {
            get { return _prepareUploadDatas; }
            set { SetProperty(ref _prepareUploadDatas, value); }
        }

        public UploadImageViewModel() { }

        public UploadImageViewModel(ICancelImagePickingViewModel parent, string imageUrl, MediaStyleSdo type)
        {
            Image = imageUrl;
            Parent = parent;
            NeedsUpload = false;
            Order = 0;
            Type = type;
        }
        
        public UploadImageViewModel(
            string shortId, 
            MediaStyleSdo type,
            long? height = null, 
            long? width = null)
        {
            // Points Image at the CDN copy at VideoThumbnailMiddle size, so nothing needs to be
            // uploaded.
            Image = ImageCdnService.GetMediaUrlFromShortId(shortId, MediaSize.VideoThumbnailMiddle);
            NeedsUpload = false;
            Order = 0;
            Type = type;

            // Dimensions are recorded only when both are given; otherwise MediaDescription stays
            // null. The casts narrow long to int.
            if(height.HasValue && width.HasValue)
            {
                MediaDescription = 
                    new SubmittedMediaDescription
                    {
                        Attributes = new SubmittedMediaAttributes
                        {
                            Height = (int)height.Value, 
                            Width = (int)width.Value
                        }
                    };
            }
        }

        /// <summary>
        /// Used for media that already exist when editing: IsFromEdit is true and Order defaults to
        /// 1, where the other constructors default to 0.
        /// </summary>
        public UploadImageViewModel(ICancelImagePickingViewModel parent, string imageUrl, SubmittedMediaDescription mediaDescription, MediaStyleSdo type, int order = 1)
        {
            Image = imageUrl;
            MediaDescription = mediaDescription;
            Parent = parent;
            IsFromEdit = true;
            NeedsUpload = false;
            Order = order;
            Type = type;
        }

        public UploadImageViewModel(ICancelImagePickingViewModel parent, MediaInfos mediaInfos, MediaStyleSdo type, int order = 0)
        {
            MediaInfos = mediaInfos;
            Parent = parent;
            IsFromEdit = false;
            NeedsUpload = true;
            Order = order;
            Type = type;
        }

        public UploadImageViewModel(MediaInfos mediaInfos, MediaStyleSdo type)
        {
            MediaInfos = mediaInfos;
            NeedsUpload = true;
            Type = type;
        }
        
        /// <summary>
        /// Uses the smaller Thumbnail size and sets neither Type nor Order.
        /// </summary>
        public UploadImageViewModel(MediaSdo media)
        {
            NeedsUpload = false;

            Image = ImageCdnService.GetMediaUrlFromShortId(media.Short, MediaSize.Thumbnail);
            ShortId = media.Short;
        }

        /// <summary>
        /// Sets ContentType rather than Type, so Type keeps its default and any description built
        /// later from it carries that default.
        /// </summary>
        public UploadImageViewModel(MediaInfos mediaInfos, MediaContentTypeSdo type)
        {
            MediaInfos = mediaInfos;
            NeedsUpload = true;
            ContentType = type;
        }

        /// <summary>
        /// Same as the short-id constructor above, except that it sets ContentType instead of Type.
        /// </summary>
        public UploadImageViewModel(
            string shortId,
            MediaContentTypeSdo type,
            long? height = null,
            long? width = null)
        {
            Image = ImageCdnService.GetMediaUrlFromShortId(shortId, MediaSize.VideoThumbnailMiddle);
            NeedsUpload = false;
            Order = 0;
            ContentType = type;

            if (height.HasValue && width.HasValue)
            {
                MediaDescription =
                    new SubmittedMediaDescription
                    {
                        Attributes = new SubmittedMediaAttributes
                        {
                            Height = (int)height.Value,
                            Width = (int)width.Value
                        }
                    };
            }
        }

        /// <summary>
        /// Only video and picture media types produce a preview. Any other type, or a null
        /// MediaInfos, just toggles IsLoading and returns. Task.Run keeps the decoding work off the
        /// calling thread.
        /// </summary>
        public async Task OpenAsync()
        {
            IsLoading = true;
            ResizedImage resizedImage = null;
            
            if(MediaInfos?.MediaType is MediaCenterType.video)
            {
                resizedImage = await Task.Run(() => XService.Instance.UploadClient.OpenVideoThumbmail(MediaInfos));
            }
            else if(MediaInfos?.MediaType is MediaCenterType.picture)
            {
                resizedImage = await Task.Run(() => XService.Instance.UploadClient.GetResizedImage(MediaInfos));
            }

            IsLoading = false;

            if (resizedImage == null) return;

            Image = resizedImage.Image;

            // Keeps a MediaId assigned by an earlier pass, so reopening does not lose it; with no
            // earlier description it stays Guid.Empty.
            var oldId = System.Guid.Empty;

            if (MediaDescription != null)
            {
                oldId = MediaDescription.MediaId;
            }

            // The description is replaced, not updated, so TechnicalFileName and UploadInfos from
            // an earlier upload are dropped, and only MediaId carries over.
            MediaDescription =
                new SubmittedMediaDescription
                {
                    OriginalFileName = MediaInfos.Filename,
                    Type = Type,
                    FileSize = MediaInfos.Size,
                    Attributes = new SubmittedMediaAttributes
                    {
                        Width = resizedImage.FinalWidth,
                        Height = resizedImage.FinalHeight
                    },
                    MediaId = oldId
                };

            
        }

        /// <summary>
        /// Steps run in order: make sure Image is usable, upload it, copy the server identifiers
        /// into the existing MediaDescription, then finalize under the retry policy.
        /// MediaDescription must already be set, by OpenAsync or a constructor, because it is
        /// modified rather than created here.
        /// </summary>
        public async Task<bool> UploadAsync(CancellationToken ct, UploadType uploadType, bool isShareable)
        {
            try
            {
                if (!await CheckVideoImage())
                {
                    return false;
                }

                var uploadResult = await XService.Instance.UploadClient.UploadMediaAsync(ct, Image, this, MediaInfos, uploadType);

                if (uploadResult == null 
                    || !uploadResult.Success 
                    || uploadResult.MediaDescription == null)
                {
                    // *** Si la video n'a pas de thumbnail, ce n'est pas grave.
                    return MediaInfos.MediaType == MediaCenterType.video;
                }

                MediaDescription.TechnicalFileName = uploadResult.MediaDescription.TechnicalFileName;
                MediaDescription.MediaId = uploadResult.MediaDescription.MediaId;
                MediaDescription.UploadInfos = uploadResult.MediaDescription.UploadInfos;
                // IsShareable is set on the description only here, just before finalizing.
                MediaDescription.IsShareable = isShareable;

                var finalizeResult = await RetryPolicyHelper.GetStandardWithFallback<
                        FinalizeMediaSubmissionResponse>(3, 5)
                    .ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(MediaDescription));
                
                // ShortId is set from the finalized media, which is what the MediaSdo and short-id
                // constructors otherwise supply.
                ShortId = finalizeResult.Media.Short;

                return finalizeResult.Success;
            }
            catch (System.Exception e)
            {
                // Any exception is logged and reported as false, so callers see a failed upload
                // rather than an exception.
                AppLogger.Instance.TrackException("UploadAsync", e);
                return false;
            }
        }

        /// <summary>
        /// Runs synchronously. The client call is not awaited, so the returned task completes at
        /// once and the outcome is known only through successAction or failedAction.
        /// </summary>
        public Task UploadFromBackgroundAsync(
            UploadType uploadType,
            bool isShareable,
            System.Action<UploadTaskResult> successAction,
            System.Action failedAction)
        {
            try
            {
                // A video thumbnail with no Image is skipped, and this method invokes neither
                // callback.
                if (MediaInfos.MediaType is MediaCenterType.video && Image == null)
                {
                    return Task.CompletedTask;
                }

                XService.Instance.UploadClient.UploadMediaFromBackgroundAsync(this, MediaInfos, uploadType, successAction, failedAction, isShareable);


                return Task.CompletedTask;
            }
            catch (System.Exception e)
            {
                AppLogger.Instance.TrackException("UploadFromBackgroundAsync", e);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Unlike the other upload methods, this one rethrows after logging, and it resets
        /// IsLoading on both paths. The default 3840 by 2160 limit is passed to the client as the
        /// largest resized size.
        /// </summary>
        public async Task OpenAndUploadAsync(CancellationToken ct, UploadType uploadType, System.Guid? acknowledgmentId = null, int maxWidth=3840, int maxHeight = 2160)
        {
            try
            {
                if(!NeedsUpload)
                {
                    return;
                }

                IsLoading = true;

                var uploadResult =
                    await Task.Run(() => XService.Instance.UploadClient.OpenAndUploadImage(ct, MediaInfos, uploadType, acknowledgmentId, maxWidth, maxHeight));

                // Image is set as soon as resizing finishes, before the upload task is awaited, so
                // the preview shows while the upload continues.
                Image = uploadResult.ResizedImage.Image;
               
                var uploadTaskResult = await uploadResult.Task;

                // The description from the upload replaces the current one, and the local name,
                // size attributes and Type are then added to it. Unlike OpenAsync, no earlier
                // MediaId is kept.
                MediaDescription = uploadTaskResult.MediaDescription;
                MediaDescription.OriginalFileName = MediaInfos.Filename;
                MediaDescription.Attributes = new SubmittedMediaAttributes
                {
                    Height = uploadResult.ResizedImage.FinalHeight,
                    Width = uploadResult.ResizedImage.FinalWidth
                };
                MediaDescription.Type = Type;

                IsLoading = false;
            }
            catch (System.Exception e)
            {
                AppLogger.Instance.TrackException(e);
                IsLoading = false;
                throw;
            }
        }

        /// <summary>
        /// On iOS, non-video media are resized again, with false as the second argument, and
        /// replace Image before upload. The result is false only for a video whose Image is still
        /// null.
        /// </summary>
        private async Task<bool> CheckVideoImage()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos 
                && MediaInfos.MediaType != MediaCenterType.video)
            {
                var resizedImage = await XService.Instance.UploadClient.GetResizedImage(MediaInfos, false);

                Image = resizedImage.Image;
            }

            if (MediaInfos.MediaType == MediaCenterType.video && Image == null)
            {
                return false;
            }

            return true;
        }
    }
}
