/*
 * State predicates for newsletters: which states are displayable, published or terminated, whether
 * an action needs delivery and whether a newsletter may be published, plus the fixed state list
 * for the admin Gantt planning.
 */
using Eltaria.DataObject.Newsletter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Newsletter
{
    public static class NewsletterStateExtensions
    {
        /// <summary>
        /// published, finished and paused are displayable; every other state is not.
        /// </summary>
        private static List<NewsletterStateSdo> _displayableState = new List<NewsletterStateSdo>
        {            
            NewsletterStateSdo.published,
            NewsletterStateSdo.finished,
            NewsletterStateSdo.paused
        };

        private static List<NewsletterStateSdo> _deliveryState = new List<NewsletterStateSdo>
        {            
            NewsletterStateSdo.published
        };

        public static bool IsDisplayable(this NewsletterStateSdo ns)
        {
            return _displayableState.Contains(ns);
        }

        /// <summary>
        /// Preview or replay bypass the state check: a paused newsletter with isPreview true is
        /// publishable, and with both flags false only published passes.
        /// </summary>
        public static bool IsPublishable(this NewsletterStateSdo ns, bool isPreview, bool isReplay)
        {
            return ns == NewsletterStateSdo.published || isPreview || isReplay;
        }

        /// <summary>
        /// MailingPreview needs delivery in every state; Mailing needs it only when published, so
        /// paused plus Mailing gives false.
        /// </summary>
        public static bool IsDeliveryNeeded(this NewsletterStateSdo ns, NewsletterActionTypeSdo nat)
        {
            return (_deliveryState.Contains(ns) && nat == NewsletterActionTypeSdo.Mailing)
                || nat == NewsletterActionTypeSdo.MailingPreview;
        }

        public static bool IsTerminated(this NewsletterStateSdo ns) 
        {
            return ns == NewsletterStateSdo.finished;
        }

        public static bool IsPublished(this NewsletterStateSdo ns)
        {
            return ns == NewsletterStateSdo.published;
        }

        /// <summary>
        /// Returns a new list on each call, so callers may modify it; finished is displayable but
        /// left out here.
        /// </summary>
        public static List<NewsletterStateSdo> ListStatesDisplayedInAdminContentGanttPlanning()
        {
            return new List<NewsletterStateSdo>()
            {
                NewsletterStateSdo.published, NewsletterStateSdo.paused
            };
        }
    }
}
