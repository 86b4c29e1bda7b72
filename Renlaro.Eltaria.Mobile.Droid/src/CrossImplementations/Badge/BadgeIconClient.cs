/*
 * Keeps per-company badge counts in Xamarin.Essentials Preferences and mirrors them onto the
 * Android launcher icon. Three kinds of count are stored: notifications, a chat total, and one
 * count per chat room. The chat total is meant to track the sum of the rooms, so every room method
 * adjusts the total along with the room value. Each change to a count ends in SetAppIconBadge,
 * which shows notifications plus chat through a provider obtained from the factory. A
 * pipe-separated list of room ids with nonzero counts is kept per company so that LogOff can find
 * and delete every per-room key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.CurrentActivity;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.PushNotifications;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge
{
    public class BadgeIconClient : IBadgeIconClient
    {
        /// <summary>
        /// Every key is suffixed with "-{companyId}", so counts for different companies never share
        /// storage. Room counts reuse ChatBadgeKey with a further "-{roomId}" suffix.
        /// </summary>
        const string NotificationBadgeKey = "NotificationBadgeNumber";
        const string ChatBadgeKey = "ChatBadgeNumber";
        /// <summary>
        /// Holds the pipe-separated ids of the rooms whose stored count is nonzero.
        /// </summary>
        const string AllChatRoomKey = "AllChatRooms";
        /// <summary>
        /// This flag is raised when the notification count is incremented or set. Nothing in this
        /// class lowers it; other code can do so through StoreShouldInvalidateNotificationCache.
        /// </summary>
        const string ShouldInvalidateNotificationCacheKey = "ShouldInvalidateNotificationCache";

        /// <summary>
        /// There is one factory per client, and SetAppIconBadge asks it for a provider on every
        /// update.
        /// </summary>
        Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge.Providers.BadgeProviderFactory badgeFactory = new Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge.Providers.BadgeProviderFactory();

        /// <summary>
        /// The server's unread counts replace the stored ones: each room's, and the chat badge as
        /// their sum. A response without counts changes nothing.
        /// </summary>
        public void SetChatUnreadCountBadgeValueFromApi(GetRoomMessageUnreadCountResponse response, Guid companyId)
        {
            var unreadCountByRoom = response?.UnreadCountByRoom;
            if (unreadCountByRoom == null)
                return;

            foreach (var room in unreadCountByRoom)
            {
                // Each call also shifts the stored chat total by that room's change and updates
                // the icon. The total is therefore provisional until the line after the loop
                // overwrites it. Rooms missing from the response keep their stored counts.
                SetRoomBadgeValue(companyId, room.Key, room.Value);
            }

            // Example: rooms {A: 2, B: 5} store 2 and 5 and set the chat badge to 7, whatever the
            // earlier total was. An empty dictionary sets it to 0.
            SetChatBadgeValue(companyId, unreadCountByRoom.Values.Sum());
        }

        #region Notification badge
        public void DecrementNotificationBadge(Guid companyId)
        {
            var notificationBadgeValue = GetNotificationBadgeValue(companyId);

            // Only a positive count is lowered. A count of zero or below, which
            // SetNotificationBadgeValue can store, is rewritten as 0 by ResetNotificationBadge.
            // Example: 3 becomes 2, and the icon shows 2 plus the chat count.
            if (notificationBadgeValue > 0)
            {
                StoreNotificationBadgeValue(companyId, notificationBadgeValue - 1);
                var chatBadgeValue = GetChatBadgeValue(companyId);

                SetAppIconBadge(notificationBadgeValue - 1, chatBadgeValue);
            }
            else
            {
                ResetNotificationBadge(companyId);
            }
        }

        public void IncrementNotificationBadge(Guid companyId)
        {
            try
            {
                var notificationBadgeValue = GetNotificationBadgeValue(companyId) + 1;
                var chatBadgeValue = GetChatBadgeValue(companyId);

                StoreNotificationBadgeValue(companyId, notificationBadgeValue);

                SetAppIconBadge(notificationBadgeValue, chatBadgeValue);

                // This runs only after the count is stored and the icon updated. An exception
                // earlier in the block is logged and skips it.
                StoreShouldInvalidateNotificationCache(companyId, true);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Stores the value as given, with no clamping, and raises the invalidate flag just as an
        /// increment does.
        /// </summary>
        public void SetNotificationBadgeValue(Guid companyId, int notificationBadgeValue)
        {
            try
            {
                var chatBadgeValue = GetChatBadgeValue(companyId);

                StoreNotificationBadgeValue(companyId, notificationBadgeValue);

                SetAppIconBadge(notificationBadgeValue, chatBadgeValue);

                StoreShouldInvalidateNotificationCache(companyId, true);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Zeroes only the notification count. The icon keeps showing the chat count, and the
        /// invalidate flag is left unchanged.
        /// </summary>
        public void ResetNotificationBadge(Guid companyId)
        {
            var chatBadgeValue = GetChatBadgeValue(companyId);

            StoreNotificationBadgeValue(companyId, 0);

            SetAppIconBadge(0, chatBadgeValue);
        }

        public int GetNotificationBadgeValue(Guid companyId)
        {
            return GetStoredNotificationBadgeValue(companyId);
        }

        int GetStoredNotificationBadgeValue(Guid companyId)
        {
            // A missing key reads as 0.
            return Preferences.Get($"{NotificationBadgeKey}-{companyId}", 0);
        }

        void StoreNotificationBadgeValue(Guid companyId, int notificationBadgeValue)
        {
            Preferences.Set($"{NotificationBadgeKey}-{companyId}", notificationBadgeValue);
        }

        /// <summary>
        /// Public writer for the flag. The increment and set paths store true here, and other code
        /// can store false.
        /// </summary>
        public void StoreShouldInvalidateNotificationCache(Guid companyId, bool shouldInvalidateNotificationCache)
        {
            Preferences.Set($"{ShouldInvalidateNotificationCacheKey}-{companyId}", shouldInvalidateNotificationCache);
        }

        public bool GetShouldInvalidateNotificationCache(Guid companyId)
        {
            return Preferences.Get($"{ShouldInvalidateNotificationCacheKey}-{companyId}", false);
        }

        #endregion

        #region Chat badge
        public void IncrementChatBadge(Guid companyId)
        {
            try
            {
                var chatBadgeValue = GetChatBadgeValue(companyId) + 1;
                var notificationBadgeValue = GetNotificationBadgeValue(companyId);

                StoreChatBadgeValue(companyId, chatBadgeValue);

                SetAppIconBadge(notificationBadgeValue, chatBadgeValue);
            }
            catch
            {

            }
        }

        public void DecrementChatBadge(Guid companyId)
        {
            var chatBadgeValue = GetChatBadgeValue(companyId);

            // Same rule as the notification decrement: a positive chat count drops by one, and
            // anything else is rewritten as 0. Room counts are not touched here.
            if (chatBadgeValue > 0)
            {
                StoreChatBadgeValue(companyId, chatBadgeValue - 1);

                int notificationBadgeValue = GetNotificationBadgeValue(companyId);

                SetAppIconBadge(notificationBadgeValue, chatBadgeValue - 1);
            }
            else
            {
                ResetChatBadge(companyId);
            }
        }

        public void ResetChatBadge(Guid companyId)
        {
            int notificationBadgeValue = GetNotificationBadgeValue(companyId);

            StoreChatBadgeValue(companyId, 0);

            // SetAppIconBadge only adds its two arguments, so the icon shows the notification
            // count alone.
            SetAppIconBadge(0, notificationBadgeValue);
        }

        /// <summary>
        /// Overwrites the chat total directly and leaves the stored room counts as they are.
        /// </summary>
        public void SetChatBadgeValue(Guid companyId, int chatBadgeValue)
        {
            try
            {
                int notificationBadgeValue = GetNotificationBadgeValue(companyId);

                StoreChatBadgeValue(companyId, chatBadgeValue);

                SetAppIconBadge(notificationBadgeValue, chatBadgeValue);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);

            }
        }

        public int GetChatBadgeValue(Guid companyId)
        {
            return GetStoredChatBadgeValue(companyId);
        }

        int GetStoredChatBadgeValue(Guid companyId)
        {
            return Preferences.Get($"{ChatBadgeKey}-{companyId}", 0);
        }

        void StoreChatBadgeValue(Guid companyId, int chatBadgeValue)
        {
            Preferences.Set($"{ChatBadgeKey}-{companyId}", chatBadgeValue);
        }

        #endregion



        #region Room badges

        /// <summary>
        /// Raises both the room count and the chat total by one, so the total keeps pace with its
        /// rooms. Example: room 2 and chat 5 become room 3 and chat 6. Exceptions are swallowed.
        /// </summary>
        public void IncrementRoomBadge(Guid companyId, Guid roomId)
        {

            try
            {
                var roomBadgeValue = GetRoomBadgeValue(companyId, roomId) + 1;
                var chatBadgeValue = GetChatBadgeValue(companyId) + 1;
                var notificationBadgeValue = GetNotificationBadgeValue(companyId);

                StoreRoomBadgeValue(companyId, roomId, roomBadgeValue);
                StoreChatBadgeValue(companyId, chatBadgeValue);
                SetAppIconBadge(notificationBadgeValue, chatBadgeValue);

            }
            catch
            {

            }
        }

        public void DecrementRoomBadge(Guid companyId, Guid roomId)
        {
            var roomBadgeValue = GetRoomBadgeValue(companyId, roomId);

            // Only a positive room count is lowered, and the chat total is lowered by one with it.
            // Example: room 1 and chat 4 become room 0, with the room key removed, and chat 3.
            if (roomBadgeValue > 0)
            {
                StoreRoomBadgeValue(companyId, roomId, roomBadgeValue - 1);

                var notificationBadgeValue = GetNotificationBadgeValue(companyId);
                var chatBadgeValue = GetChatBadgeValue(companyId);
                chatBadgeValue -= 1;
                StoreChatBadgeValue(companyId, chatBadgeValue);
                SetAppIconBadge(notificationBadgeValue, chatBadgeValue);
            }
            else
            {
                ResetRoomBadge(companyId, roomId);
            }
        }

        public void ResetRoomBadge(Guid companyId, Guid roomId)
        {
            var notificationBadgeValue = GetNotificationBadgeValue(companyId);
            var chatBadgeValue = GetChatBadgeValue(companyId);
            var roomBadgeValue = GetRoomBadgeValue(companyId, roomId);

            // Removes this room's share from the chat total, floored at 0. Example: chat 9 and
            // room 3 give 6; chat 4 and room 6 give max(-2, 0) = 0.
            chatBadgeValue = Math.Max(chatBadgeValue - roomBadgeValue, 0);

            StoreChatBadgeValue(companyId, chatBadgeValue);
            StoreRoomBadgeValue(companyId, roomId, 0);
            // The icon shows the sum of both counts.
            SetAppIconBadge(chatBadgeValue, notificationBadgeValue);
        }

        public void SetRoomBadgeValue(Guid companyId, Guid roomId, int value)
        {
            try
            {
                var roomBadgeValue = GetRoomBadgeValue(companyId, roomId);
                var notificationBadgeValue = GetNotificationBadgeValue(companyId);
                var chatBadgeValue = GetChatBadgeValue(companyId);
                // Swaps this room's old share of the total for the new one. Example: chat 7, room
                // 3 and value 5 give 7 - 3 + 5 = 9. Unlike ResetRoomBadge, the result is not
                // floored.
                chatBadgeValue = chatBadgeValue - roomBadgeValue + value;

                StoreRoomBadgeValue(companyId, roomId, value);
                StoreChatBadgeValue(companyId, chatBadgeValue);
                SetAppIconBadge(notificationBadgeValue, chatBadgeValue);
            }
            catch
            {

            }
        }

        public int GetRoomBadgeValue(Guid companyId, Guid roomId)
        {
            return GetStoredRoomBadgeValue(companyId, roomId);
        }

        int GetStoredRoomBadgeValue(Guid companyId, Guid roomId)
        {
            return Preferences.Get($"{ChatBadgeKey}-{companyId}-{roomId}", 0);
        }

        /// <summary>
        /// Storing 0 deletes the room key and drops the id from the room list, and the list key
        /// itself is removed once the list is empty. A nonzero value adds the id only if it is
        /// missing, so the list holds no duplicates, and then writes the count. Every listed id
        /// must parse as a Guid, or Guid.Parse throws a FormatException.
        /// </summary>
        void StoreRoomBadgeValue(Guid companyId, Guid roomId, int roomBadgeValue)
        {
            if (roomBadgeValue == 0)
            {
                // A missing list yields an empty string, which splits into one empty entry; the
                // whitespace filter drops it, leaving an empty list. Example: removing a from
                // "a|b" stores "b", and removing b afterwards deletes the key.
                var allRoomIds = Preferences.Get($"{AllChatRoomKey}-{companyId}", string.Empty).Split("|", StringSplitOptions.None).Where(s => !string.IsNullOrWhiteSpace(s)).Select(idString => Guid.Parse(idString)).ToList();

                if (allRoomIds.Contains(roomId))
                {
                    allRoomIds.Remove(roomId);

                    if (allRoomIds.Any())
                    {
                        Preferences.Set($"{AllChatRoomKey}-{companyId}", string.Join("|", allRoomIds.Select(id => id.ToString()).ToList()));
                    }
                    else
                    {
                        Preferences.Remove($"{AllChatRoomKey}-{companyId}");
                    }
                }

                Preferences.Remove($"{ChatBadgeKey}-{companyId}-{roomId}");
            }
            else
            {
                var allRoomIds = Preferences.Get($"{AllChatRoomKey}-{companyId}", string.Empty).Split("|", StringSplitOptions.None).Where(s => !string.IsNullOrWhiteSpace(s)).Select(idString => Guid.Parse(idString)).ToList();
                if (!allRoomIds.Contains(roomId))
                {
                    allRoomIds.Add(roomId);

                    Preferences.Set($"{AllChatRoomKey}-{companyId}", string.Join("|", allRoomIds.Select(id => id.ToString()).ToList()));
                }

                // A room key is written only together with the room's entry in the list. That
                // pairing is what lets ResetAllRoomBadges find every room key.
                Preferences.Set($"{ChatBadgeKey}-{companyId}-{roomId}", roomBadgeValue);
            }
        }
        #endregion

        /// <summary>
        /// Only the sum reaches the provider. An exception from SetBadge is swallowed, so the
        /// stored counts stay updated even when the icon cannot be. GetBadgeProvider runs outside
        /// the try, so its failures reach the caller.
        /// </summary>
        void SetAppIconBadge(int notificationBadgeValue, int chatBadgeValue)
        {
            Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge.Providers.BadgeProvider badgeProvider = badgeFactory.GetBadgeProvider();

            try
            {
                int badgeValue = notificationBadgeValue + chatBadgeValue;
                badgeProvider.SetBadge(badgeValue);
            }
            catch
            {

            }
        }

        public void LogOff(Guid companyId)
        {
            // Order matters. Notifications are zeroed first, so ResetChatBadge then sets the icon
            // to 0. ResetAllRoomBadges only deletes keys and does not touch the icon or the chat
            // total, which is already 0.
            ResetNotificationBadge(companyId);

            ResetChatBadge(companyId);

            ResetAllRoomBadges(companyId);
        }

        void ResetAllRoomBadges(Guid companyId)
        {
            // With no stored list, this yields an empty list and only the final removal runs.
            var allRoomIds = Preferences.Get($"{AllChatRoomKey}-{companyId}", string.Empty).Split("|", StringSplitOptions.None).Where(s => !string.IsNullOrWhiteSpace(s)).Select(idString => Guid.Parse(idString)).ToList();

            if (allRoomIds.Any())
            {
                foreach (var roomId in allRoomIds)
                {
                    Preferences.Remove($"{ChatBadgeKey}-{companyId}-{roomId}");
                }
            }

            Preferences.Remove($"{AllChatRoomKey}-{companyId}");
        }
    }
}
