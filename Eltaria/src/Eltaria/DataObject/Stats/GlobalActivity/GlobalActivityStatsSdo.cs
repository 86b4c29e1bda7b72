/*
 * Aggregates the global activity view. It holds the last refresh time and the available and
 * selected periods and channels. It also holds external and internal stat items, external and
 * internal evolution data, and two distribution sets. The collection properties have no defaults,
 * so they stay null until assigned.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityStatsSdo
	{
		public System.DateTime LastRefreshDate { get; set; }

		public IEnumerable<GlobalActivityLimitSdo> AvailablePeriods { get; set; }

		public IEnumerable<GlobalActivityChannelSdo> AvailableChannels { get; set; }

		/// <summary>
		/// Enumerates AvailableChannels on every read and throws if it is null. It is true only for
		/// three or more channels, so two channels give false.
		/// </summary>
		public bool HasAvailableChannels => AvailableChannels.Count() > 2;

		public GlobalActivityLimitSdo CurrentPeriod { get; set; }

		public GlobalActivityChannelSdo CurrentChannel { get; set; }

		public IEnumerable<GlobalActivityStatItemSdo> ExternalStatItems { get; set; }

		public GlobalActivityEvolutionSdo ExternalEvolutionData { get; set; }

		public GlobalActivityDistributionSdo NetworksData { get; set; }

		public GlobalActivityDistributionSdo ActionData { get; set; }

		public GlobalActivityEvolutionSdo InternalEvolutionData { get; set; }

		public IEnumerable<GlobalActivityStatItemSdo> InternalStatItems { get; set; }

		public bool IsChannelFilterPossibleForInternalActions { get; set; }
	}
}
