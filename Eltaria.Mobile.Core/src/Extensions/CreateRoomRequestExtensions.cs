using Eltaria.DataObject.Push;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CreateRoomRequestExtensions
    {
        /// <summary>
        /// Row shown while a room is still being created. It has no room Id, carries the request's
        /// AcknowledgmentId, has an empty picture URL and has IsCreating set to true.
        /// </summary>
        public static ChatDialogViewModel ToChatDialogViewModel(this CreateRoomRequest request)
        {
            return new ChatDialogViewModel
            {
                AcknowledgmentId = request.AcknowledgmentId,
                GroupKey = PushGroupKeySdo.ChatRoom,
                Name = request.RoomName,
                DialogPictureUrl = string.Empty,
                IsCreating = true,
                IsUpToDate = true
            };
        }
    }
}
