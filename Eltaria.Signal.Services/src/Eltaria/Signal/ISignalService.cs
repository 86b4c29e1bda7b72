/*
 * Contract for sending chat messages with Signal encryption in encrypted rooms, decrypting
 * received bodies and metadata, and preparing local keys first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push.Payload.Chat;

namespace Eltaria.Signal
{
    public interface ISignalService
    {
        Task<bool> SendMessage(Guid currentUserId, SendChatMessageRequestSdo message);

        Task<string> Decrypt(ChatMessagePayloadSdo message);

        Task<Dictionary<string, object>> DecryptMetadata(ChatMessagePayloadSdo message);

        Task Initialize(int numberOfBundleToStartWith);
    }
}
