/*
 * Holds one named series as a sequence of integer values.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityEvolutionSeriesSdo
	{
		public string Name { get; set; }

		public IEnumerable<int> Values { get; set; }
	}
}
