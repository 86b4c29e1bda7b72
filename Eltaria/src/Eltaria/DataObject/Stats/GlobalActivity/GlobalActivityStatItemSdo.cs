/*
 * Holds a named, described integer value and a nullable previous value, which may be null.
 */
namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivityStatItemSdo
	{
		public string Name { get; set; }

		public string Description { get; set; }

		public int Value { get; set; }

		public int? OldValue { get; set; }
	}
}
