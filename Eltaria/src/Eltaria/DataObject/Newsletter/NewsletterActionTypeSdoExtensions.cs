/*
 * Extension predicates that classify newsletter action types. Two of them compare against a single
 * enum value. IsDeliveryNeeded instead checks membership in a static list. MailingPreview counts
 * both as a mailing preview and as needing delivery, while plain Preview needs neither.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter
{
    public static class NewsletterActionTypeSdoExtensions
    {
        public static bool IsPreviewAsked(this NewsletterActionTypeSdo nat)
        {
            return nat == NewsletterActionTypeSdo.Preview;
        }
        public static bool IsMailingPreviewAsked(this NewsletterActionTypeSdo nat)
        {
            return nat == NewsletterActionTypeSdo.MailingPreview;
        }
        public static bool IsDeliveryNeeded(this NewsletterActionTypeSdo nat)
        {
            return _deliveryState.Contains(nat);
        }

        /// <summary>
        /// Only Save and MailingPreview make IsDeliveryNeeded return true.
        /// </summary>
        static List<NewsletterActionTypeSdo> _deliveryState = 
                            new List<NewsletterActionTypeSdo>() { NewsletterActionTypeSdo.Save, NewsletterActionTypeSdo.MailingPreview };

    }
}
