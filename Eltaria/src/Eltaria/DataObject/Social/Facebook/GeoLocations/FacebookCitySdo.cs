/*
 * A Facebook city location whose label joins city, region and country; for example, Name "Lyon",
 * Region "Rhône" and CountryName "France" give "Lyon, Rhône, France".
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Social.Facebook;

namespace Eltaria.DataObject.Social.Facebook.GeoLocations
{
    public class FacebookCitySdo : FacebookGeoLocationSdo
    {
        public override FacebookGeoLocationTypeSdo GeoLocType => FacebookGeoLocationTypeSdo.city;


        public string Region { get; set; }
        public int RegionId { get; set; }

        public override string GetLabel()
        {
            return Name + ", " + Region + ", " + CountryName;
        }
    }
}
