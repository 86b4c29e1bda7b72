/*
 * Contract for badge counters. Notification and chat badges are keyed by company id, and room
 * badges by company id and room id. Each badge kind has increment, reset, set and get operations.
 * A flag per company records whether the notification cache should be invalidated.
 */
using System;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;

namespace Eltaria.Mobile.Core.CrossPlugins.PushNotifications
{
    public interface IBadgeIconClient
    {
        void IncrementNotificationBadge(Guid companyId);
        void DecrementNotificationBadge(Guid companyId);
        void ResetNotificationBadge(Guid companyId);
        void SetNotificationBadgeValue(Guid companyId, int value);
        int GetNotificationBadgeValue(Guid companyId);
        /// <summary>
        /// Sets the chat count from an unread-count API response rather than from a plain integer.
        /// </summary>
        void SetChatUnreadCountBadgeValueFromApi(GetRoomMessageUnreadCountResponse response, Guid companyId);

        void IncrementChatBadge(Guid companyId);
        void DecrementChatBadge(Guid companyId);
        void ResetChatBadge(Guid companyId);
        void SetChatBadgeValue(Guid companyId, int value);
        int GetChatBadgeValue(Guid companyId);

        void IncrementRoomBadge(Guid companyId, Guid roomId);
        void ResetRoomBadge(Guid companyId, Guid roomId);
        void SetRoomBadgeValue(Guid companyId, Guid roomId, int value);
        int GetRoomBadgeValue(Guid companyId, Guid roomId);

        void StoreShouldInvalidateNotificationCache(Guid companyId, bool shouldInvalidateNotificationCache);

        bool GetShouldInvalidateNotificationCache(Guid companyId);

        void LogOff(Guid companyId);

    }
}
