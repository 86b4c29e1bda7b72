/*
 * Bundles a sequence of color strings, a sequence of date strings and a sequence of series, where
 * each series holds integer values.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityEvolutionSdo
	{
		public IEnumerable<string> Colors { get; set; }

		public IEnumerable<string> Dates { get; set; }

		public IEnumerable<GlobalActivityEvolutionSeriesSdo> Series { get; set; }
	}
}
