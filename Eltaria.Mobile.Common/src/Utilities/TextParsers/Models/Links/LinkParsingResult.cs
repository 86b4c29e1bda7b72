/*
 * Result of link parsing: the rewritten text plus each link found.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Links
{
	public class LinkParsingResult : ParsingResult
	{
		public IList<ParsedLinkInfos> Links { get; set; }
	}
}
