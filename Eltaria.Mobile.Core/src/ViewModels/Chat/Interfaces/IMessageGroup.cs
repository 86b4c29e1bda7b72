/*
 * Defines a section of chat messages with a key, a count and its messages.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Interfaces
{
    public interface IMessageGroup : ISectionViewModel
    {
        int Count { get; }
        IEnumerable<IMessage> Items { get; }
        string Key { get; }
    }
}
