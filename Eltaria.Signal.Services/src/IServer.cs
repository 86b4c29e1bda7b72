using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using libsignal;
using libsignal.state;
using Eltaria.DataObject.Chat;

namespace Eltaria.Signal.Services
{
    /// <summary>
    /// Backend calls the encryption layer depends on.
    /// </summary>
    public interface IServer
    {
        /// <summary>
        /// Send a ChatMessage with a (Pre)Signal Crypted body.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>Operation status</returns>
        Task<bool> SendMessage(SendChatMessageRequestSdo message);

        /// <summary>
        /// Gets conversation information from a room.
        /// </summary>
        /// <param name="roomId">The room identifier.</param>
        Task<ChatRoomConversationInfosSdo> GetRoomConversationInfos(Guid roomId);

        /// <summary>
        /// Uploads the pre key bundles to the server.
        /// </summary>
        /// <param name="preKeyBundles">The pre key bundles.</param>
        /// <returns>Operation status</returns>
        Task<bool> UploadPreKeyBundles(List<PreKeyBundle> preKeyBundles);

        /// <summary>
        /// Gets the pre key bundle from the server.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>Operation status</returns>
        Task<PreKeyBundle> GetPreKeyBundle(SignalProtocolAddress address);
    }
}
