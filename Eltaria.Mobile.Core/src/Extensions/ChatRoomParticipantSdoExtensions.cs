/*
 * Turns chat room participant data objects into ChatRoomDetailParticipantViewModel instances, one
 * per participant, by passing each one to the view model constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Chat;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ChatRoomParticipantSdoExtensions
    {
        public static IEnumerable<ChatRoomDetailParticipantViewModel> ToViewModels(this IEnumerable<ChatRoomParticipantSdo> participants)
        {
            // The input goes through Safe() before mapping, and ToList builds all view models at
            // once rather than lazily.
            return participants.Safe().Select(ToViewModel).ToList();
        }

        public static ChatRoomDetailParticipantViewModel ToViewModel(this ChatRoomParticipantSdo participant)
        {
            return new ChatRoomDetailParticipantViewModel(participant);
        }
    }
}
