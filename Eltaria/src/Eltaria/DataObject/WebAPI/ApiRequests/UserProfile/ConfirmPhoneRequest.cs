/*
 * Carries a phone number with the code that confirms it.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    public class ConfirmPhoneRequest
    {
        public string PhoneNumber { get; set; }

        public string Code { get; set; }

    }
}
