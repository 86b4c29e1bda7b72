using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Comment;
using Eltaria.DataObject.Post.Likes;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.PostComments;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.EmbeddedResources;

using MvvmCross.Commands;

namespace Eltaria.Mobile.Core.ViewModels.Reactions;

/// <summary>
/// Shows who reacted to a comment, post or chat message. Each reaction type gets its own group and
/// filter, and one extra "all" group and filter go first when anything was returned.
/// </summary>
public class CustomReactionDetailViewModel
    : BaseViewModel<CustomReactionDetailViewModel.Navigation>
{
    #region Variables

    private bool _isLoaded = false;
    private SocObservableCollection<CustomReactionDetailGroupViewModel> _reactions;
    private SocObservableCollection<CustomReactionDetailFilterViewModel> _filters;

    /// <summary>
    /// Set in PrepareImpl, which runs before Initialize, so InitializeLogic can read it without a
    /// null check.
    /// </summary>
    Navigation _nav;
    #endregion

    #region Constructor

    public CustomReactionDetailViewModel() { }

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    #endregion

    #region Commands

    /// <summary>
    /// Instance of a command needed to go to the public profile of a user
    /// </summary>
    public IMvxAsyncCommand<Guid> GoToPublicProfileCommand
    {
        get
        {
            return new MvxAsyncCommand<Guid>(DoGoToPublicProfile);
        }
    }

    /// <summary>
    /// Instance of a command needed to select the filter from the reaction dialog view
    /// </summary>
    public IMvxAsyncCommand<CustomReactionDetailFilterViewModel> SelectFilterCommand
    {
        get
        {
            return new MvxAsyncCommand<CustomReactionDetailFilterViewModel>(SelectFilter);
        }
    }
    #endregion


    #region Properties

    /// <summary>
    /// Determine if all the data has been loaded for the view model.
    /// </summary>
    public bool IsLoaded
    {
        get => _isLoaded;
        set => SetProperty(ref _isLoaded, value);
    }

    /// <summary>
    /// Gets or sets the reactions list. It is a collection of the CustomReactionsDetailGroupedListItemViewModel
    /// each one containing the grouped reactions by type [like, love etc.]
    /// </summary>
    public SocObservableCollection<CustomReactionDetailGroupViewModel> Reactions
    {
        get { return _reactions; }
        set { SetProperty(ref _reactions, value); }
    }
    /// <summary>
    /// Gets or sets the filters list. It is a collection of all the filters from which 
    /// the all reaction can be see individually when clicking on each filter
    /// </summary>
    public SocObservableCollection<CustomReactionDetailFilterViewModel> Filters
    {
        get { return _filters; }
        set { SetProperty(ref _filters, value); }
    }

    /// <summary>
    /// List of all the reactions types mixed
    /// </summary>
    private CustomReactionDetailGroupViewModel _allReactions = new()
    {
        Reactions = new SocObservableCollection<CustomReactionDetailItemViewModel>(),
        GroupType = null
    };
    #endregion

    #region Navigation
    /// <summary>
    /// Parameters list that need to transfer to this view from its previuos view
    /// </summary>
    public class Navigation
    {
        /// <summary>
        /// Post or comment construtor 
        /// </summary>
        /// <param name="commentId"></param>
        public Navigation(Guid? commentId, Guid? postId)
        {
            CommentId = commentId;
            PostId = postId;
        }

        /// <summary>
        /// Chat constructor
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="groupKey"></param>
        /// <param name="groupId"></param>
        public Navigation(Guid messageId, PushGroupKeySdo groupKey, Guid groupId)
        {
            MessageId = messageId;
            GroupKey = groupKey;
            GroupId = groupId;
        }

        /// <summary>
        /// Chat message id
        /// </summary>
        public Guid? MessageId { get; set; }
        /// <summary>
        /// Chat group key
        /// </summary>
        public PushGroupKeySdo GroupKey { get; set; }
        /// <summary>
        /// Chat group ID
        /// </summary>
        public Guid? GroupId { get; set; }

        /// <summary>
        /// Comment ID
        /// </summary>
        public Guid? CommentId { get; set; }
        /// <summary>
        /// Post Id
        /// </summary>
        public Guid? PostId { get; set; }
    }

    protected override void PrepareImpl(Navigation parameter)
    {
        _nav = parameter;
    }

    #endregion

    #region Methods

    public async Task InitializeLogic()
    {
        try
        {
            IsLoaded = false;

            // New collections are created on each load, so the per-type groups and filters are
            // rebuilt rather than appended to.
            Reactions = new SocObservableCollection<CustomReactionDetailGroupViewModel>();
            Filters = new SocObservableCollection<CustomReactionDetailFilterViewModel>();

            var hasData = false;

            // Comment situation
            if (_nav.CommentId.HasValue)
            {
                var commentData = await PostCommentService.Instance.GetGroupedReactionsAsync(_nav.CommentId.Value, CancellationToken, forceRefresh: true);

                if (commentData.Any())
                {
                    hasData = true;
                    foreach (var reactionGroup in commentData.Safe())
                    {
                        InitReactions(reactionGroup.Users, reactionGroup.Type);
                    }
                }
            }
            else if (_nav.PostId.HasValue)
            {
                var postData = await PostService.Instance.GetGroupedReactionsAsync(_nav.PostId.Value, CancellationToken, forceRefresh: true);

                if (postData?.Any() == true)
                {
                    hasData = true;
                    foreach (var reactionGroup in postData.Safe())
                    {
                        InitReactions(reactionGroup.Users, reactionGroup.Type);
                    }
                }
            }
            else if (_nav.MessageId.HasValue)
            {
                // MessageId is only set by the chat constructor, which also always sets GroupId,
                // so GroupId.Value is present here. Unlike posts and comments, this request does
                // not force a refresh.
                var chatData = await ChatService.Instance.GetReactions(CancellationToken, new Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Chat.GetReactionsRequest
                {
                    Group = _nav.GroupKey,
                    GroupId = _nav.GroupId.Value,
                    MessageId = _nav.MessageId.Value
                }, forceRefresh: false);

                if (chatData?.Any() == true)
                {
                    hasData = true;
                    foreach (GroupedChatMessageReactionsWithUsersSdo reactionGroup in chatData.Safe())
                    {
                        InitReactions(reactionGroup.Users, reactionGroup.Type);
                    }
                }
            }


            // The "all" group and filter are inserted at index 0 after the per-type loop because
            // the total is only known once every group is filled. When nothing was returned, both
            // lists stay empty.
            if (hasData)
            {
                Reactions.Insert(0, _allReactions);

                // For example, 3 likes and 2 loves give this filter a ReactionsNumber of 5, and
                // the format string receives 5. It starts selected, while per-type filters start
                // unselected.
                Filters.Insert(0, new CustomReactionDetailFilterViewModel
                {
                    IsSelected = true,
                    ReactionsNumber = _allReactions.Reactions.Count,
                    ReactionType = null, // Null indicates all
                    Label = string.Format(ChatStrings.TxtAllReactionsFilterLabel, _allReactions.Reactions.Count)
                });
            }

            IsLoaded = true;
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
        finally
        {
            // Also set here so a failed load still ends in the loaded state.
            IsLoaded = true;
        }
    }

    /// <summary>
    /// Initialize the reactions group
    /// </summary>
    /// <param name="users"></param>
    /// <param name="reactionType"></param>
    private void InitReactions(List<UserLightSdo> users, PostAndCommentReactionTypeSdo reactionType)
    {

        SocObservableCollection<CustomReactionDetailItemViewModel> groupedReaction = new();

        foreach (var u in users.Safe())
        {
            var reactionViewModel = new CustomReactionDetailItemViewModel
            {
                ReactionType = reactionType,
                SenderFullname = u.FullName,
                UserId = u.Id,
                Parent = this,
                SenderImageUrl = ImageCdnService.Instance.GetUserProfileImage(u.Id, MediaSize.Large),
                SenderImageViewModel = new UserImageViewModel(u.Id, true, CloseReactionsDialog)
            };

            groupedReaction.Add(reactionViewModel);
            // The same instance goes into both collections, so changing an item is seen in its
            // type group and in "all".
            _allReactions.Reactions.Add(reactionViewModel);
        }

        // Add grouped configuration
        Reactions.Add(new CustomReactionDetailGroupViewModel
        {
            Reactions = groupedReaction,
            GroupType = reactionType
        });

        // Add filters
        Filters.Add(new CustomReactionDetailFilterViewModel
        {
            ReactionsNumber = groupedReaction.Count,
            ReactionType = reactionType,
            Label = groupedReaction.Count.ToString()
        });
    }

    /// <summary>
    /// Go to public profile vide
    /// </summary>
    /// <param name="userId">User profile Id</param>
    /// <returns></returns>
    public Task DoGoToPublicProfile(Guid userId)
    {
        return UserProfileService.Instance.ShowUserProfile(userId);
    }

    /// <summary>
    /// Select a filter
    /// </summary>
    /// <param name="filterViewModel">Filter view model</param>
    /// <returns>Task for async</returns>
    public Task SelectFilter(CustomReactionDetailFilterViewModel filterViewModel)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Close reactions dialog
    /// </summary>
    /// <returns>Task for async</returns>
    private Task CloseReactionsDialog()
    {
        return NavigationService.Instance.Close(this);
    }
    #endregion
}
