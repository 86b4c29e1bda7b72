/*
 * Facebook target audience whose Network is always facebook. It holds a list of locale items and a
 * list of Facebook geolocation items, both null until assigned.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Share.TargetAudience
{
    public class FacebookTargetAudienceSdo : TargetAudienceSdo
    {
        public override SocialNetworkNameSdo Network => SocialNetworkNameSdo.facebook;

        public List<ListItemSdo> Locales { get; set; }
        public List<FacebookGeoLocEntityItemSdo> GeoLocations { get; set; }
    }
}
