/*
 * Routes chat-related notification clicks. For a DisplayRoom action it parses the room metadata
 * and publishes a message that opens either that chat room or, for the streaming group, the
 * fanzone. Every other action it receives navigates to the competition leaderboard for the
 * match_id metadata. No parsing is guarded, so bad metadata makes the returned task fail.
 */
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Messenging.Competition;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Competition;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.InternalNotification.DetailViewers {
    internal class ChatViewer : NotificationDetailViewer {
        public override async Task ShowDetail(NotificationExtended notification, CancellationToken ct) {
            if (notification.NotificationClickAction.ClickAction == Eltaria.DataObject.Notifications.NotificationClickActions.DisplayRoom) {
                var guidRoomGroupId = notification.NotificationClickAction.Metadatas["room_group_id"];
                var roomName = notification.NotificationClickAction.Metadatas["room_name"];
                var sroomGroup = notification.NotificationClickAction.Metadatas["room_group"];
                var conversationMode = notification.NotificationClickAction.Metadatas["room_conversation_type"];
                var roomMediaShortId = notification.NotificationClickAction.Metadatas["room_media_short_id"];
                var guidRecipientNotifId = notification.NotificationClickAction.Metadatas["room_other_participant_id"];
                var roomIsInteractive = notification.NotificationClickAction.Metadatas["room_isencrypted"];


                // int.Parse throws on non-numeric text, but the enum casts accept any integer, so
                // an unknown value passes through unchecked.
                var conversationType = (RoomConversationTypeSdo)int.Parse(conversationMode);
                var roomGroup = (PushGroupKeySdo)int.Parse(sroomGroup);
                var roomGroupId = Guid.Parse(guidRoomGroupId);
                var recipientNotifId = Guid.Parse(guidRecipientNotifId);
                // bool.Parse accepts only true or false, ignoring case; for example "True" selects
                // EndToEndEncrypted below and "false" selects ClearText.
                var roomEncryptionType = bool.Parse(roomIsInteractive);

                // All metadata is parsed before this check, including room fields the streaming
                // branch never uses, so a bad room field fails even when only the fanzone would
                // open.
                if (roomGroup != PushGroupKeySdo.Streaming) {
                    var msg = new ShowChatRoomMessage(this, roomGroupId, roomGroup, roomName, conversationType,
                            roomMediaShortId, false, roomEncryptionType ? RoomEncryptionTypeSdo.EndToEndEncrypted : RoomEncryptionTypeSdo.ClearText, recipientNotifId);
                    EltariaMvxMessenger.Instance.Publish(msg);
                }
                else {
                    var msg = new ShowFanzoneMessage(this);
                    EltariaMvxMessenger.Instance.Publish(msg);
                }
            }
            else {
                // The registry reaches this branch for CompetitionChatMessage, and only match_id
                // is read here.
                var matchId = Guid.Parse(notification.NotificationClickAction.Metadatas["match_id"]);
                await NavigationService.Instance.Navigate<CompetitionLeaderboardViewModel, CompetitionLeaderboardViewModel.Navigation>(new CompetitionLeaderboardViewModel.Navigation(false, matchId));
            }

        }
    }
}
