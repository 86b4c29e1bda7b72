/*
 * One calendar cell: a publishing item, its post content, creator and whether stats may be shown.
 */
using Eltaria.DataObject.SocialNetwork.Post;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.SocialMediaPublishing
{
    public class SmpCalendarCellSdo 
    {
        public SmpCalendarCellSdo()
        {
        }

        public SmpCalendarCellSdo(SmpItemSdo smpItem, bool isStatFeatureEnabled)
        {
            SmpItem = smpItem;
            // Computed once here, so later changes to SmpItem do not update it. A null item gives
            // false, and so does a disabled stat feature.
            CanHavePostStats = isStatFeatureEnabled && SmpItem?.CanHavePostStats() == true;
        }

        public SmpItemSdo SmpItem { get; set; }
        public SmpPostDataSdo SmpPostData { get; set; }

        public UserLightSdo Creator { get; set; }

        public bool CanHavePostStats { get; set; }
    }
}
