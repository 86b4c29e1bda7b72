/*
 * Returns one new badge criterion with its upload details, plus the same two display flags found
 * on the badge edit-load response.
 */
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Media;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge
{
    public class BadgeNewCriteriaResponsePcl : ControllerResponsePcl
    {
        public BadgeCriteriaSdo Criteria { get; set; }
        public UploaderInfosSdo CriteriaUploadInfo { get; set; }
        public bool DisplayBonusly { get; set; }
        public bool DisplayPanopli { get; set; }
    }
}
