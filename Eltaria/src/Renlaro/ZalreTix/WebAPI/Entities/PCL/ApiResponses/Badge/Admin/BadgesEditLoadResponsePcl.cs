/*
 * Bundles what a badge edit form loads: three display flags, the badge with its criteria, the
 * available actions and category names, language info and stats. Uploader details appear twice:
 * once for the badge itself and once as a list for its criteria.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Admin
{
    public class BadgesEditLoadResponsePcl : ControllerResponsePcl
    {
        public bool DisplayAudience { get; set; }
        public bool DisplayBonusly { get; set; }
        public bool DisplayPanopli { get; set; }
        public BadgeSdoWithCriteria BadgeForm { get; set; }
        public List<EntityActionSdo> AvailableActions { get; set; }
        public UploaderInfosSdo UploaderInfos { get; set; }
        public List<UploaderInfosSdo> CriteriaUploaderInfos { get; set; }
        public IEnumerable<string> AvailableCategory { get; set; }
        public LanguageContentInfosSdo LangInfos { get; set; }
        public UserBadgeStatsSdo BadgeStats { get; set; }
    }
}
