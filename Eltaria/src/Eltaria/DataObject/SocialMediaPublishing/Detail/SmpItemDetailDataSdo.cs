/*
 * Detail view of a calendar cell, built either empty or by copying an existing cell.
 */
namespace Eltaria.DataObject.SocialMediaPublishing.Detail
{
    public class SmpItemDetailDataSdo : SmpCalendarCellSdo
    {
        public SmpItemDetailDataSdo()
        {
        }

        /// <summary>
        /// Copies all four cell properties; the SmpItem and SmpPostData objects are shared with the
        /// source, not cloned. A null argument throws NullReferenceException.
        /// </summary>
        public SmpItemDetailDataSdo(SmpCalendarCellSdo smpCalendarCellData)
        {
            Creator = smpCalendarCellData.Creator;
            SmpItem = smpCalendarCellData.SmpItem;
            SmpPostData = smpCalendarCellData.SmpPostData;
            CanHavePostStats = smpCalendarCellData.CanHavePostStats;
        }
    }
}
