/*
 * Bindable row for one user in the kudos recipient list. Both data constructors take the id and
 * full name from their source. They then ask ImageCdnService for that user's profile image URL by
 * id. Neither constructor sets IsSelected or IsInBonuslyAudience, so both start false.
 */
using System;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Kudos;

public class KudosUserViewModel : BaseViewModel
{
    private Guid _id;
    private string _fullname;
    private string _imageUrl;
    private bool _isSelected;
    private bool _isInBonuslyAudience;

    public Guid Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }
    public string Fullname
    {
        get => _fullname;
        set => SetProperty(ref _fullname, value);
    }
    public string ImageUrl
    {
        get => _imageUrl;
        set => SetProperty(ref _imageUrl, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }
    
    public bool IsInBonuslyAudience
    {
        get => _isInBonuslyAudience;
        set => SetProperty(ref _isInBonuslyAudience, value);
    }

    /// <summary>
    /// Leaves every property at its default: an empty Guid, null strings and false flags.
    /// </summary>
    public KudosUserViewModel()
    {
        
    }

    public KudosUserViewModel(UserLightSdo user)
    {
        Id = user.Id;
        Fullname = user.FullName;
        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(user.Id);
    }

    /// <summary>
    /// Recipients carry the user's id as UserId, which is used both for Id and for the image
    /// lookup.
    /// </summary>
    public KudosUserViewModel(KudosRecipientSdo user)
    {
        Id = user.UserId;
        Fullname = user.FullName;
        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(user.UserId);
    }
}
