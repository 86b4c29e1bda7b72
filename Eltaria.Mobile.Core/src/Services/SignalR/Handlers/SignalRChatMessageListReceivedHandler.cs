/*
 * Handles a pushed batch of chat messages. Each encrypted message, and any encrypted original
 * message it carries, is decrypted through the SignalR service. Messages that fail to decrypt are
 * dropped from the batch. If every chat message in a non-empty batch fails, a history-removed
 * system message is put first in the list. Encrypted-user-joined system messages are stripped, and
 * the list is then published on the chat message bus. Any other failure is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Newtonsoft.Json;

namespace Eltaria.Mobile.Core.Services.SignalR.Handlers
{
    public class SignalRChatMessageListReceivedHandler : SignalRMessageHandler
    {
        /// <summary>
        /// Supplies the Decrypt and DecryptMetadata calls for every encrypted message.
        /// </summary>
        SignalRService _signalRService;

        public SignalRChatMessageListReceivedHandler(SignalRService signalRService)
        {
            _signalRService = signalRService;
        }

        public override async Task Process(string payload)
        {
            try
            {
                var messages = JsonConvert.DeserializeObject<ChatMessageListPayloadSdo>(payload);
                // The count is taken before the loop because failed messages are removed during
                // it. Only ChatMessagePayloadSdo entries are counted and decrypted, so system
                // messages are left untouched.
                var messageCount = messages.Messages.OfType<ChatMessagePayloadSdo>().Safe<ChatMessagePayloadSdo>().Count();
                var removedMessageCount = 0;
                // The loop walks backwards so that a removal never shifts entries still to be
                // visited. For example, with three chat messages, a failure at i = 2 removes the
                // last one, and i = 1 still finds the second.
                for (var i = messages.Messages.OfType<ChatMessagePayloadSdo>().Safe<ChatMessagePayloadSdo>().Count() - 1;
                    i >= 0;
                    i--)
                {
                    var message = messages.Messages.OfType<ChatMessagePayloadSdo>().Safe<ChatMessagePayloadSdo>().ElementAt(i);

                    try
                    {
                        // Decryption runs on the thread pool. A failure in this message or in its
                        // original drops only this message and leaves the rest of the batch.
                        await Task.Run(() => DecryptAllMessage(message)).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        AppLogger.Instance.TrackException(ex);
                        // The full list can hold non-chat entries, so the position is looked up
                        // there rather than reusing i.
                        var removeIndex = messages.Messages.IndexOf(message);
                        messages.Messages.RemoveAt(removeIndex);
                        removedMessageCount++;
                    }
                }

                // Example: when 4 chat messages all fail, both counts are 4 and the placeholder is
                // added. An empty batch (count 0), or a batch where any message succeeds, adds
                // nothing.
                if (messageCount != 0 && messageCount == removedMessageCount)
                {
                    var list = messages.Messages;
                    var index = 0;
                    // The placeholder gets the current company, the batch's targeted group, a
                    // fresh id and the current UTC time.
                    var removeHistoryMessage = new ChatSystemMessagePayloadSdo
                    {
                        CompanyId = EltariaApp.Instance.CurrentCompany.Id,
                        Id = Guid.NewGuid(),
                        Date = DateTime.UtcNow,
                        ObjectType = ChatMessageObjectType.System,
                        TargetedGroup = messages.TargetedGroup,
                        TargetedGroupId = messages.TargetedGroupId,
                        Type = ChatMessageTypeSdo.System,
                        Metadata = new Dictionary<string, object>
                        {
                            {"MessageType", "HistoryRemoved"}
                        }
                    };

                    // Index 0 puts the placeholder first in the published list.
                    list.Insert(index, removeHistoryMessage);
                }

                // ToList copies the matches, so removing them from messages.Messages does not
                // disturb the enumeration. Removal is by reference.
                var otherDevicesHistoryRemoved = messages.Messages.Safe<ChatMessageBasePayloadSdo>().OfType<ChatSystemMessagePayloadSdo>()
                    .Where(m => m.GetSystemMessageType() == ChatSystemMessageType.EncryptedUserJoined).ToList().Safe<ChatSystemMessagePayloadSdo>();
                foreach (var joinMessage in otherDevicesHistoryRemoved)
                {
                    messages.Messages.Remove(joinMessage);
                }

                // Subscribers receive the same deserialized list object, now decrypted and
                // filtered.
                ChatMessageBus.Instance.ChatMessageListReceived(messages);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Overwrites Message and Metadata in place. The original is decrypted first, so a failure
        /// there leaves the outer message still encrypted.
        /// </summary>
        async Task DecryptAllMessage(ChatMessagePayloadSdo message)
        {
            // The original is processed only when it is itself a ChatMessagePayloadSdo that is not
            // clear text.
            if (message.OriginalMessage is ChatMessagePayloadSdo originalMessage && originalMessage.EncryptionType != ChatMessageEncryptionTypeSdo.ClearText)
            {
                originalMessage.Message = await _signalRService.Decrypt(originalMessage);
                originalMessage.Metadata = await _signalRService.DecryptMetadata(originalMessage);
            }

            if (message.EncryptionType != ChatMessageEncryptionTypeSdo.ClearText)
            {
                message.Message = await _signalRService.Decrypt(message);
                message.Metadata = await _signalRService.DecryptMetadata(message);
            }
        }
    }
}
