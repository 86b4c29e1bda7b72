/*
 * Carries a phone number, its phone code, and whether it is validated.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    public class SavePhoneRequest
    {
        public string PhoneNumber { get; set; }

        public string PhoneCode { get; set; }

        public bool PhoneValidated { get; set; }
    }
}
