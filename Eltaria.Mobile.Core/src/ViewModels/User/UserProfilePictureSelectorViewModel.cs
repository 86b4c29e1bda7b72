/*
 * Common base for profile picture list entries; Type tells a picture apart from the add button and
 * notifies bindings when it changes.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.User
{
    public abstract class UserProfilePictureSelectorViewModel : MvxNotifyPropertyChanged
    {
        private UserProfilePictureViewModelType _type;

        protected UserProfilePictureSelectorViewModel(UserProfilePictureViewModelType type)
        {
            Type = type;
        }

        public UserProfilePictureViewModelType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }
    }
}
