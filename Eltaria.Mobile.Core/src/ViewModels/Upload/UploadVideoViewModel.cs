/*
 * Pairs a picked video with an UploadImageViewModel for its thumbnail, and starts both uploads
 * through the upload client's background path. The constructor derives the thumbnail's MediaInfos
 * from the video's, reusing its OpenableData under a jpg name. UploadAsync fills in a missing
 * thumbnail image, starts the thumbnail upload, then starts the video upload. Neither upload is
 * awaited, so results arrive only through the callbacks passed in.
 */
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Newtonsoft.Json;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Upload
{
    public class UploadVideoViewModel : BaseViewModel, ISelectableViewModel, IUploadableMedia
    {
        /// <summary>
        /// Created in the constructor; UploadAsync reads it without a null check.
        /// </summary>
        private UploadImageViewModel _thumbnail;
        public UploadImageViewModel Thumbnail
        {
            get { return _thumbnail; }
            set { SetProperty(ref _thumbnail, value); }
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

        private ICancelImagePickingViewModel _parent;
        [JsonIgnore]
        public ICancelImagePickingViewModel Parent
        {
            get { return _parent; }
            set { SetProperty(ref _parent, value); }
        }

        private bool _needsUpload;
        public bool NeedsUpload
        {
            get { return _needsUpload; }
            set { SetProperty(ref _needsUpload, value); }
        }

        private MediaStyleSdo _type;
        public MediaStyleSdo Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value); }
        }

        private MediaInfos _mediaInfos;
        public MediaInfos MediaInfos
        {
            get { return _mediaInfos; }
            set { SetProperty(ref _mediaInfos, value); }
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

        private UploadMetadatas _prepareUploadDatas;
        [JsonIgnore]
        public UploadMetadatas PrepareUploadDatas
        {
            get { return _prepareUploadDatas; }
            set { SetProperty(ref _prepareUploadDatas, value); }
        }

        public UploadVideoViewModel(ICancelImagePickingViewModel parent, MediaInfos mediaInfos, MediaStyleSdo type)
        {
            Parent = parent;
            NeedsUpload = true;
            Type = type;

            MediaInfos = mediaInfos;

            // The thumbnail is marked as video media, so its OpenAsync uses OpenVideoThumbmail,
            // and its background upload skips it while its Image is null.
            Thumbnail = new UploadImageViewModel(
                parent, 
                new MediaInfos
                {
                        Filename = "thumbnail_" + System.IO.Path.GetFileNameWithoutExtension(MediaInfos.Filename) + ".jpg",
                        MediaType = MediaCenterType.video,
                        OpenableData = mediaInfos.OpenableData,
                        Extension = ".jpg"
                },
                MediaStyleSdo.VideoThumbnail);
        }

        public Task UploadAsync(
            BaseViewModel vm,
            bool isShareable,
            System.Action<UploadTaskResult> successAction,
            System.Action<UploadTaskResult> thumbnailSuccessAction,
            System.Action failAction)
        {
            // Without an image, the thumbnail's UploadFromBackgroundAsync would return without
            // uploading, so its MediaInfos.Path is used as the image when no preview was opened.
            if (Thumbnail.Image == null)
            {
                Thumbnail.Image = Thumbnail.MediaInfos.Path;
            }

            // The thumbnail goes up as UploadType.Other. failAction is shared with the video
            // upload, so it may be called for either one.
            Thumbnail.UploadFromBackgroundAsync(UploadType.Other, isShareable, thumbnailSuccessAction, failAction);

            // Started right after the thumbnail call returns; this method returns before either
            // upload finishes.
            UploadVideoAsync(vm, isShareable, successAction, failAction);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes vm, not this, to the upload client as the model being uploaded. With no
        /// MediaInfos nothing starts and no callback is called.
        /// </summary>
        private Task UploadVideoAsync(
            BaseViewModel vm,
            bool isShareable,
            System.Action<UploadTaskResult> successAction,
            System.Action failAction)
        {
            if (MediaInfos == null)
            {
                return Task.CompletedTask;
            }

            XService.Instance.UploadClient.UploadMediaFromBackgroundAsync(vm,
                MediaInfos, UploadType.Other, successAction, failAction, isShareable);

            return Task.CompletedTask;
        }
    }
}
