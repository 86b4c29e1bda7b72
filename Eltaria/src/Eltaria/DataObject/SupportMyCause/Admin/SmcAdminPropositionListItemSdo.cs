/*
 * Admin list row for one proposition: title, category, state, dates, vote count and author. Rank
 * is nullable, so an unranked proposition carries null.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminPropositionListItemSdo
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public SmcAdminPropositionCategorySdo Category { get; set; }
        public SmcPropositionStateSdo State { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastEditDate { get; set; }
        public int VoteCount { get; set; }
        public int? Rank { get; set; }
        public UserListItemSdo User { get; set; }
    }
}
