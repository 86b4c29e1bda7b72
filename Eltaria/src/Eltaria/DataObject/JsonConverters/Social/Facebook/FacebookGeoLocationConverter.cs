using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Social.Facebook.GeoLocations;

namespace Eltaria.DataObject.JsonConverters.Social.Facebook
{
    public class FacebookGeoLocationConverter : JsonCreationConverter<FacebookGeoLocationSdo>
    {
        /// <summary>
        /// Countries, regions and cities have their own class; any other known location type gives
        /// FacebookGeoLocationOthersSdo carrying that type. A missing or unknown type returns null.
        /// </summary>
        protected override FacebookGeoLocationSdo Create(System.Type objectType, JObject jObject)
        {
            var locType = jObject.Value<string>(nameof(FacebookGeoLocationSdo.GeoLocType));
            if (System.Enum.TryParse(locType, out FacebookGeoLocationTypeSdo type))
            {
                switch (type)
                {
                    case FacebookGeoLocationTypeSdo.country:
                        return new FacebookCountrySdo();
                    case FacebookGeoLocationTypeSdo.region:
                        return new FacebookRegionSdo();
                    case FacebookGeoLocationTypeSdo.city:
                        return new FacebookCitySdo();
                    default:
                        return new FacebookGeoLocationOthersSdo(type);
                }
            }

            return null;
        }
    }
}
