/*
 * Profile picture list entry of type AddButton, carrying no image.
 */
namespace Eltaria.Mobile.Core.ViewModels.User
{
    public class UserProfilePictureButtonViewModel : UserProfilePictureSelectorViewModel
    {
        public UserProfilePictureButtonViewModel() : base(UserProfilePictureViewModelType.AddButton)
        {
        }
    }
}
