/*
 * Wraps one chat room as an item in a share dialog. It copies the room's conversation type, ids,
 * name, mute and encryption settings and a preview of the last message into bindable properties.
 * The constructor fills all of these from a ChatRoomSdo plus a picture URL chosen by the caller.
 */
using System;
using System.Collections.Generic;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Core.Extensions;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

public class ChatShareDialogItemViewModel
    : MvxNotifyPropertyChanged
{
    #region Properties

    private RoomConversationTypeSdo _conversationType;
    public RoomConversationTypeSdo ConversationType
    {
        get => _conversationType;
        set => SetProperty(ref _conversationType, value);
    }

    private Guid? _otherParticipantId;
    public Guid? OtherParticipantId
    {
        get => _otherParticipantId;
        set => SetProperty(ref _otherParticipantId, value);
    }

    private Guid _id;
    public Guid Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    private bool _isMuted;
    public bool IsMuted
    {
        get => _isMuted;
        set => SetProperty(ref _isMuted, value);
    }

    private PushGroupKeySdo _groupKey;
    public PushGroupKeySdo GroupKey
    {
        get => _groupKey;
        set => SetProperty(ref _groupKey, value);
    }

    private string _dialogPictureUrl;
    public string DialogPictureUrl
    {
        get => _dialogPictureUrl;
        // Unlike the other setters, this one raises a change notification on every assignment,
        // even when the new URL equals the old one.
        set
        {
            _dialogPictureUrl = value;
            RaisePropertyChanged(() => DialogPictureUrl);
        }
    }

    private string _name;
    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    private string _lastMessage;
    public string LastMessage
    {
        get => _lastMessage;
        set => SetProperty(ref _lastMessage, value);
    }

    private IEnumerable<IUser> _users;
    public IEnumerable<IUser> Users
    {
        get => _users;
        set => SetProperty(ref _users, value);
    }

    /// <summary>
    /// IsSendingMessage and MessageSent are not set in this class and start out false.
    /// </summary>
    private bool _isSendingMessage;
    public bool IsSendingMessage
    {
        get => _isSendingMessage;
        set => SetProperty(ref _isSendingMessage, value);
    }

    private bool _messageSent;
    public bool MessageSent
    {
        get => _messageSent;
        set => SetProperty(ref _messageSent, value);
    }

    private string _mediaShortId;
    public string MediaShortId
    {
        get => _mediaShortId;
        set => SetProperty(ref _mediaShortId, value);
    }

    private RoomEncryptionTypeSdo _roomEncryptionType;
    public RoomEncryptionTypeSdo RoomEncryptionType
    {
        get => _roomEncryptionType;
        set => SetProperty(ref _roomEncryptionType, value);
    }

    private bool _isEncryptedRoom;
    public bool IsEncryptedRoom
    {
        get => _isEncryptedRoom;
        set => SetProperty(ref _isEncryptedRoom, value);
    }

    #endregion

    #region Constructor

    public ChatShareDialogItemViewModel(ChatRoomSdo room, string dialogPictureUrl)
    {
        ConversationType = room.ConversationType;
        OtherParticipantId = room.OtherParticipantId;
        // The group key is always ChatRoom for these items, whatever the room's conversation type.
        GroupKey = PushGroupKeySdo.ChatRoom;
        Id = room.Id;
        Name = room.Name;
        IsMuted = room.IsRoomMuted;
        DialogPictureUrl = dialogPictureUrl;
        // The preview is null when the room has no last message or the converted message is null.
        // Otherwise it is the text of the last message after conversion to its view model for this
        // room.
        LastMessage = room.LastMessage?.ToViewModel(room.Id, PushGroupKeySdo.ChatRoom, true)?.Text;
        MediaShortId = room.MediaShortId;
        RoomEncryptionType = room.EncryptionType;
        // Any encryption type other than ClearText counts as encrypted, so a new encryption value
        // would also set this flag.
        IsEncryptedRoom = room.EncryptionType != RoomEncryptionTypeSdo.ClearText;
    }

    #endregion
}
