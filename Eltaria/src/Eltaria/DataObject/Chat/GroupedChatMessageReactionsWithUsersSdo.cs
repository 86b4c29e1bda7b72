/*
 * Adds a user list to a grouped reaction; the list is null unless set.
 */
using System.Collections.Generic;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Chat
{
    public class GroupedChatMessageReactionsWithUsersSdo : GroupedChatMessageReactionsSdo
    {
        public List<UserLightSdo> Users { get; set; }
    }
}
