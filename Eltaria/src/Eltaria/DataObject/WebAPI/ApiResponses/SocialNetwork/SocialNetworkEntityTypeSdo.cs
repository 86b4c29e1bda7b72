/*
 * Seven values, numbered 0 to 6 by position; LinkedInGeoLocation, declared last after the Facebook
 * values, is 6.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialNetwork
{
    public enum SocialNetworkEntityTypeSdo
    {
        LinkedInIndustry,
        LinkedInLocation,
        LinkedInFieldsOfStudy,
        FacebookRegion,
        FacebookCity,
        FacebookGeoLocation,
        LinkedInGeoLocation,
    }
}
