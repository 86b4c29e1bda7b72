/*
 * Shows a single media item whose navigation parameters carry either a post serialized as JSON or
 * a plain media URL. PrepareImpl stores the parameters, and Initialize then reads them. With a
 * post, it deserializes the post and picks an audio or video URL from its first embedded or native
 * player. Otherwise it copies the plain URL into MediaUrl. The bottom navigation is hidden each
 * time the view appears, and a command reports the result of a save as a toast.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public class MediaDetailViewModel : BaseViewModel<MediaDetailViewModel.MediaNavigation>
    {
        #region Fields
        private string _audioVideoUrl;
        private EltariaPostSdo _thePost;
        private string _mediaUrl;
        /// <summary>
        /// Filled by PrepareImpl and read by InitializeLogic, so PrepareImpl must run first; if it
        /// has not, the null access throws inside the try and goes to ManageViewModelException.
        /// </summary>
        private MediaNavigation _navigation;
        #endregion

        #region View Lifecycle
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            DoViewAppeared();
        }
        #endregion

        #region Commands
        /// <summary>
        /// A new MvxCommand is built on every read of this property, so each binding holds its own
        /// instance.
        /// </summary>
        public IMvxCommand ReportSaveResultCommand
           => new MvxCommand<bool>(DoReportSaveResultCommand);
        #endregion

        #region Properties
        public string AudioVideoUrl { get => _audioVideoUrl; set => SetProperty(ref _audioVideoUrl, value); }
        public EltariaPostSdo ThePost { get => _thePost; set => SetProperty(ref _thePost, value); }
        public string MediaUrl { get => _mediaUrl; set => SetProperty(ref _mediaUrl, value); }
        #endregion


        #region Protected / public methods

        protected override void PrepareImpl(MediaNavigation parameter)
        {
            _navigation = parameter;
        }


        public override Task Initialize()
        {
            // All the work is synchronous, so the returned task has already completed.
            return InitializeLogic();
        }

        #endregion

        #region Private methods
        private void DoViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }


        private Task InitializeLogic()
        {
            try
            {
                // The post takes precedence: when it is present, MediaUrl stays unset, and in the
                // other branch AudioVideoUrl stays unset.
                if (_navigation.SerializedPost.IsNotNullOrWhiteSpace())
                {
                    ThePost = JsonConvert.DeserializeObject<EltariaPostSdo>(_navigation.SerializedPost);
                    SetAudioVideoUrl();
                }
               
                else
                {
                    MediaUrl = _navigation.MediaUrl;
                }
            }
            catch (Exception ex)
            {
                // A malformed JSON post or a missing navigation object ends up here, and
                // Initialize still reports completion.
                ManageViewModelException(ex);
            }

            return Task.CompletedTask;
        }

        private void SetAudioVideoUrl()
        {
            // Embedded players win over native ones, since the native list is checked only when
            // this test fails; the ?? false turns a null post or a null list into "none".
            if (ThePost?.EmbedMediaPlayers?.Safe().Any() ?? false)
            {
                var embedMedia = ThePost.EmbedMediaPlayers.Safe().FirstOrDefault();
                if (embedMedia != null)
                {
                    // An embedded player without a Provider still returns here, leaving
                    // AudioVideoUrl as it was instead of clearing it.
                    if (embedMedia.Provider != null)
                        AudioVideoUrl = embedMedia.EmbedUrl;

                    return;
                }
            }

            else if (ThePost?.NativeMediaPlayers?.Safe().Any() ?? false)
            {
                var nativePlayer = ThePost.NativeMediaPlayers.Safe().FirstOrDefault();
                if (nativePlayer != null)
                {
                    AudioVideoUrl = nativePlayer.EmbedMedia;
                    return;
                }
            }

            // Reached when neither list yields a first player, so bindings get an empty string
            // rather than null.
            AudioVideoUrl = string.Empty;
        }

        private void DoReportSaveResultCommand(bool resultOk)
        {
            // true shows an Info toast reading "File saved" and false shows an Error toast; both
            // use the long duration.
            if (resultOk)
                ToastMessagingService.Instance.SendToast(this,
                    Common.Models.ToastMessaging.ToastMessageType.Info,
                    "File saved",
                    MvxMsgToast.ToastLength.Long
                );
            else
                ToastMessagingService.Instance.SendToast(this,
                    Common.Models.ToastMessaging.ToastMessageType.Error,
                    "Error",
                    MvxMsgToast.ToastLength.Long
                );
        }
        #endregion

        #region Support classes
        /// <summary>
        /// Carries the post as a JSON string rather than as an object, and its private setters
        /// leave Create as the only way to fill it.
        /// </summary>
        public class MediaNavigation
        {
            public string SerializedPost { get; private set; }
            public string MediaUrl { get; private set; }


            public static MediaNavigation Create(
                string mediaUrl = null, EltariaPostSdo post = null)
            {
                // A null post becomes an empty string, which the whitespace check in
                // InitializeLogic treats as "no post", so the MediaUrl branch runs; Create and
                // InitializeLogic together make a JSON round trip of EltariaPostSdo.
                var serializedPost = post == null ? string.Empty : JsonConvert.SerializeObject(post);
                return new MediaNavigation
                {
                    SerializedPost = serializedPost,
                    MediaUrl = mediaUrl.ValueOrEmpty()
                };
            }
        }
        #endregion
    }
}
