/*
 * LinkedIn target audience whose Network is always linkedin. It holds ten ListItemSdo lists of
 * chosen facet values, and GetCheckAudienceQueryParam turns any one of them into a URI-escaped
 * facet clause.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Share.TargetAudience
{
    public class LinkedInTargetAudienceSdo : TargetAudienceSdo
    {
        public override SocialNetworkNameSdo Network => SocialNetworkNameSdo.linkedin;

        public List<ListItemSdo> GeoLocations { get; set; }
        public List<ListItemSdo> InterfaceLocales { get; set; }
        public List<ListItemSdo> Degrees { get; set; }
        public List<ListItemSdo> FieldsOfStudy { get; set; }
        public List<ListItemSdo> Industries { get; set; }
        public List<ListItemSdo> JobFunctions { get; set; }
        public List<ListItemSdo> Seniorities { get; set; }
        public List<ListItemSdo> StaffCountRanges { get; set; }
        public List<ListItemSdo> AgeRanges { get; set; }
        public List<ListItemSdo> Skills { get; set; }

        /// <summary>
        /// Builds one clause for a facet; callers pass one of the lists above with its facet name.
        /// </summary>
        public string GetCheckAudienceQueryParam(List<ListItemSdo> oneFieldItems, string fieldName)
        {
            // A null or empty list gives an empty string, so the caller can skip the facet.
            if (oneFieldItems?.Any() != true) { return ""; }

            // Each item's Value is escaped separately and the results are joined with commas,
            // which are left unescaped. A null Value makes EscapeDataString throw
            // ArgumentNullException.
            var joinIds = string.Join(",", oneFieldItems.Select(it => System.Uri.EscapeDataString(it.Value)));
            var completeFieldName = System.Uri.EscapeDataString("urn:li:adTargetingFacet:" + fieldName);
            // E.g. values "a" and "b c" with fieldName "skills" give
            // (or:(urn%3Ali%3AadTargetingFacet%3Askills:List(a,b%20c))), since the colons in the
            // prefix are escaped as well.
            return $"(or:({completeFieldName}:List({joinIds})))";
        }
    }
}
