/*
 * Holds a postal address as separate free-text parts plus a country code.
 */
namespace Eltaria.DataObject.User.Profile
{
    public class UserAddressSdo
    {
        public string CountryCode { get; set; }
        public string Street { get; set; }
        public string Additional { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
    }
}
