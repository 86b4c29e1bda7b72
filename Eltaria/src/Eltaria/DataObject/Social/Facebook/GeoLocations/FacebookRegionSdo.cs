/*
 * A Facebook region location whose label is the name followed by the country, such as "Bavaria,
 * Germany", where a null part shows as nothing.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Social.Facebook;

namespace Eltaria.DataObject.Social.Facebook.GeoLocations
{
    public class FacebookRegionSdo : FacebookGeoLocationSdo
    {
        public override FacebookGeoLocationTypeSdo GeoLocType => FacebookGeoLocationTypeSdo.region;


        public override string GetLabel()
        {
            return Name + ", " + CountryName;
        }
    }
}
