/*
 * Anchor parse result: rewritten text plus each anchor found.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Twitter
{
	public class TwitterParsingResult : ParsingResult
	{
		public IList<TwitterLink> TwitterLinks { get; set; }
	}
}
