/*
 * Strips bold markup from text, recording each bold run and where it starts in the result.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;

namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Strong
{
	public class StrongTextParser : ITextParser<StrongTextParsingResult>
	{
		public bool TryParseText(string text, out StrongTextParsingResult parsingResult)
		{
			var newString = new StringBuilder(text);
			// Rewrites both opening and closing strong tags to b tags, so one pattern covers both
			// forms; matching then runs on this normalized text.
			newString.Replace("strong>", "b>");

			var rg = new Regex(@"<b>(.*?)</b>");
			Match match = rg.Match(newString.ToString());
			if (match.Success)
			{
				var strongTexts = new List<StrongTextInfos>();
				while (match.Success)
				{
					string strongTextContent = 	match.Groups[1].Value;
					// Positions are in output terms: "a <strong>x</strong>" becomes "a x" with x
					// at 2.
					int startIndex = newString.ToString().IndexOf(match.Value);

					strongTexts.Add(new StrongTextInfos
					{
						StartIndex = startIndex,
						Value = strongTextContent
					});

					newString.Replace(match.Value, strongTextContent, startIndex, match.Length);
					match = match.NextMatch();
				}
				parsingResult =new StrongTextParsingResult
				{
					StrongTexts = strongTexts,
					ParsedString = newString.ToString()
				};
				return true;
			}
			parsingResult = null;
			return false;
		}
	}
}
