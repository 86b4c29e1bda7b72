/*
 * Backs one tab of a chat message's reaction details, listing the reactions of the single reaction
 * group handed in through navigation. The base class calls PrepareImpl with that group before
 * Initialize, which copies the group's reactions into a bindable collection. Title and
 * ReactionType are bindable values, but nothing in this class assigns them.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using System.Linq;
using System.Threading.Tasks;
// The chat message's reaction detail is Core's reaction detail (its chat navigation), so its groups and rows are Core's.
using ChatDialogMessageReactionDetailGroupViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailGroupViewModel;
using ChatDialogMessageReactionDetailItemViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailItemViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition
{
    public class ChatReactionsDetailTabViewModel : BaseViewModel<ChatReactionsDetailTabViewModel.Navigation>
    {
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        /// <summary>
        /// Reactions stays null when the group is missing or has no reactions, so views bound to it
        /// see null rather than an empty list.
        /// </summary>
        public override Task Initialize()
        {
            if (Nav.ReactionsGroup != null && Nav.ReactionsGroup.Reactions.Safe().Any())
            {
                // The collection is filled from the group's reactions at this point; later changes
                // to that source are not mirrored.
                Reactions = new MvxObservableCollection<ChatDialogMessageReactionDetailItemViewModel>(Nav.ReactionsGroup
                    .Reactions);
            }

            return Task.CompletedTask;
        }

        public Navigation Nav { get; set; }

        #region Fields

        private string _title;
        private ChatMessageReactionTypeSdo? _reactionType;
        private MvxObservableCollection<ChatDialogMessageReactionDetailItemViewModel> _reactions;

        #endregion
        #region Properties

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // SetProperty notifies only when the value actually changes.
                SetProperty(ref _title, value);
            }
        }

        public ChatMessageReactionTypeSdo? ReactionType
        {
            get
            {
                return _reactionType;
            }
            set
            {
                SetProperty(ref _reactionType, value);
            }
        }

        public MvxObservableCollection<ChatDialogMessageReactionDetailItemViewModel> Reactions
        {
            get
            {
                return _reactions;
            }
            set
            {
                SetProperty(ref _reactions, value);
            }
        }
        #endregion

        public class Navigation
        {
            public Navigation(
                ChatDialogMessageReactionDetailGroupViewModel reactionsGroup)
            {
                ReactionsGroup = reactionsGroup;
            }

            /// <summary>
            /// The group whose reactions this tab lists. It may be null, which Initialize
            /// tolerates.
            /// </summary>
            public ChatDialogMessageReactionDetailGroupViewModel ReactionsGroup { get; set; }
        }
    }
}
