/*
 * Builds the view models for the "what's up" popup from promotion challenges, notifications, posts
 * and policies, and turns a promotion request into query parameters. The notification, policy and
 * post mappings copy fields synchronously. The challenge mapping is asynchronous because it awaits
 * a detail load on the new item before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Legal;
using Eltaria.DataObject.Promotion;
using Eltaria.Mobile.Common.Utils;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class WhatsUpExtensions
    {
        /// <summary>
        /// Id is set in the initializer, before LoadChallengeDetail runs on the item. Status is
        /// assigned only after that call completes, so any Status set during loading is replaced by
        /// the value from the data object.
        /// </summary>
        public static async Task<WhatsUpChallengeItemViewModel> ToWhatsUpItemViewModel(this PromotionChallengeItemSdo challenge)
        {
            var item = new WhatsUpChallengeItemViewModel()
            {
                Id = challenge.ChallengeInfos.Id
            };
            await item.LoadChallengeDetail(false);
            item.Status = challenge.Status;
            return item;
        }

        /// <summary>
        /// The method group binds to the notification overload, so each item is a
        /// WhatsUpMandatoryNotificationViewModel returned as its base type. ToList builds each one
        /// once.
        /// </summary>
        public static IEnumerable<WhatsUpItemViewModel> ToWhatsUpItemViewModels(this IEnumerable<PromotionNotificationItemSdo> notifications)
        {
            return notifications.Select(ToWhatsUpItemViewModel)
                                .ToList();
        }

        /// <summary>
        /// The notification's Content becomes the view model's Message; Id and Title keep their
        /// names.
        /// </summary>
        public static WhatsUpMandatoryNotificationViewModel ToWhatsUpItemViewModel(this PromotionNotificationItemSdo notification)
        {
            return new WhatsUpMandatoryNotificationViewModel()
            {
                Id = notification.NotificationInfos.Id,
                Title = notification.NotificationInfos.Title,
                Message = notification.NotificationInfos.Content
            };
        }

        /// <summary>
        /// For a policy, SignUpText becomes the popup Title, alongside its CguType and Content.
        /// </summary>
        public static WhatsUpPolicyViewModel ToWhatsUpItemViewModel(this PoliciesItemInfosSdo policy)
        {
            return new WhatsUpPolicyViewModel()
            {
                CguType = policy.CguType,
                Title = policy.SignUpText,
                Content = policy.Content
            };
        }

        public static WhatsUpMandatoryPostViewModel ToWhatsUpItemViewModel(this PromotionPostItemSdo post)
        {
            return new WhatsUpMandatoryPostViewModel(post);
        }

        /// <summary>
        /// The single key is the property name "OsSourceName", produced by nameof, so renaming that
        /// property changes the query key that is sent.
        /// </summary>
        public static Dictionary<string, string> AsQueryParameters(this PromotionRequest request)
        {
            return new Dictionary<string, string>()
            {
                { nameof(request.OsSourceName), request.OsSourceName }
            };
        }
    } 
}
