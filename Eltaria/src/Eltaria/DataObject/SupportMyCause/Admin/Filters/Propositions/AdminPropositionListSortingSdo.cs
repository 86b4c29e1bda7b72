/*
 * One sort entry on the admin proposition list: the field, a descending flag, and an integer
 * Priority with no range set here.
 */
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.SupportMyCause.Admin.Filters.Propositions
{
    public class AdminPropositionListSortingSdo
    {
        public AdminPropositionListFieldSdo Field { get; set; }

        public bool IsDescending { get; set; }

        public int Priority { get; set; }
    }
}
