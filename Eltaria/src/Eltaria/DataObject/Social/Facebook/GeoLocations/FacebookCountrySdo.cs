/*
 * A Facebook country location whose label is just the name, or an empty string when Name is null,
 * the same as the base.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Social.Facebook;

namespace Eltaria.DataObject.Social.Facebook.GeoLocations
{
    public class FacebookCountrySdo : FacebookGeoLocationSdo
    {
        public override FacebookGeoLocationTypeSdo GeoLocType => FacebookGeoLocationTypeSdo.country;

        public override string GetLabel()
        {
            return Name ?? "";
        }
    }
}
