/*
 * Holds one named group's series, each with its own data, together with a color for the group.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats.PaidMedia
{
	public class PaidMediaSeriesByGroupSdo
	{
		public string GroupName { get; set; }

		public IEnumerable<PaidMediaSeriesSdo> NetworkData { get; set; }

		public string DataColor { get; set; }
	}
}
