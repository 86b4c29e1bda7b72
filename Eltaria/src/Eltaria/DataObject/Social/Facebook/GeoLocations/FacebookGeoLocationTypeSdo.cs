namespace Eltaria.DataObject.Social.Facebook.GeoLocations
{
    /// <summary>
    /// Types of locations
    /// Reminder : FROM FACEBOOK DOC
    /// <para> LOCATION RESTRICTIONS</para>
    /// <para> Certain location sets are larger than others. When creating ad campaigns that target location sets which are too broad, you will receive an error stating that there are too many people to target. When this occurs, simply change your targeting to a smaller set of locations.</para>
    /// <para> Facebook disallows countrywide targeting for certain countries, including Andorra, Iraq, and Nigeria. If you configure countrywide targeting for an Ad Set, the Facebook Ads Manager will display a message stating that there are too many people in the targeted audience to receive distribution.</para>
    /// <para> For example, a country that has a population of 2 million people would be disallowed for countrywide ad set targeting. A work around for geographic restrictions is to combine a list of cities or zip codes.</para>
    /// </summary>
    public enum FacebookGeoLocationTypeSdo
    {
        /// <summary>
        /// Lower-case names matching Facebook's location type strings. The ordinals run from
        /// country = 0 to subneighborhood = 9.
        /// </summary>
        country,
        region,
        large_geo_area,
        medium_geo_area,
        small_geo_area,
        metro_area,
        city,
        subcity,
        neighborhood,
        subneighborhood
    }
}
