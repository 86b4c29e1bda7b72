/*
 * Pairs a chat viewer's avatar with the time they last left. Both are set through the constructor
 * and are bindable through SetProperty.
 */
using System;
using MvvmCross.Logging;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class ChatViewerViewModel : MvxViewModel
    {
        #region Fields
        private UserImageViewModel _userImage;
        /// <summary>
        /// Null means no leave date was supplied.
        /// </summary>
        private DateTime? _userLastLeaveDate;
        #endregion

        #region ChatViewerViewModel

        public ChatViewerViewModel(UserImageViewModel userImage, DateTime? lastLeaveDate)
        {
            UserImage = userImage;
            UserLastLeaveDate = lastLeaveDate;
        }
        public UserImageViewModel UserImage
        {
            get => _userImage;
            set => SetProperty(ref _userImage, value);
        }

        public DateTime? UserLastLeaveDate
        {
            get => _userLastLeaveDate;
            set => SetProperty(ref _userLastLeaveDate, value);
        }
        

        #endregion

    }
}
