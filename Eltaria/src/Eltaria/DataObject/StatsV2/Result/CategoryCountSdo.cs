/*
 * Pairs a category label with a double count and wraps a list of them.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.StatsV2.Result
{
	public class CategoryCountSdo
	{
		public double Count { get; set; }

		public string Category { get; set; }
	}

	public class CategoryCountListSdo
	{
		public List<CategoryCountSdo> categories { get; set; }
	}
}
