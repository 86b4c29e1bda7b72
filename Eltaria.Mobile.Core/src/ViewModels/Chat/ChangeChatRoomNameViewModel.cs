/*
 * Lets the user rename a chat room and returns the new name as this screen's result. The caller
 * builds a Navigation holding the current name and a default name made from the other
 * participants' first names. PrepareImpl stores it, and Initialize copies it into the original and
 * default fields before seeding RoomName. Each change to RoomName re-evaluates whether save and
 * reset are enabled. Validating closes with the edited name only when it differs from the
 * original; otherwise, and on cancel, the screen closes with no result.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Enums;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Interfaces.Chat;
using Eltaria.Mobile.Common.Model;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public class ChangeChatRoomNameViewModel : BaseViewModel<ChangeChatRoomNameViewModel.Navigation, string>
    {
        private string _roomName;
        private string _defaultRoomName;
        private string _originalRoomName;

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public string RoomName
        {
            get { return _roomName; }
            set
            {
                SetProperty(ref _roomName, value);
                // Both flags are derived from RoomName, so bindings must be told they changed
                // every time it is set.
                RaisePropertyChanged(() => CanSaveRoomName);
                RaisePropertyChanged(() => CanResetRoomName);
            }
        }

        public bool CanSaveRoomName
        {
            get
            {
                // This is plain string inequality, so a change in case or whitespace counts as a
                // change.
                return RoomName != _originalRoomName;
            }
        }

        public bool CanResetRoomName
        {
            get
            {
                return RoomName != _defaultRoomName;
            }
        }

        public IMvxAsyncCommand ResetNameCommand
        {
            get { return new MvxAsyncCommand(ResetName); }
        }

        public IMvxAsyncCommand ValidateNameCommand
        {
            get { return new MvxAsyncCommand(ValidateName); }
        }

        public IMvxAsyncCommand CancelCommand
        {
            get { return new MvxAsyncCommand(Cancel); }
        }

        public Navigation Nav { get; set; }

        private Task InitializeLogic()
        {
            _defaultRoomName = Nav.DefaultRoomName;
            _originalRoomName = Nav.RoomName;
            // A blank or whitespace-only current name falls back to the default; for example, "  "
            // with participants Ann and Bob shows "Ann, Bob".
            RoomName = Nav.RoomName.IsNotNullOrWhiteSpace() ? Nav.RoomName : _defaultRoomName;
            return Task.CompletedTask;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The pending result is cancelled only when the view is finishing and the result is
            // still unset, so a caller awaiting it is released.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }

            base.ViewDestroy(viewFinishing);
        }

        private Task ResetName()
        {
            RoomName = _defaultRoomName;
            return Task.CompletedTask;
        }

        private Task ValidateName()
        {
            // For example, "Team" edited and then typed back to "Team" closes without a result,
            // exactly as cancel does.
            if (RoomName != _originalRoomName)
            {
                return NavigationService.Instance.Close(this, RoomName);
            }
            return ((IMvxNavigationService)NavigationService.Instance).Close(this);
        }

        private Task Cancel()
        {
            return ((IMvxNavigationService)NavigationService.Instance).Close(this);
        }

        public class Navigation
        {
            public string DefaultRoomName { get; set; }
            public string RoomName { get; set; }

            public Navigation(string roomName, IEnumerable<ChatRoomDetailParticipantViewModel> participants)
            {
                RoomName = roomName;
                // The current user is excluded by id and the remaining first names are joined in
                // input order, so Ann, Bob and the user give "Ann, Bob".
                DefaultRoomName = string.Join(", ", participants.Where(p => p.Id != EltariaApp.Instance.CurrentUserProfile.User.Id).Select(m => m.Firstname).ToArray());
            }

            /// <summary>
            /// RoomName stays null here, so the screen opens on the default name and
            /// CanSaveRoomName starts out true.
            /// </summary>
            public Navigation(IEnumerable<ChatAddUserItemViewModel> participants)
            {
                DefaultRoomName = string.Join(", ", participants.Where(p => p.Member.Id != EltariaApp.Instance.CurrentUserProfile.User.Id).Select(m => m.Member.Firstname).ToArray());
            }
        }
    }
}
