/*
 * Bold-text parse result: rewritten text plus each bold run found.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Strong
{
	public class StrongTextParsingResult : ParsingResult
	{
		public IList<StrongTextInfos> StrongTexts { get; set; }
	}
}
