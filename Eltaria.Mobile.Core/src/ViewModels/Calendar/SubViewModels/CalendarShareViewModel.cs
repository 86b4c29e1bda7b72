/*
 * Builds the calendar entry for a scheduled share from a content tile, a target network and
 * optional social account data. The constructor reads the preview image, multiphoto and video
 * flags from the tile's concrete type, then derives the title and the network label shown to the
 * user. ShouldDisplayCancelShare is recomputed on each read from ScheduledTime and the current
 * time.
 */
namespace Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels
{
    using System;
    using System.Linq;
    using DataObject.Content.Tiles;
    using DataObject.Content.Tiles.PostSocTiles;
    using DataObject.Content.Tiles.UserContents;
    using DataObject.Post.Schedule;
    using DataObject.PostScheduled;
    using DataObject.SocialNetwork;
    using Eltaria.Mobile.Common.Extensions;
    using MvvmCross.Commands;
    using Eltaria.Mobile.EmbeddedResources;
    using System.Runtime;

    public class CalendarShareViewModel : CalendarItemSubViewModel
    {
        private PostScheduledStateSdo _state;
        private Guid _eventId;
        private string _postTitle;
        private string _comment;
        private SocialNetworkNameSdo _shareTargetNetwork;
        private string _shareTargetNetworkLabel;

        /// <summary>
        /// tile must not be null: the switch skips a null tile, but the title lookup afterwards
        /// reads tile.Texts.
        /// </summary>
        public CalendarShareViewModel(Guid scheduleId, ContentTileSdo tile, SocialNetworkNameSdo targetNetwork, DateTime date, PostSchedulingSocialAccountDataSdo socialAccountData, string comment = null)
        {
            // Tile types not listed below leave the image and flag properties at their defaults.
            switch (tile)
            {
                case SocialNetworkContentTileSdo soc:
                    // Social network and poll tiles set only the first image, with no multiphoto
                    // or video flags.
                    ImageUrl = soc.Images.Safe().FirstOrDefault();
                    break;

                case UserPhotoVideoContentTileSdo ugcPhotoVideo:
                    ImageUrl = ugcPhotoVideo.Images.Safe().FirstOrDefault();
                    IsMultiphoto = ugcPhotoVideo.TotalImagesCount > 1;
                    // The label counts the images beyond the first, so 4 images give "+3"; it is
                    // set even for a single image ("+0"), where IsMultiphoto stays false.
                    IsMultiphotoLabel = "+" + (ugcPhotoVideo.TotalImagesCount - 1);
                    IsVideo = ugcPhotoVideo.HasVideo;
                    break;

                case UserPollContentTileSdo ugcPoll:
                    ImageUrl = ugcPoll.Images.Safe().FirstOrDefault();
                    break;

                case ForSharingContentTileSdo sharePhotoVideo:
                    ImageUrl = sharePhotoVideo.Images.Safe().FirstOrDefault();
                    IsMultiphoto = sharePhotoVideo.TotalImagesCount > 1;
                    IsMultiphotoLabel = "+" + (sharePhotoVideo.TotalImagesCount - 1);
                    IsVideo = sharePhotoVideo.HasVideo;
                    break;

                case UserExternalContentTileSdo ugcExternal:
                    ImageUrl = ugcExternal.Images.Safe().FirstOrDefault();
                    IsMultiphoto = ugcExternal.TotalImagesCount > 1;
                    IsMultiphotoLabel = "+" + (ugcExternal.TotalImagesCount - 1);
                    IsVideo = ugcExternal.HasVideo;
                    break;
            }

            EventId = scheduleId;
            // The ScheduledTime setter converts to local time again, which leaves an already-local
            // value unchanged.
            ScheduledTime = date.ToLocalTime();
            Comment = comment;
            // Falls back to the body text when the title is null or empty.
            PostTitle = string.IsNullOrEmpty(tile.Texts.Title) ? tile.Texts.Body : tile.Texts.Title;
            ShareTargetNetwork = targetNetwork;

            // EditoPost and none use the localized generic share label; any other network uses its
            // enum name with the first letter upper-cased.
            var customShareLabel = targetNetwork == SocialNetworkNameSdo.EditoPost || targetNetwork == SocialNetworkNameSdo.none ? Calendar.TxtShareLabel : targetNetwork.ToString().ToFirstLetterUpperCase();
            // The account's display name is used only when account data is present, the name is
            // non-empty and the account is a company page; a non-company account therefore shows
            // the network label.
            ShareTargetNetworkLabel = socialAccountData == null || string.IsNullOrEmpty(socialAccountData.DisplayName) || !socialAccountData.IsCompanyPage ? customShareLabel : socialAccountData.DisplayName;
        }

        public PostScheduledStateSdo State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        public Guid EventId
        {
            get => _eventId;
            set => SetProperty(ref _eventId, value);
        }

        public string PostTitle
        {
            get => _postTitle;
            set => SetProperty(ref _postTitle, value);
        }

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        public SocialNetworkNameSdo ShareTargetNetwork
        {
            get => _shareTargetNetwork;
            set => SetProperty(ref _shareTargetNetwork, value);
        }

        public string ShareTargetNetworkLabel
        {
            get => _shareTargetNetworkLabel;
            set => SetProperty(ref _shareTargetNetworkLabel, value);
        }

        /// <summary>
        /// Evaluated on each read; notifications for it are raised from the ScheduledTime setter
        /// and from CalendarItemViewModel.ShareVm.
        /// </summary>
        public bool ShouldDisplayCancelShare => ScheduledTime > DateTime.Now;

        /// <summary>
        /// Set by CalendarSubViewModel.CalendarItemsToViewmodels from the caller's cancel command.
        /// </summary>
        public IMvxAsyncCommand<Guid> CancelShareCommand { get; set; }
    }
}
