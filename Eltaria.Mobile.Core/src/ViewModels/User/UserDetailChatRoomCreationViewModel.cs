/*
 * Lets the user pick an encryption type for a new chat room and returns that choice to the caller
 * as the close result. ClearText and Encrypted each close the view with a Result holding the
 * matching RoomEncryptionTypeSdo. The Navigation payload carries no data and is only stored.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.User
{
	public class UserDetailChatRoomCreationViewModel :
        BaseViewModel<UserDetailChatRoomCreationViewModel.Navigation, UserDetailChatRoomCreationViewModel.Result>
	{
        public Navigation Nav { get; set; }

		protected override void PrepareImpl(Navigation parameter)
		{
			Nav = parameter;
		}

		/// <summary>
		/// If the view is finishing before either button closed it, the pending close result is
		/// cancelled. Anything awaiting this dialog is then released with a cancelled task instead
		/// of staying pending.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
        {
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }

        public IMvxAsyncCommand ClearTextCommand => new MvxAsyncCommand(ClearText);

        public async Task ClearText()
        {
            await NavigationService.Instance.Close(this, new Result() { RoomEncryptionType = RoomEncryptionTypeSdo.ClearText });
        }

        public IMvxAsyncCommand EncryptedCommand => new MvxAsyncCommand(Encrypted);

        public async Task Encrypted()
        {
            await NavigationService.Instance.Close(this, new Result() { RoomEncryptionType = RoomEncryptionTypeSdo.EndToEndEncrypted });
        }

        public class Navigation
        {
        }

        /// <summary>
        /// The only data handed back to the caller. It is set only by ClearText or Encrypted.
        /// </summary>
        public class Result
        {
            public RoomEncryptionTypeSdo RoomEncryptionType { get; set; }
        }
    }
}
