/*
 * Paging input for offboarding processes, defaulting to page 1 of 5.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Offboarding
{
    public class OffboardingProcessListRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 5;
    }
}
