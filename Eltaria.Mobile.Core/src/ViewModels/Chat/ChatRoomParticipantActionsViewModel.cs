/*
 * Drives a chat room participant's action sheet. PrepareImpl copies the navigation parameters into
 * bindable properties, and Initialize then picks the admin-toggle label from the participant's
 * current role. Each command closes the sheet with a Result describing the action, or with null on
 * cancel. The role-change and removal commands close before calling ChatService, so the caller
 * gets its Result before the server call completes.
 */
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Reactive;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

public class ChatRoomParticipantActionsViewModel : BaseViewModel<ChatRoomParticipantActionsViewModel.Navigation, ChatRoomParticipantActionsViewModel.Result>
{
    public class Navigation
    {
        public ChatRoomDetailParticipantViewModel Participant { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsOneToOne { get; set; }
        public Guid RoomId { get; set; }
        public bool IsManaged { get; set; }
    }

    public class Result
    {
        public bool ChangedUserRole { get; set; }
        public bool RemovedUser { get; set; }
    }

    private string _adminActionBtnText;
    private ChatRoomDetailParticipantViewModel _participant;
    private Guid _roomId;
    private bool _currentUserIsAdmin;
    private bool _isOneToOne;
    private bool _isManaged;

    public string AdminActionBtnText
    {
        get => _adminActionBtnText;
        set
        {
            _adminActionBtnText = value;
            RaisePropertyChanged(() => AdminActionBtnText);
        }
    }

    public ChatRoomDetailParticipantViewModel Participant
    {
        get => _participant;
        set
        {
            _participant = value;
            RaisePropertyChanged(() => Participant);
        }
    }

    public Guid RoomId
    {
        get => _roomId;
        set
        {
            _roomId = value;
            RaisePropertyChanged(() => RoomId);
        }
    }

    public bool CurrentUserIsAdmin
    {
        get => _currentUserIsAdmin;
        set
        {
            _currentUserIsAdmin = value;
            RaisePropertyChanged(() => CurrentUserIsAdmin);
        }
    }

    public bool IsOneToOne
    {
        get => _isOneToOne;
        set
        {
            _isOneToOne = value;
            RaisePropertyChanged(() => IsOneToOne);
        }
    }

    public bool IsManaged
    {
        get => _isManaged;
        set
        {
            _isManaged = value;
            RaisePropertyChanged(() => IsManaged);
        }
    }

    /// <summary>
    /// Recomputed on each read, for example an admin in a one-to-one room gets false, so admin
    /// buttons stay hidden there.
    /// </summary>
    public bool ShouldShowAdminButtons => CurrentUserIsAdmin && !IsOneToOne;

    /// <summary>
    /// Each of these getters builds a new MvxAsyncCommand on every read.
    /// </summary>
    public IMvxAsyncCommand ChangeParticipantRole => new MvxAsyncCommand(DoChangeParticipantRole);
    public IMvxAsyncCommand GoToPublicProfile => new MvxAsyncCommand(DoGoToPublicProfile);
    public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);
    public IMvxAsyncCommand RemoveUserFromRoomCommand => new MvxAsyncCommand(DoRemoveUserFromRoom);

    /// <summary>
    /// MvvmCross runs Prepare before Initialize, so Participant is already set when Initialize
    /// picks the button label.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        Participant = parameter.Participant;
        CurrentUserIsAdmin = parameter.IsAdmin;
        RoomId = parameter.RoomId;
        IsOneToOne = parameter.IsOneToOne;
        IsManaged = parameter.IsManaged;
    }

    public override Task Initialize()
    {
        // A null Participant falls through to the make-admin label.
        AdminActionBtnText = Participant != null && Participant.IsAdmin
            ? ChatStrings.TxtRevokeUserAdminRightsBtn
            : ChatStrings.TxtMakeUserAdminBtn;
        return Task.CompletedTask;
    }

    public async Task DoChangeParticipantRole()
    {
        try
        {
            // The role flag is flipped before the check below, so that check reads the new role.
            // An admin becomes false and RemoveRoomAdmin runs, while a non-admin becomes true and
            // AddRoomAdmin runs.
            Participant.IsAdmin = !Participant.IsAdmin;
            // ChangedUserRole is reported as true before the service call runs, so the caller's
            // result does not depend on the server outcome.
            await NavigationService.Instance.Close(this, new Result {ChangedUserRole = true, RemovedUser = false});

            if (!Participant.IsAdmin)
            {
                await ChatService.Instance.RemoveRoomAdmin(RoomId, Participant.Id);
            }
            else
            {
                await ChatService.Instance.AddRoomAdmin(CancellationToken.None, RoomId, Participant.Id);
            }
        }
        catch (Exception ex)
        {
            // Errors from closing or from either chat service call all land here.
            // Participant.IsAdmin keeps its flipped value.
            ManageViewModelException(ex);
        }
    }

    private async Task DoGoToPublicProfile()
    {
        if (Participant != null)
        {
            // The sheet is closed first and the profile is opened afterwards, reporting that
            // nothing changed in the room.
            await NavigationService.Instance.Close(this, new Result {ChangedUserRole = false, RemovedUser = false});
            await UserProfileService.Instance.ShowUserProfile(Participant.Id);
        }
        else
        {
            // Without a participant there is nothing to show, so this acts like cancel and returns
            // a null result.
            await DoCancel();
        }
    }

    private async Task DoCancel()
    {
        // A null result lets the caller tell a cancel apart from the profile action, whose Result
        // has both flags false.
        await NavigationService.Instance.Close<Result>(this, null);
    }

    private async Task DoRemoveUserFromRoom()
    {
        if (Participant != null)
        {
            // RemovedUser is reported before RemoveUserFromRoom is awaited.
            await NavigationService.Instance.Close(this, new Result {ChangedUserRole = false, RemovedUser = true});
            await ChatService.Instance.RemoveUserFromRoom(RoomId, Participant.Id);
        }
        else
        {
            // With no participant there is no Id to remove, so the sheet just closes with a null
            // result.
            await DoCancel();
        }
    }
}
