/*
 * One bold run: its text and start in the parsed output.
 */
namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Strong
{
	public class StrongTextInfos
	{
		public int StartIndex { get; set; }

		public string Value { get; set; }
	}
}
