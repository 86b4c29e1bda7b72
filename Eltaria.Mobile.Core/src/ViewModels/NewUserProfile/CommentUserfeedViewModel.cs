/*
 * Builds the display state for one comment or mention entry in a user feed. The constructor reads
 * a CommentFeedItemSdo once and fills bindable properties for the post image, title, acting user,
 * action label, relative date, comment text and the post's social account. Every property setter
 * goes through SetProperty from the base view model. Nothing is recomputed after construction, so
 * later changes to the item are not picked up.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Account;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.PostItems;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Interfaces.Kudos;
using Eltaria.Mobile.Core.Services.Interfaces.Picture;
using Eltaria.Mobile.Core.ViewModels.Guest.SignUp;
using Eltaria.Mobile.Core.ViewModels.Picture.ImagesPost;
using Eltaria.Mobile.Core.ViewModels.Picture.PictureCopyright;
using Eltaria.Mobile.Core.ViewModels.Post;
using Eltaria.Mobile.Core.ViewModels.Poster;
using Eltaria.Mobile.Core.ViewModels.Socialvamp.HashtagPage;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Utils.CollectionViewModel;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile;

public class CommentUserfeedViewModel : UserFeedViewModel
{
  private bool _shouldDisplayAccount;
  private string _socialNetwork;
  private string _userImage;
  private string _commentedLabel;
  private string _postSocialAccount;
  private string _comment;
  private string _imageUrl;
  private string _dateLabel;

  public bool ShouldDisplayAccount
  {
    get => _shouldDisplayAccount;
    set => SetProperty(ref _shouldDisplayAccount, value);
  }

  public string SocialNetwork
  {
    get => _socialNetwork;
    set => SetProperty(ref _socialNetwork, value);
  }

  public string UserImage
  {
    get => _userImage;
    set => SetProperty(ref _userImage, value);
  }

  public string CommentedLabel
  {
    get => _commentedLabel;
    set => SetProperty(ref _commentedLabel, value);
  }

  public string PostSocialAccount
  {
    get => _postSocialAccount;
    set => SetProperty(ref _postSocialAccount, value);
  }

  public string Comment
  {
    get => _comment;
    set => SetProperty(ref _comment, value);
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

  /// <summary>
  /// username is used only when the item has no creator display name; userId supplies the avatar
  /// for Comment items only.
  /// </summary>
  public CommentUserfeedViewModel(
    CommentFeedItemSdo item,
    string username,
    Guid userId)
    : base(item)
  {
    EltariaPostSdo post = item.PostCommentDetail?.Post;
    ImageUrl = post?.GetImageUrl(MediaSize.Large);
    // The wall title is preferred and the wall text is the fallback when the title is null or
    // empty; with no post, both give null.
    PostTitle = string.IsNullOrEmpty(post?.WallTitle()) ? post?.WallText() : post?.WallTitle();
    UserName = !string.IsNullOrEmpty(item.CommentCreatorDisplayName) ? item.CommentCreatorDisplayName : username;
    // Item types other than Comment and Mention leave UserImage and CommentedLabel at null.
    if (item.Type == UserFeedItemTypeSdo.Comment)
    {
      // Comment items take their avatar from the userId argument, while the Mention branch below
      // uses the item's CommentCreatorId.
      UserImage = ImageCdnService.Instance.GetUserProfileImage(new Guid?(userId));
      // With TotalActions of 0 or 1, the label is the singular text, a space and the name; with 3,
      // the plural format string receives the name and 3 as its two arguments.
      CommentedLabel = item.TotalActions <= 1 ? Eltaria.Mobile.EmbeddedResources.User.TxtCommentedLabel + " " + UserName : string.Format(Eltaria.Mobile.EmbeddedResources.User.TxtCommentedPluralLabel, UserName, item.TotalActions);
    }
    else if (item.Type == UserFeedItemTypeSdo.Mention)
    {
      // Same singular or plural rule as the Comment branch, using the mention texts instead.
      CommentedLabel = item.TotalActions <= 1 ? Eltaria.Mobile.EmbeddedResources.User.TxtMentionedLabel + " " + UserName : string.Format(Eltaria.Mobile.EmbeddedResources.User.TxtMentionedPluralLabel, UserName, item.TotalActions);
      UserImage = ImageCdnService.Instance.GetUserProfileImage(new Guid?(item.CommentCreatorId));
    }
    DateLabel = item.CreatedAt.TimeAgoLocal();
    Comment = item.PostCommentDetail.Text;
    // The post's social account display name wins; a null or empty one falls back to
    // PostSocAuthor, and with no post the name stays null.
    string accountName;
    if (!string.IsNullOrEmpty(post?.SocialAccountDisplayName))
    {
      accountName = post?.SocialAccountDisplayName;
    }
    else
    {
      accountName = post?.PostSocAuthor;
    }
    PostSocialAccount = accountName;
    SocialNetwork = post?.SocialNetworkType;
    // Shown only when an account name exists and the author is deleted or the network is not
    // EltariaPostImage.
    ShouldDisplayAccount = !string.IsNullOrEmpty(PostSocialAccount) && (post?.PostSocType == PostSocTypeSdo.DeletedUser || post?.SocialNetwork() != SocialNetworkNameSdo.EltariaPostImage);
    Post = item.PostCommentDetail.Post;
  }
}
