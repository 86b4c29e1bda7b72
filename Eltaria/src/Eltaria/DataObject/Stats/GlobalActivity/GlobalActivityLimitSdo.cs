/*
 * Pairs a DashboardLimitSdo value with a string label for display.
 */
using Eltaria.DataObject.Dashboard;

namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityLimitSdo
	{
		public DashboardLimitSdo Value { get; set; }

		public string Label { get; set; }
	}
}
