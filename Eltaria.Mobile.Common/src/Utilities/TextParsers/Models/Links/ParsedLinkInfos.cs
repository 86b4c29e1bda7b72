/*
 * One link found in parsed text and where it starts.
 */
namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Links
{
	public class ParsedLinkInfos
	{
		public int StartIndex { get; set; }

		public string Link { get; set; }
	}
}
