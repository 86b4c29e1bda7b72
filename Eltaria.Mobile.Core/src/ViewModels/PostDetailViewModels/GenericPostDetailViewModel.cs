using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// The generic post detail: the post detail screen, seen under the names its action bar and
    /// its views read (the post, its like state, the send-to-chat button, likes and attached files
    /// commands).
    /// </summary>
    public class GenericPostDetailViewModel : PostDetailV2ViewModel
    {
        /// <summary>
        /// State of the translate button: shown or not, and pulsing while the translation loads.
        /// </summary>
        public class TranslateButtonVisibility
        {
            public TranslateButtonVisibility(bool shouldShowButton, bool isTranslationLoading)
            {
                ShouldShowButton = shouldShowButton;
                IsTranslationLoading = isTranslationLoading;
            }

            public bool ShouldShowButton { get; }

            public bool IsTranslationLoading { get; }
        }

        public IMvxAsyncCommand LikeUnlikeCommand => new MvxAsyncCommand(DoLikeUnlike);

        public IMvxAsyncCommand ShowLikesCommand => new MvxAsyncCommand(DoShowLikes);

        public IMvxAsyncCommand ShowAttachedFilesViewModelCommand => ShowAttachedFilesCommand;

        public EltariaPostSdo ThePost => ThePostMoblock?.Post;

        /// <summary>
        /// The post whose content the screen shows (its title heads the page).
        /// </summary>
        public EltariaPostSdo PostContent => ThePost;

        /// <summary>
        /// The user has reacted to the post, whatever the reaction.
        /// </summary>
        public bool PostIsLiked => SocialActionButtonsViewModel?.Reactions?.MyReactionType != null;

        /// <summary>
        /// The post can be sent in a chat only where the company has chat.
        /// </summary>
        public bool ShouldDisplaySendToChatButton => EltariaApp.Instance.CurrentCompanyParameters?.IsChatEnabled == true;

        public bool ShouldDisplayPodcastBtn => ThePostMoblock?.ShouldDisplayPodcastBtn == true;

        private Task DoLikeUnlike()
        {
            return SocialActionButtonsViewModel?.LikeUnlikeCommand.ExecuteAsync() ?? Task.CompletedTask;
        }

        private Task DoShowLikes()
        {
            return SocialActionButtonsViewModel?.Reactions?.ShowReactionsDetailCommand.ExecuteAsync() ?? Task.CompletedTask;
        }
    }
}
