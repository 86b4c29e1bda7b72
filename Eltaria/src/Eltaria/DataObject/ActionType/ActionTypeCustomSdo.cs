/*
 * Custom action definition holding a score, flags, an optional audience and a list of per-culture
 * contents; Title is computed from the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.ActionType
{
    public class ActionTypeCustomSdo
    {
        public Guid Id { get; set; }

        public Guid ActId { get; set; }

        public Guid CopId { get; set; }

        public Guid? AudienceId { get; set; }

        public string AudienceName { get; set; }

        /// <summary>
        /// DataAnnotations validation rejects scores outside -1,000,000 to 1,000,000 inclusive, so
        /// negative scores pass.
        /// </summary>
        [Range(-1000000, 1000000)]
        public int Scoring { get; set; }

        public bool IsEngagingAction { get; set; }

        public bool IsInternal { get; set; }

        public string NotifImageUrl { get; set; }

        public bool IsDeleted { get; set; }

        public List<ActionTypeCustomContentSdo> ActionTypeCustomContents { get; set; }

        public string Title
        {
            get
            {
                // A null list gives an empty string, but a list with no IsDefault entry gives
                // null; if several entries are default, the first one wins.
                if (ActionTypeCustomContents == null) return "";

                return ActionTypeCustomContents.FirstOrDefault(c => c.IsDefault)?.Title;
            }
        }

        public DateTime LastEditedAt { get; set; }
    }
}
