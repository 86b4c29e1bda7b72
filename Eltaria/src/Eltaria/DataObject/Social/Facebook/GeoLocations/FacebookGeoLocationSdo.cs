/*
 * Abstract base for Facebook geolocation targets. Every subclass reports its kind through
 * GeoLocType and shares the key, name and country fields. Json.NET handles the type through
 * FacebookGeoLocationConverter, and GetLabel defaults to Name or an empty string.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Social.Facebook;

namespace Eltaria.DataObject.Social.Facebook.GeoLocations
{
    [JsonConverter(typeof(FacebookGeoLocationConverter))]
    public abstract class FacebookGeoLocationSdo
    {
        public abstract FacebookGeoLocationTypeSdo GeoLocType { get; }

        public string Key { get; set; }
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public bool SupportsRegion { get; set; }
        public bool SupportsCity { get; set; }

        public virtual string GetLabel()
        {
            return Name ?? "";
        }
    }
}
