/*
 * Admin detail of one project, extending the list item with categories, lifecycle dates and a
 * voter count. The constructor hands the list-item values, audience included, to the base
 * constructor and assigns the rest itself; HasCategories is derived from Categories.
 */
using Eltaria.DataObject.User;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminDetailedProjectSdo : SmcAdminProjectListItemSdo
    {
        /// <summary>
        /// Arguments id through voteCount, plus audience, go to the base; voterCount, every date
        /// from creationDate on, and categories are stored here.
        /// </summary>
        public SmcAdminDetailedProjectSdo(Guid id, string title, SmcProjectStateSdo state, DateTime? submitDate, DateTime? endedDate, int validatedCount, int refusedCount, 
            UserListItemSdo creator, Guid potId, int propositionCount, int voteCount, int voterCount, DateTime creationDate, DateTime editDate, DateTime? selectDate, 
            DateTime? voteDate, DateTime? deliberateDate, DateTime? archivedDate, DateTime? deletedDate, List<SmcCategorySdo> categories, SmcAudienceSdo audience) 
            : base(id, title, state, submitDate, endedDate, validatedCount, refusedCount, creator, potId, propositionCount, voteCount, audience)
        {
            CreationDate = creationDate;
            EditDate = editDate;
            SelectDate = selectDate;
            VoteDate = voteDate;
            DeliberateDate = deliberateDate;
            ArchivedDate = archivedDate;
            DeletedDate = deletedDate;
            VoterCount = voterCount;
            Categories = categories;
        }

        /// <summary>
        /// The initializer runs before the constructor body, which then replaces the list with the
        /// categories argument, so passing null leaves Categories null.
        /// </summary>
        public List<SmcCategorySdo> Categories { get; set; } = new List<SmcCategorySdo>();

        public DateTime CreationDate { get; set; }

        public DateTime EditDate { get; set; }
    
        public DateTime? ArchivedDate { get; set; }
    
        public DateTime? DeletedDate { get; set; }

        public DateTime? SelectDate { get; set; }

        public DateTime? VoteDate { get; set; }

        public DateTime? DeliberateDate { get; set; }

        public int VoterCount { get; set; }

        public bool HasCategories
        {
            get
            {
                // With null Categories, ?.Count yields a null int?, and null > 0 is false, so both
                // null and an empty list give false, while one category gives true.
                return Categories?.Count > 0;
            }
        }
    }
}
