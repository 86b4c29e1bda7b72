/*
 * One anchor found: display text, link target and start position.
 */
namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Twitter
{
	public class TwitterLink
	{
		public int StartIndex { get; set; }

		public string Text { get; set; }

		public string Link { get; set; }
	}
}
