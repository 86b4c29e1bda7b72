/*
 * One filter entry on the admin project list: the field to test, its value held as a string, and a
 * NumberOperatorSdo comparison.
 */
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.SupportMyCause.Admin.Filters.Projects
{
    public class AdminProjectListFilterSdo
    {
        public AdminProjectListFieldSdo Field { get; set; }

        public string JsonValue { get; set; }

        public NumberOperatorSdo Operator { get; set; }
    }
}
