/*
 * Holds the quota limits and the current usage for end users and for power users.
 */
namespace Eltaria.DataObject.StatsV2.Result
{
	public class AIQuotaInfosSdo
	{
		public int QuotaEndUser { get; set; }

		public int QuotaPowerUser { get; set; }

		public int UsageEndUser { get; set; }

		public int UsagePowerUser { get; set; }
	}
}
