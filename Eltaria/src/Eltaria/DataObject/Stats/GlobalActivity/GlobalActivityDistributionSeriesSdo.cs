/*
 * Holds one named distribution entry: a double value and a color string.
 */
namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityDistributionSeriesSdo
	{
		public string Name { get; set; }

		public double Value { get; set; }

		public string Color { get; set; }
	}
}
