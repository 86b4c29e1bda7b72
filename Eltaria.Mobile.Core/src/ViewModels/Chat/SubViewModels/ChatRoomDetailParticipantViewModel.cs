/*
 * Presents one chat room participant on the room detail screen. It copies the id, full name, admin
 * flag and local join and leave times from the participant record, and pairs them with an image
 * view model for the same id.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

public class ChatRoomDetailParticipantViewModel
    : MvxViewModel
{
    #region Properties

    private Guid _id;
    public Guid Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    /// <summary>
    /// Computed on each read, this is false when no current profile or user is loaded, because a
    /// Guid never equals a null Guid?.
    /// </summary>
    public bool IsCurrentUser
    {
        get
        {
            Guid myUserid = Id;
            Guid? currentUserId = EltariaApp.Instance.CurrentUserProfile?.User?.Id;
            return myUserid == currentUserId;
        }
    }

    private UserImageViewModel _userImageViewModel;
    public UserImageViewModel UserImageViewModel
    {
        get => _userImageViewModel;
        set => SetProperty(ref _userImageViewModel, value);
    }

    private string _fullname;
    public string Fullname
    {
        get => _fullname;
        set => SetProperty(ref _fullname, value);
    }

    /// <summary>
    /// Returns the same resource text for every participant, whatever the value of IsAdmin.
    /// </summary>
    public string IsAdminLabel
    {
        get => EmbeddedResources.ChatStrings.TxtUserIsAdmin;
    }

    private string _firstname;
    public string Firstname
    {
        get => _firstname;
        set => SetProperty(ref _firstname, value);
    }

    private bool _isAdmin;
    public bool IsAdmin
    {
        get => _isAdmin;
        set => SetProperty(ref _isAdmin, value);
    }

    private DateTime? _lastJoinedDate;
    public DateTime? LastJoinedDate
    {
        get => _lastJoinedDate;
        set => SetProperty(ref _lastJoinedDate, value);
    }

    private DateTime? _lastLeaveDate;
    public DateTime? LastLeaveDate
    {
        get => _lastLeaveDate;
        set => SetProperty(ref _lastLeaveDate, value);
    }

    #endregion
    #region Constructor

    public ChatRoomDetailParticipantViewModel(ChatRoomParticipantSdo participant)
    {
        Id = participant.Id;
        // A null last name still yields the first name followed by a space, since string
        // concatenation treats null as empty.
        Fullname = participant.Firstname + " " + participant.Lastname;
        UserImageViewModel = new UserImageViewModel(participant.Id, true);
        IsAdmin = participant.IsAdmin;
        // Dates are converted to the device's local time once, here; a null date stays null.
        LastJoinedDate = participant.LastJoinDate?.ToLocalTime();
        LastLeaveDate = participant.LastLeaveDate?.ToLocalTime();
    }

    #endregion
}
