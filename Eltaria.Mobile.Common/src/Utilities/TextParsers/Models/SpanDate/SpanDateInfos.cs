/*
 * One date span found in parsed text and its start position.
 */
namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.SpanDate
{
	public class SpanDateInfos
	{
		public int StartIndex { get; set; }

		public string Date { get; set; }
	}
}
