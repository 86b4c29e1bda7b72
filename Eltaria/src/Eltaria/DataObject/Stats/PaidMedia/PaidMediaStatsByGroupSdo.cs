/*
 * Bundles grouped series, a secondary flat series list, child group names, date strings and two
 * series titles. Every property stays null until assigned.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Stats.PaidMedia
{
	public class PaidMediaStatsByGroupSdo
	{
		public IEnumerable<PaidMediaSeriesByGroupSdo> AllData { get; set; }

		public IEnumerable<PaidMediaSeriesSdo> AllDataSecondary { get; set; }

		public IEnumerable<string> AllChildGroups { get; set; }

		public IEnumerable<string> Dates { get; set; }

		public string SeriesTitle1 { get; set; }

		public string SeriesTitle2 { get; set; }
	}
}
