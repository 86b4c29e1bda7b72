/*
 * Builds the display state for a profile feed entry about a user-generated post, either published
 * by the profile user or mentioning them. The constructor sets the image, relative date, avatar,
 * name and a published or mention label, then the video and audio flags. It then assigns the post
 * and picks the title fields by post kind, and for polls it reads the question and colours from
 * the post's poll data. The audio button is matched to the global player last, once Post is set.
 */
using System;
using System.Linq;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile;

public class UgcUserFeedViewModel : UserFeedViewModel
{
    private PostSocTypeSdo? _subType;

    private string _postDesc;
    private string _publishedLabel;
    
    private string _userImageUrl;
    private string _imageUrl;
    private string _dateLabel;
    private bool _isVideo;

    private string _pollColor;
    private string _pollButtonText;
    private string _pollTextColor;

    public PostSocTypeSdo? SubType
    {
        get => _subType;
        set => SetProperty(ref _subType, value);
    }

    public string PostDesc
    {
        get => _postDesc;
        set => SetProperty(ref _postDesc, value);
    }

    public string PublishedLabel
    {
        get => _publishedLabel;
        set => SetProperty(ref _publishedLabel, value);
    }
    

    public string UserImageUrl
    {
        get => _userImageUrl;
        set => SetProperty(ref _userImageUrl, value);
    }

    public string ImageUrl
    {
        get => _imageUrl;
        set => SetProperty(ref _imageUrl, value);
    }

    public string DateLabel
    {
        get => _dateLabel;
        set => SetProperty(ref _dateLabel, value);
    }

    public bool IsVideo
    {
        get => _isVideo;
        set => SetProperty(ref _isVideo, value);
    }

    public string PollColor
    {
        get => _pollColor;
        set => SetProperty(ref _pollColor, value);
    }

    public string PollButtonText
    {
        get => _pollButtonText;
        set => SetProperty(ref _pollButtonText, value);
    }

    public string PollTextColor
    {
        get => _pollTextColor;
        set => SetProperty(ref _pollTextColor, value);
    }

    public UgcUserFeedViewModel(PostUserFeedItemSdo item, string username, Guid userId)
        : base(item)
    {
        ImageUrl = item.Post?.GetImageUrl(TabMediaSize.FeedShare);

        DateLabel = item.CreatedAt.TimeAgoLocal();

        // On a mention, the avatar and name come from the post's creator and author rather than
        // the profile user. Without a post there is no avatar.
        if (item.Type == UserFeedItemTypeSdo.Mention)
        {
            UserImageUrl = item.Post != null ? ImageCdnService.Instance.GetUserProfileImage(item.Post.PostSocCreatorId, MediaSize.Medium) : null;
            UserName = !string.IsNullOrEmpty(item.DelegateUsrFullName) ? item.DelegateUsrFullName : item.Post?.PostSocAuthor;
            PublishedLabel = $"{string.Format(EmbeddedResources.User.TxtUgcMentionLabel, UserName)} • {DateLabel}";
        }
        else
        {
            // Outside mentions, a non-empty delegate full name wins over the profile user name,
            // and the avatar is always the profile user's.
            UserName = !string.IsNullOrEmpty(item.DelegateUsrFullName) ? item.DelegateUsrFullName : username;
            PublishedLabel = $"{EmbeddedResources.User.TxtUgcPublishLabel} {UserName} • {DateLabel}";
            UserImageUrl = ImageCdnService.Instance
                .GetUserProfileImage(userId, MediaSize.Medium);
        }

        IsVideo = item?.Post?.MediaList?.Any(m => m.Type == MediaGalleryItemType.Video) ?? false;

        IsAudio = (item?.Post?.HasAudio() == true || item?.Post?.MainAudio != null);
        
        // Assigned before the kind checks because the poll branch reads through the Post property,
        // and before UpdateAudioDatas, which needs the post's id.
        Post = item.Post;
        
        SubType = item.Post?.PostSocType;
        // A poll is handled here only when both PollInfos and FlashPollInfos exist; otherwise it
        // falls through to the generic branch and uses WallTitle and WallText.
        if (SubType == PostSocTypeSdo.poll && Post?.PollInfos != null && Post?.FlashPollInfos != null)
        {
            // The poll question becomes the title, and PostDesc is left unset in this branch.
            PostTitle = Post.FlashPollInfos.Question?.Text;

            PollColor = Post.PollInfos.TitleBackColor;
            PollTextColor = Post.PollInfos.TitleColor;
            PollButtonText = Post.PollInfos.ButtonText;
        }
        else if (SubType == PostSocTypeSdo.WallPost) // Get Wall Post
        {
            // Wall posts have no separate title, so their text becomes the title and the
            // description is emptied.
            PostTitle = item.Post?.WallText();
            PostDesc = string.Empty;
        }
        else // Get others Post
        {
            PostTitle = item.Post?.WallTitle();
            PostDesc = item.Post?.WallText();
        }

        UpdateAudioDatas();
    }
}
