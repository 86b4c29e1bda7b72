/*
 * Groups a named collection of series entries, each carrying a name, a numeric value and a color.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityDistributionSdo
	{
		public string Name { get; set; }

		public IEnumerable<GlobalActivityDistributionSeriesSdo> Series { get; set; }
	}
}
