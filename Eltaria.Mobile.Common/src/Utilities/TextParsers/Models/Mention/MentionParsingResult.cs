/*
 * Mention parse result: rewritten text plus every mention it held.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention
{
	public class MentionParsingResult : ParsingResult
	{
		public IList<MentionInfos> Mentions { get; set; }
	}
}
