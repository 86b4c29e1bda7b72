/*
 * Combines the engagement population series with a sequence of date strings.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats.MemberEngagement
{
	public class MemberEngagementStatsSdo
	{
		public IEnumerable<MemberEngagementSeriesSdo> Populations { get; set; }

		public IEnumerable<string> Dates { get; set; }
	}
}
