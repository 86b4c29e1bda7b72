/*
 * Finds http, https and www links in text and returns each link with its offset, leaving the text
 * itself unchanged.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;



namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Links
{
	public class LinkParser : ITextParser<LinkParsingResult>
	{
		public bool TryParseText(string text, out LinkParsingResult parsingResult)
		{
			if (text.IsNullOrWhiteSpace())
			{
				parsingResult = null;
				return false;
			}

			// The final \b makes the greedy \S+ give back trailing punctuation, so a link that
			// ends a sentence is recorded without its closing period.
			var pattern = @"\b((?:https?://|www\.)\S+\b\/?)";
			var rg = new Regex(pattern, RegexOptions.IgnoreCase);
			Match match = rg.Match(text);
			if (match.Success)
			{
				var parsedLinkInfos = new List<ParsedLinkInfos>();
				while (match.Success)
				{
					string Link = match.Groups[1].Value;
					// ParsedString is the unchanged input, so this offset applies there directly.
					int startIndex = match.Index;
					parsedLinkInfos.Add(new ParsedLinkInfos
					{
						StartIndex = startIndex,
						Link = Link
					});
					match = match.NextMatch();
				}
				parsingResult = new LinkParsingResult
				{
					Links = parsedLinkInfos,
					ParsedString = text
				};
				return true;
			}
			parsingResult = null;
			return false;
		}
	}
}
