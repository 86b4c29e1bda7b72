/*
 * Describes one summary section with labels, a description, an integer value and an image URL.
 * Type is required, and SubType is nullable.
 */
namespace Eltaria.DataObject.Stats.GlobalActivity
{
	public class GlobalActivitySummarySectionSdo
	{
		public string Label { get; set; }

		public string SubLabel { get; set; }

		public string Description { get; set; }

		public int Value { get; set; }

		public string ImageUrl { get; set; }

		public GlobalActivitySummarySectionTypeSdo Type { get; set; }

		public GlobalActivitySummarySectionSubTypeSdo? SubType { get; set; }
	}
}
