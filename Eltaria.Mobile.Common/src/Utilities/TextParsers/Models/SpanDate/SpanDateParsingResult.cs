/*
 * Date span parse result: rewritten text plus each date found.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.SpanDate
{
	public class SpanDateParsingResult : ParsingResult
	{
		public IList<SpanDateInfos> SpanDateInfos { get; set; }
	}
}
