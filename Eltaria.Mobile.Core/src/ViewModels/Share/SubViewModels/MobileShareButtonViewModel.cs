/*
 * Extends the social network button view model with a mobile share type, which the constructor
 * sets and which raises a change notification through SetProperty.
 */
namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;


public class MobileShareButtonViewModel : SocialNetworkButtonViewModel
{
    private MobileShareButtonType _mobileShareType;

    public MobileShareButtonViewModel(MobileShareButtonType type)
    {
        MobileShareType = type;
    }

    public MobileShareButtonType MobileShareType
    {
        get => _mobileShareType;
        set => SetProperty(ref _mobileShareType, value);
    }
}
