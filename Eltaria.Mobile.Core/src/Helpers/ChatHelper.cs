/*
 * Picks the localized text shown in place of a deleted chat message. It checks in a fixed order:
 * first whether the current user did the deletion, then the deletion type, and finally a generic
 * label.
 */
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;
using System;

namespace Eltaria.Mobile.Core.Helpers
{
    public static class ChatHelper
    {
        public static string GetDeletedResx(Guid deleterId, ChatMessageDeletionTypeSdo deletionType, string deleterName)
        {
            // When there is no current profile or user, the compared value is null and never
            // equals deleterId. Those cases fall through to the name-based checks.
            if (deleterId == EltariaApp.Instance.CurrentUserProfile?.User?.Id && deletionType == ChatMessageDeletionTypeSdo.Creator)
            {
                return ChatStrings.TxtChatMessageRemovedByUserLabel;
            }
            // Any deletion by the current user that was not a Creator deletion gets the label for
            // removal as an administrator.
            if (deleterId == EltariaApp.Instance.CurrentUserProfile?.User?.Id && deletionType != ChatMessageDeletionTypeSdo.Creator)
            {
                return ChatStrings.TxtChatMessageRemovedByUserAsAdmin;
            }
            if (deletionType == ChatMessageDeletionTypeSdo.Creator && !string.IsNullOrEmpty(deleterName))
            {
                return string.Format(ChatStrings.TxtChatMessageRemovedHisMessageLabel, deleterName);
            }
            if (deletionType == ChatMessageDeletionTypeSdo.DeletedByContributor && !string.IsNullOrEmpty(deleterName))
            {
                return string.Format(ChatStrings.TxtChatMessageRemovedByRoomAdminLabel, deleterName);
            }
            if (deletionType == ChatMessageDeletionTypeSdo.RoomAdmin && !string.IsNullOrEmpty(deleterName))
            {
                return string.Format(ChatStrings.TxtChatMessageRemovedByPlatformAdminLabel, deleterName);
            }
            // Reached when the deleter name is null or empty, or the type matches none of the
            // checks above.
            return ChatStrings.TxtChatMessageRemovedLabel;
        }
    }
}
