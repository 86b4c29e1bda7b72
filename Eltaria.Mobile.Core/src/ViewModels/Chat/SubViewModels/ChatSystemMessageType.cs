/*
 * Lists the system events a chat message can announce, each with a fixed number.
 */
namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public enum ChatSystemMessageType
    {
        /// <summary>
        /// Zero, so an unassigned field of this type reads as None.
        /// </summary>
        None = 0,
        RoomCreated = 1,
        UserInvitedBy = 2,
        UserKickedBy = 3,
        UserJoinedRoom = 4,
        UserLeftRoom = 5,
        RoomNameChanged = 6,
        RoomPictureChanged = 7,
        EncryptedUserInvited = 8,
        EncryptedUserJoined = 9,
        HistoryRemoved = 10,
        AdminAdded = 11,
        AdminRemoved = 12
    }
}
