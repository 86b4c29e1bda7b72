/*
 * Base view model for one profile feed entry, holding the item type from the constructor plus the
 * title, display name, post and audio state that subclasses fill in. Subclasses set Post and then
 * call UpdateAudioDatas so the play button reflects the app's global player. ShowPostCommand
 * reloads the post by id and opens its detail view, optionally starting on the comments.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile;

public class UserFeedViewModel : BaseViewModel
{
    private UserFeedItemTypeSdo _type;

    private string _postTitle;
    private string _userName;

    private EltariaPostSdo _post;
    private string _audioStateBtnText;
    private PodcastStateEnum _audioState;
    private bool _isAudio;

    /// <summary>
    /// Each read of the property builds a new command wrapping DoShowPost; the bool parameter
    /// chooses whether the detail view opens on its comments.
    /// </summary>
    public IMvxAsyncCommand<bool> ShowPostCommand
        => new MvxAsyncCommand<bool>(DoShowPost);

    public UserFeedItemTypeSdo Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    public string PostTitle
    {
        get => _postTitle;
        set => SetProperty(ref _postTitle, value);
    }

    public string UserName
    {
        get => _userName;
        set => SetProperty(ref _userName, value);
    }

    public EltariaPostSdo Post
    {
        get => _post;
        set => SetProperty(ref _post, value);
    }

    public string AudioStateBtnText
    {
        get => _audioStateBtnText;
        set => SetProperty(ref _audioStateBtnText, value);
    }

    public PodcastStateEnum AudioState
    {
        get => _audioState;
        set => SetProperty(ref _audioState, value);
    }

    public bool IsAudio
    {
        get => _isAudio;
        set => SetProperty(ref _isAudio, value);
    }

    public UserFeedViewModel(UserFeedItemSdo item)
    {
        Type = item.Type;
    }

    /// <summary>
    /// Does nothing when no post is set. Errors from loading or navigation are handed to
    /// ManageViewModelException.
    /// </summary>
    private async Task DoShowPost(bool shouldShowComments)
    {
        try
        {
            if (Post != null)
            {
                var req = await PostService.Instance.GetByIdAsync(Post.Id, CancellationToken);
                // A null result keeps the post already held, so navigation still goes ahead with
                // the feed's copy.
                if (req != null) Post = req;
                    
                // The callback passed here lets the detail service set IsBusy while the view is
                // opening.
                await PostDetailService.Instance.ShowDetail(
                    PostDetailNavigation.Create(
                        postMoblock: Post.ToPostMoblockViewModel(null, typeof(UserFeedViewModel)),
                        bookmarkInfos: new BookmarkViewModel(Post),
                        showCommentsOnStart: shouldShowComments),
                    a => IsBusy = a,
                    false,
                    CancellationToken
                );
            }
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// Maps the global player's current item to this entry's audio state and button label. Playing
    /// or Paused applies only when the player's PostId equals this post's id. No player item, no
    /// post, an empty post id, another post or any other state all give AwaitingPlay with the play
    /// label.
    /// </summary>
    public void UpdateAudioDatas()
    {
        var globalItem = XService.Instance.GlobalPlayerClient.GetCurrentGlobalPlayerLightItem();

        if (globalItem == null || Post == null || Post.Id == Guid.Empty)
        {
            AudioState = PodcastStateEnum.AwaitingPlay;
            AudioStateBtnText = PostStrings.TxtPlayPodcastBtnLabel;
            return;
        }

        if (globalItem.State == AudioSessionState.Playing && globalItem.PostId == Post.Id)
        {
            AudioStateBtnText = PostStrings.TxtPausePodcastBtnLabel;
            AudioState = PodcastStateEnum.Playing;
            return;
        }

        if (globalItem.State == AudioSessionState.Paused && globalItem.PostId == Post.Id)
        {
            AudioStateBtnText = PostStrings.TxtResumePodcastBtnLabel;
            AudioState = PodcastStateEnum.Paused;
            return;
        }

        AudioStateBtnText = PostStrings.TxtPlayPodcastBtnLabel;
        AudioState = PodcastStateEnum.AwaitingPlay;
    }
}
