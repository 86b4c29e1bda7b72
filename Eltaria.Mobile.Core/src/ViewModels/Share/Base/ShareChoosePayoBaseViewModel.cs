/*
 * Bindable bases for the first share step, where the user chooses between reposting the post and
 * posting it as their own. The abstract class keeps the question and option labels, the two
 * preview sub-view-models, flags for Open Graph tags, repost image and preview loading, and
 * protected post and share-detail state for subclasses. The generic subclass adds MvvmCross typed
 * parameter passing by forwarding Prepare to PrepareImpl.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    public abstract class ShareChoosePayoOldBaseViewModel<TParam> : ShareChoosePayoBaseViewModel, IMvxViewModel<TParam>
        where TParam : class
    {

        /// <summary>
        /// Subclasses unpack the navigation parameter here.
        /// </summary>
        protected abstract void PrepareImpl(TParam parameter);

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }

    public abstract class ShareChoosePayoBaseViewModel : BaseViewModel
    {
        private bool _isFirstStep;
        private SocialNetworkNameSdo _targetNetwork;
        private string _shareQuestion;
        private string _repostLabel;
        private string _postAsYourOwnLabel;
        private bool _hasOgTags;
        private bool _repostHasImage;
        private PostSharePreviewViewModel _repostDisplay;
        private PostSharePreviewViewModel _postAsYourOwnDisplay;
        /// <summary>
        /// Signals that the posting-as-own preview is still loading, so views can show a busy state
        /// until a subclass clears it.
        /// </summary>
        private bool _postAsYourOwnPreviewLoading;
        /// <summary>
        /// Subclasses keep both the post and share-detail objects and their serialized string
        /// forms, which allows them to be passed on as text. ChannelId is nullable and raises no
        /// notification.
        /// </summary>
        protected EltariaPostSdo Post;
        protected string SerializedPost;
        protected string SerializedShareDetails;
        protected MobileShareDetailSdo ShareDetails;
        protected Guid? ChannelId;

        /// <summary>
        /// Both labels are read from embedded resources on every get. They never raise change
        /// notifications.
        /// </summary>
        public string NextLabel => EmbeddedResources.Share.NextLabel;
        public string CancelLabel => EmbeddedResources.Share.CancelShareButtonLabel;

        public bool IsFirstStep
        {
            get => _isFirstStep;
            set => SetProperty(ref _isFirstStep, value);
        }

        public SocialNetworkNameSdo TargetNetwork
        {
            get => _targetNetwork;
            set => SetProperty(ref _targetNetwork, value);
        }

        public string ShareQuestion
        {
            get => _shareQuestion;
            set => SetProperty(ref _shareQuestion, value);
        }

        public string RepostLabel
        {
            get => _repostLabel;
            set => SetProperty(ref _repostLabel, value);
        }

        public string PostAsYourOwnLabel
        {
            get => _postAsYourOwnLabel;
            set => SetProperty(ref _postAsYourOwnLabel, value);
        }

        public bool HasOgTags
        {
            get => _hasOgTags;
            set => SetProperty(ref _hasOgTags, value);
        }

        public bool RepostHasImage
        {
            get => _repostHasImage;
            set => SetProperty(ref _repostHasImage, value);
        }

        public PostSharePreviewViewModel RepostDisplay
        {
            get => _repostDisplay;
            set => SetProperty(ref _repostDisplay, value);
        }

        public PostSharePreviewViewModel PostAsYourOwnDisplay
        {
            get => _postAsYourOwnDisplay;
            set => SetProperty(ref _postAsYourOwnDisplay, value);
        }

        public bool PostAsYourOwnPreviewLoading
        {
            get => _postAsYourOwnPreviewLoading;
            set => SetProperty(ref _postAsYourOwnPreviewLoading, value);
        }
    }
}
