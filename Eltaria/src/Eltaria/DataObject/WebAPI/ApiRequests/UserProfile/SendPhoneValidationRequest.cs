/*
 * Carries only the phone number for a phone validation request.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    public class SendPhoneValidationRequest
    {
        public string PhoneNumber { get; set; }
    }
}
