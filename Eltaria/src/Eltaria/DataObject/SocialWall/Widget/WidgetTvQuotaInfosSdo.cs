/*
 * Reports the TV widget quota: how many were created, the maximum, and whether it is reached.
 */
namespace Eltaria.DataObject.SocialWall.Widget
{
    public class WidgetTvQuotaInfosSdo
    {
        public bool IsQuotaReached { get; set; }

        public int TotalCreated { get; set; }

        public int QuotaMax { get; set; }
    }
}
