/*
 * Four values, numbered 0 to 3 by position; Sendings, declared last, is 3.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Offboarding.Filters
{
    public enum OffboardingUserProcessListFieldSdo
    {
        Name,
        State,
        ConfirmationDate,
        Sendings
    }
}
