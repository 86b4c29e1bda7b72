/*
 * Facebook geolocation item that adds a type, country code and name, a region and a nullable
 * region id to the text and value pair.
 */
using Eltaria.DataObject.Social.Facebook.GeoLocations;

namespace Eltaria.DataObject.Share.TargetAudience
{
    public class FacebookGeoLocEntityItemSdo : SocialNetworkEntityItemSdo
    {
        public FacebookGeoLocationTypeSdo GeoLocType { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string Region { get; set; }
        public int? RegionId { get; set; }

        /// <summary>
        /// Sort key is the numeric value of the geolocation type, so items group in enum order.
        /// </summary>
        public int OrderByType() => (int)GeoLocType;
    }
}
