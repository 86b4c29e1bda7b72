/*
 * Builds the display state for a profile feed entry saying that a post was shared to a social
 * network, for either a personal or a company share item. Both constructors pass their item to the
 * base class and then send the same fields to Init. Init sets the user name, a share sentence
 * joined with a relative date, the title and description, the image, the avatar, and the video and
 * audio flags. It then stores the post and has the base class match the audio button to the global
 * player. Any exception inside Init is logged and skips the remaining assignments, leaving those
 * properties at their defaults.
 */
using System;
using System.Linq;
using MvvmCross.Commands;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile;

public class ShareUserFeedViewModel : UserFeedViewModel
{
    private PostSocTypeSdo? _subType;

    private string _postDesc;
    private string _pollTextColor;

    private string _sharedLabel;
    private string _imageUrl;
    private string _dateLabel;
    private bool _isVideo;
    private string _userImageUrl;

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

    public string PollTextColor
    {
        get => _pollTextColor;
        set => SetProperty(ref _pollTextColor, value);
    }

    public string SharedLabel
    {
        get => _sharedLabel;
        set => SetProperty(ref _sharedLabel, value);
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

    public string UserImageUrl
    {
        get => _userImageUrl;
        set => SetProperty(ref _userImageUrl, value);
    }

    public ShareUserFeedViewModel(ShareUserFeedItemSdo item, string username, Guid userId)
        : base(item)
    {
        Init(item.Post, userId, item.TargetNetwork, item.TotalActions, item.CreatedAt, username,
            item.DelegateUsrFullName);
    }

    public ShareUserFeedViewModel(CompanyShareUserFeedItemSdo item, string username, Guid userId)
        : base(item)
    {
        Init(item.Post, userId, item.TargetNetwork, item.TotalActions, item.CreatedAt, username,
            item.DelegateUsrFullName);
    }

    private void Init(EltariaPostSdo post, Guid userId, SocialNetworkNameSdo target, int totalActions,
        DateTime creationDate, string userName, string delegateUsrFullName)
    {
        try
        {
            // A non-empty delegate full name takes precedence over the profile user name, and the
            // chosen name feeds every share label below.
            UserName = (!string.IsNullOrEmpty(delegateUsrFullName)) ? delegateUsrFullName : userName;
            DateLabel = creationDate.TimeAgoLocal();

            // Looks up the display entry for the target network; no match, or a match with a blank
            // name, falls back to the label that omits the network.
            var network = SocialNetworksUtils.SocialNetworks()
                .FirstOrDefault(n => n.SocialNetworkNameSdo == target);

            if (network == null || string.IsNullOrEmpty(network.Name))
            {
                _sharedLabel = string.Format(EmbeddedResources.User.TxtPostShareLabelNoNetwork, UserName);
            }
            else
            {
                // The multi-share formats receive totalActions - 1, so 2 gives the second label
                // with 1 and 5 gives the plural label with 4. Any count other than 1 and 2,
                // including 0, takes the plural format.
                if (totalActions == 1)
                {
                    _sharedLabel = string.Format(EmbeddedResources.User.TxtPostShareLabel,
                        UserName, network.Name);
                }
                else if (totalActions == 2)
                {
                    _sharedLabel = string.Format(EmbeddedResources.User.TxtPostsShareLabel,
                        UserName, network.Name, totalActions - 1);
                }
                else
                {
                    _sharedLabel = string.Format(EmbeddedResources.User.TxtPostsShareLabelPlural,
                        UserName, network.Name, totalActions - 1);
                }
            }

            // The backing field holds only the share sentence; the bound property appends a bullet
            // and the relative date from DateLabel.
            SharedLabel = $"{_sharedLabel} • {DateLabel}";

            SubType = post?.PostSocType;
            if (SubType == PostSocTypeSdo.WallPost) // Get Wall Post
            {
                PostTitle = post?.WallText();
                PostDesc = string.Empty;
            }
            else // Get others Post
            {
                PostTitle = post?.WallTitle();
                PostDesc = post?.WallText();
            }

            ImageUrl = post.GetImageUrl(TabMediaSize.FeedShare);

            // For non-wall posts this replaces the title set above, so an empty title falls back
            // to the wall text, which then also appears as PostDesc.
            if (SubType != PostSocTypeSdo.WallPost)
                PostTitle = !string.IsNullOrEmpty(post?.WallTitle()) ? post.WallTitle() : post.WallText();

            UserImageUrl = ImageCdnService.Instance
                .GetUserProfileImage(userId, MediaSize.Medium);

            IsVideo = post?.MediaList?.Any(m => m.Type == MediaGalleryItemType.Video) ?? false;

            // Audio counts when the post reports audio or carries a main audio item. Post must be
            // assigned before UpdateAudioDatas, which compares its id with the global player's
            // item.
            IsAudio = (post?.HasAudio() == true || post?.MainAudio != null);
            Post = post;

            UpdateAudioDatas();
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }
}
