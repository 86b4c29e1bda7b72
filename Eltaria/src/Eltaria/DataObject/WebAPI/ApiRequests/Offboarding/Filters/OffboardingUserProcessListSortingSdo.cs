/*
 * One sort key: a field, its direction, and a Priority ranking it among several keys.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Offboarding.Filters
{
    public class OffboardingUserProcessListSortingSdo
    {
        public OffboardingUserProcessListFieldSdo Field { get; set; }

        public bool IsDescending { get; set; }
        public int Priority { get; set; }

    }
}
