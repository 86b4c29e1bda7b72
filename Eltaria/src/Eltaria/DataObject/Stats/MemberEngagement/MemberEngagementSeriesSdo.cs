/*
 * Holds one engagement series: its type, its name, double data points and a color string.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats.MemberEngagement
{
	public class MemberEngagementSeriesSdo
	{
		public UserEngagementTypeSdo Type { get; set; }

		public string Name { get; set; }

		public IEnumerable<double> Data { get; set; }

		public string DataColor { get; set; }
	}
}
