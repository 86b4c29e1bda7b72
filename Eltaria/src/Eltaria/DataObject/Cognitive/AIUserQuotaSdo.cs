/*
 * Per-user daily usage counters for sharing and admin generation, with the reset day.
 */
namespace Eltaria.DataObject.Cognitive;

public class AIUserQuotaSdo
{
    public int AIDailyGeneratedContentSharingUsage { get; set; }
    public int AIDailyGeneratedContentAdminUsage { get; set; }
    public DateTime DayForUsageReset { get; set; }
}
