/*
 * One sort entry on the admin project list: the field, a descending flag, and an integer Priority
 * with no range set here.
 */
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.SupportMyCause.Admin.Filters.Projects
{
    public class AdminProjectListSortingSdo
    {
        public AdminProjectListFieldSdo Field { get; set; }
        
        public bool IsDescending { get; set; }

        public int Priority { get; set; }
    }
}
