/*
 * Chat message list kinds, marked [Flags]; its one member, Latests, is 0.
 */
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    [Flags]
    public enum ChatMessageListType
    {
        Latests
    }
}
