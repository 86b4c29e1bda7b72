/*
 * Profile picture list entry of type Picture that wraps an UploadImageViewModel; replacing Image
 * raises a change notification for bindings.
 */
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.ViewModels.User
{
    public class UserProfilePictureViewModel : UserProfilePictureSelectorViewModel
    {
        private UploadImageViewModel _image;

        public UserProfilePictureViewModel(UploadImageViewModel image) : base(UserProfilePictureViewModelType.Picture)
        {
            Image = image;
        }

        public UploadImageViewModel Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }
    }
}
