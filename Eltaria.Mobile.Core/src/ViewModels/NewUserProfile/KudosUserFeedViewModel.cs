/*
 * Builds the display state for a kudos entry in a user feed. The constructor fills bindable
 * properties from the item's KudosAttribution: the kudos name, message, image and privacy flag,
 * plus the giver's name and avatar. It keeps the item in KudosInfos.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile;

public class KudosUserFeedViewModel : UserFeedViewModel
{
  private KudosFeedItemSdo _kudosInfos;
  private string _kudosImage;
  private string _userImage;
  private string _kudosname;
  private string _kudosComment;
  private bool _isPrivate;

  public KudosFeedItemSdo KudosInfos
  {
    get => _kudosInfos;
    set => SetProperty(ref _kudosInfos, value);
  }

  public string KudosImage
  {
    get => _kudosImage;
    set => SetProperty(ref _kudosImage, value);
  }

  public string UserImage
  {
    get => _userImage;
    set => SetProperty(ref _userImage, value);
  }

  public string KudosName
  {
    get => _kudosname;
    set => SetProperty(ref _kudosname, value);
  }

  public string KudosComment
  {
    get => _kudosComment;
    set => SetProperty(ref _kudosComment, value);
  }

  public bool IsPrivate
  {
    get => _isPrivate;
    set => SetProperty(ref _isPrivate, value);
  }

  public KudosUserFeedViewModel(KudosFeedItemSdo item)
    : base(item)
  {
    // A null item or a missing attribution returns early, leaving every property here at its
    // default, including KudosInfos.
    if (item == null || item.KudosAttribution == null)
    {
      return;
    }
    KudosName = item.KudosAttribution.Name;
    KudosComment = item.KudosAttribution.Message;
    // The kudos image URL is built from the attribution's media short code at medium size.
    KudosImage = ImageCdnService.GetMediaUrlFromShortId(item.KudosAttribution.MediaShortCode, MediaSize.Medium);
    UserName = item.KudosAttribution.GetUsersString(item.KudosAttribution.GiverFullname);
    // The avatar comes from the item's GiverId, not from the attribution.
    UserImage = ImageCdnService.Instance.GetUserProfileImage(new Guid?(item.GiverId));
    KudosInfos = item;
    IsPrivate = item.KudosAttribution.IsPrivate;
  }
}
