/*
 * Holds one failed content publication for display in a list, and lets the user edit, resend or
 * delete it. It keeps the stored publish message along with its title, description, dates,
 * channels, categories, type and media. From these it works out flags for the thumbnail, the media
 * count badge, the spinner, the progress bar and the buttons. The setters for Images, Video,
 * IsQueued and Progress raise change notifications for the computed properties that read them, so
 * bound views refresh. Editing and resending both set PublishMessage.IsFailed before they act, so
 * PublishMessage must be assigned before either command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Ugc.Article;
using Eltaria.Mobile.Core.ViewModels.Ugc.Idea;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;
using Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.FailedUGCs
{
    public class FailedUgcItemViewModel : MvxViewModel
    {
        private List<UploadImageViewModel> _images;

        public List<UploadImageViewModel> Images
        {
            get => _images;
            set
            {
                _images = value;
                // The thumbnail and both media-count properties read Images, so each is
                // re-announced here; without these calls the badge and thumbnail would keep their
                // old values.
                RaisePropertyChanged(() => Images);
                RaisePropertyChanged(() => ThumbnailImage);
                RaisePropertyChanged(() => MediaCount);
                RaisePropertyChanged(() => ShouldDisplayMediaCount);
            }
        }

        public UploadImageViewModel ThumbnailImage
        {
            get
            {
                // A video's thumbnail wins over any image; with no video and a null or empty image
                // list the result is null.
                if (Video != null)
                {
                    return Video.Thumbnail;
                }
                return Images?.FirstOrDefault();
            }
        }

        private UploadVideoViewModel _video;

        public UploadVideoViewModel Video
        {
            get => _video;
            set
            {
                _video = value;
                RaisePropertyChanged(() => Video);
                RaisePropertyChanged(() => ThumbnailImage);
                RaisePropertyChanged(() => MediaCount);
                RaisePropertyChanged(() => ShouldDisplayMediaCount);
            }
        }

        bool _shouldDisplayMediaIcon;

        public bool ShouldDisplayMediaIcon
        {
            get => _shouldDisplayMediaIcon;
            set
            {
                _shouldDisplayMediaIcon = value;
                RaisePropertyChanged(() => ShouldDisplayMediaIcon);
            }
        }

        /// <summary>
        /// True only when there is at least one item beyond the one shown as the thumbnail.
        /// </summary>
        public bool ShouldDisplayMediaCount => MediaCount > 0;

        public int MediaCount
        {
            get
            {
                // Counts the images plus one for a video, if present.
                var medianCount = (Images?.Count() ?? 0) + (Video != null ? 1 : 0);
                // Subtracts the thumbnail item but never goes below zero: 3 images and a video
                // give 4, then 3, shown as "+3"; a single image gives 0; no media gives 0 - 0 = 0.
                return medianCount - (medianCount - 1 >= 0 ? 1 : 0);
            }
        }

        public string MediaCountLabel
        {
            get
            {
                return "+" + MediaCount;
            }
        }

        private bool _isQueued;
        /// <summary>
        /// The setter re-announces all four display flags, since each depends on the queued state.
        /// </summary>
        public bool IsQueued
        {
            get => _isQueued;
            set
            {
                _isQueued = value;
                RaisePropertyChanged(() => IsQueued);
                RaisePropertyChanged(() => ShouldDisplayProgressSpiner);
                RaisePropertyChanged(() => ShouldDisplayButtons);
                RaisePropertyChanged(() => ShouldDisplayProgressBar);
                RaisePropertyChanged(() => ShouldDisplaySendBtn);
            }
        }

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                SetProperty(ref _title, value);
            }
        }

        private PublishUgcMessage _publishMessage;
        public PublishUgcMessage PublishMessage
        {
            get => _publishMessage;
            set
            {
                SetProperty(ref _publishMessage, value);
            }
        }

        private UploadProgressViewModel _progress;
        public UploadProgressViewModel Progress
        {
            get => _progress;
            set
            {
                _progress = value;
                RaisePropertyChanged(() => Progress);
                RaisePropertyChanged(() => ShouldDisplayProgressSpiner);
                RaisePropertyChanged(() => ShouldDisplayButtons);
                RaisePropertyChanged(() => ShouldDisplayProgressBar);
                RaisePropertyChanged(() => ShouldDisplaySendBtn);
            }
        }

        /// <summary>
        /// The three flags split the states: queued with no progress yet shows a spinner, and
        /// queued with live progress shows a bar. Not queued, with no progress or cancelled
        /// progress, shows the buttons. Queued with cancelled progress shows none of them.
        /// </summary>
        public bool ShouldDisplayProgressSpiner => IsQueued && Progress == null;

        public bool ShouldDisplayProgressBar => IsQueued && Progress != null && !Progress.IsCancelled;

        public bool ShouldDisplayButtons => !IsQueued && (Progress == null || Progress.IsCancelled);

        /// <summary>
        /// Send needs the buttons visible, and, when the media icon is on, a video whose media info
        /// has either openable data or a path; with the icon on and images only, send stays hidden.
        /// </summary>
        public bool ShouldDisplaySendBtn => ShouldDisplayButtons && (!ShouldDisplayMediaIcon || ShouldDisplayMediaIcon && Video != null && (Video.MediaInfos?.OpenableData != null || Video.MediaInfos?.Path != null));

        private string _desc;
        public string Desc
        {
            get => _desc;
            set
            {
                SetProperty(ref _desc, value);
            }
        }

        private bool _canShare;
        public bool CanShare
        {
            get => _canShare;
            set
            {
                SetProperty(ref _canShare, value);
            }
        }

        private DateTime? _publicationDateStart;
        public DateTime? PublicationDateStart
        {
            get => _publicationDateStart;
            set
            {
                SetProperty(ref _publicationDateStart, value);
            }
        }

        private DateTime? _publicationDateEnd;
        public DateTime? PublicationDateEnd
        {
            get => _publicationDateEnd;
            set
            {
                SetProperty(ref _publicationDateEnd, value);
            }
        }

        private Guid[] _channels;

        public Guid[] Channels
        {
            get => _channels;
            set
            {
                SetProperty(ref _channels, value);
            }
        }

        private Guid[] _categories;

        public Guid[] Categories
        {
            get => _categories;
            set
            {
                SetProperty(ref _categories, value);
            }
        }

        private UgcPublishType _type;
        public UgcPublishType Type
        {
            get => _type;
            set
            {
                SetProperty(ref _type, value);
            }
        }

        /// <summary>
        /// Each read of the property builds a new command instance around the same handler.
        /// </summary>
        public IMvxAsyncCommand CreateUgcCommand => new MvxAsyncCommand(DoCreateUgc);
        private async Task DoCreateUgc()
        {
            // Set before the type check, so the message is flagged even when Type matches none of
            // the branches and no navigation happens.
            PublishMessage.IsFailed = true;
            if (Type == UgcPublishType.media)
            {
                ICustomNavigationService navigationService = NavigationService.Instance;

                // The media editor needs the creation infos first; this call has no cancellation,
                // and if it throws, navigation never starts.
                var createInfos = await UserService.Instance.GetCreateContentInfos(System.Threading.CancellationToken.None);

                // Each branch opens the first step of the matching editor, passing this item and
                // the FailedUGCsViewModel type.
                await ((IMvxNavigationService)navigationService).Navigate<WriteContentStep1ViewModel, WriteContentStep1ViewModel.Navigation>(new WriteContentStep1ViewModel.Navigation(this, typeof(FailedUGCsViewModel), createInfos));
            }
            else if (Type == UgcPublishType.link)
            {
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareLinkStep1ViewModel, ShareLinkStep1ViewModel.Navigation>(new ShareLinkStep1ViewModel.Navigation(this, typeof(FailedUGCsViewModel)));
            }
            else if (Type == UgcPublishType.idea)
            {
                // The idea and quick poll navigation objects take the type first and the item
                // second, the reverse of the media and link ones.
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareIdeaStep1ViewModel, ShareIdeaStep1ViewModel.Navigation>(new ShareIdeaStep1ViewModel.Navigation(typeof(FailedUGCsViewModel), this));

            }
            else if (Type == UgcPublishType.quickpoll)
            {
                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareQuickPollStep1ViewModel, ShareQuickPollStep1ViewModel.Navigation>(new ShareQuickPollStep1ViewModel.Navigation(typeof(FailedUGCsViewModel), this));
            }
        }

        public IMvxCommand SendUgcCommand => new MvxCommand(DoSendUgc);
        private void DoSendUgc()
        {
            // Flags the message before republishing the same PublishMessage instance through the
            // app messenger.
            PublishMessage.IsFailed = true;
            EltariaMvxMessenger.Instance.Publish(PublishMessage, false);
        }

        public IMvxAsyncCommand RemoveUgcCommand => new MvxAsyncCommand(DoRemoveUgc);
        private async Task DoRemoveUgc()
        {
            // Shows a confirmation dialog with the localized delete prompt and yes/no labels, and
            // waits for its boolean result.
            var res = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, Services.Navigation.NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(
MyContent.TxtDeleteConfirmLabel,
Eltaria.Mobile.EmbeddedResources.Ui.TxtConfirmYesLabel,
Eltaria.Mobile.EmbeddedResources.Ui.TxtConfirmNoLabel, false, true));

            // A null result, or a false value, leaves the publication in place.
            if (res?.Value == true)
            {
                // Deletion is keyed only on the message id of the stored publish message.
                await UgcService.Instance.RemoveFailedUgcPublication(PublishMessage.MessageId);
            }
        }
    }
}
