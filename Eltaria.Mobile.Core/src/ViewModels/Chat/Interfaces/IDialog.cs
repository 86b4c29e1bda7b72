/*
 * Contract for a chat conversation: id, picture, name, users and unread flag are read-only, while
 * last message, unread count, creating flag and creation date can be set.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Interfaces
{
    public interface IDialog
    {
        Guid Id { get; }

        string DialogPictureUrl { get; }

        string Name { get; }

        IEnumerable<IUser> Users { get; }

        IMessage LastMessage { get; set; }

        int UnreadCount { get; set; }

        bool IsCreating { set; get; }
        bool IsUnread { get; }

        DateTime CreationDate { get; set; }
    }
}
