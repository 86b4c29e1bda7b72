/*
 * Replaces span elements whose class is exactly date, quoted, with their inner text, recording
 * each text and its position in the rewritten string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;



namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.SpanDate
{
	public class SpanDateParser : ITextParser<SpanDateParsingResult>
	{
		public bool TryParseText(string text, out SpanDateParsingResult spanDateParsingResult)
		{
			var pattern = "<span[^>]*?class=['\"]date['\"]>(.*?)</span>";
			var rg = new Regex(pattern);
			// Text must not be null, since Regex.Match throws on it.
			Match match = rg.Match(text);
			if (match.Success)
			{
				var newString = new StringBuilder(text);
				var dateInfos = new List<SpanDateInfos>();

				while (match.Success)
				{
					string date = match.Groups[1].Value;
					// Ordinal search on the rewritten text: "On <span class='date'>X</span>"
					// becomes "On X" with StartIndex 3.
					int startIndex = newString.ToString().IndexOf(match.Value, StringComparison.Ordinal);
					dateInfos.Add(new SpanDateInfos
					{
						StartIndex = startIndex, Date = date
					});

					newString.Replace(match.Value, date, startIndex, match.Length);
					match = match.NextMatch();
				}
				spanDateParsingResult = new SpanDateParsingResult
				{
					ParsedString = newString.ToString(),
					SpanDateInfos = dateInfos
				};
				return true;
			}

			spanDateParsingResult = null;
			return false;
		}
	}
}
