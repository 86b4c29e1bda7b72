/*
 * A location of any other Facebook type, whose kind comes from the constructor argument. The
 * parameterless constructor leaves GeoLocType at the enum's zero value.
 */
using Eltaria.DataObject.SocialWall;

namespace Eltaria.DataObject.Social.Facebook.GeoLocations
{
    public class FacebookGeoLocationOthersSdo : FacebookGeoLocationSdo
    {
        public override FacebookGeoLocationTypeSdo GeoLocType { get; }

        public FacebookGeoLocationOthersSdo() { }

        public FacebookGeoLocationOthersSdo(FacebookGeoLocationTypeSdo locType)
        {
            GeoLocType = locType;
        }
    }
}
