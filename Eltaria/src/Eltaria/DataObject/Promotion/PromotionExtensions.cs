/*
 * Wraps challenges, notifications and posts into the matching promotion item subclasses, either
 * one at a time or as whole sequences. The single-item overloads only store the source object in a
 * new item. The list overloads map each element through the overload chosen by its element type
 * and build the result list at once.
 */
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Notifications;
using Eltaria.DataObject.Post;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Promotion
{
    public static class PromotionExtensions
    {
        public static PromotionChallengeItemSdo ToPromotionItem(this ChallengeSdo challenge)
        {
            return new PromotionChallengeItemSdo
            {
                ChallengeInfos = challenge
            };
        }
        /// <summary>
        /// Returns the base type, unlike the challenge overload, so callers receive a
        /// PromotionItemSdo and must cast it to reach NotificationInfos.
        /// </summary>
        public static PromotionItemSdo ToPromotionItem(this Notification notification)
        {
            return new PromotionNotificationItemSdo
            {
                NotificationInfos = notification
            };
        }
        public static PromotionItemSdo ToPromotionItem(this EltariaPostSdo post)
        {
            return new PromotionPostItemSdo
            {
                Post = post
            };
        }

        /// <summary>
        /// Select throws ArgumentNullException on a null sequence. Null elements are not filtered
        /// out and yield items whose ChallengeInfos is null.
        /// </summary>
        public static List<PromotionChallengeItemSdo> ToPromotionItems(this IEnumerable<ChallengeSdo> challenges)
        {
            return challenges.Select(ToPromotionItem).ToList();
        }

        /// <summary>
        /// ToList runs the mapping immediately, so later changes to the source sequence do not
        /// reach the returned list.
        /// </summary>
        public static List<PromotionItemSdo> ToPromotionItems(this IEnumerable<EltariaPostSdo> posts)
        {
            return posts.Select(ToPromotionItem).ToList();
        }
        public static List<PromotionItemSdo> ToPromotionItems(this IEnumerable<Notification> notifications)
        {
            return notifications.Select(ToPromotionItem).ToList();
        }
    }
}
