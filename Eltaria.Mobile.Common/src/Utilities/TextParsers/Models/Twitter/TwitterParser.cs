/*
 * Replaces anchor elements, optionally preceded by @ or #, with their text, recording that text,
 * the href and the position in the rewritten string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;



namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Twitter
{
	public class TwitterParser : ITextParser<TwitterParsingResult>
	{
		public bool TryParseText(string text, out TwitterParsingResult parsingResult)
		{
			// Needs a double-quoted href followed by a single space and a target attribute; other
			// anchors are left as they are.
			var pattern = "(([@#])?<a href=[\"\\\"](.*?)[\"\\\"] target=[\"\\\"].*?[\"\\\"]>)(.*?)(</a>)";
			var rg = new Regex(pattern);
			Match match = rg.Match(text);
			if (match.Success)
			{
				var twitterLinks = new List<TwitterLink>();
				var newString = new StringBuilder(text);
				while (match.Success)
				{
					string beginningOfText = match.Groups[2].Value;
					string internetAdress = match.Groups[3].Value;
					string contentOfText = match.Groups[4].Value;


					int startIndex = newString.ToString().IndexOf(match.Value, StringComparison.Ordinal);
					twitterLinks.Add(new TwitterLink
					{
						StartIndex = startIndex,
						Text = beginningOfText + contentOfText,
						Link = internetAdress
					});

					// The @ or # prefix is kept: 'go <a href="u" target="_blank">here</a>' becomes
					// "go here", with Text "here", Link "u" and StartIndex 3.
					newString.Replace(match.Value, beginningOfText + contentOfText, startIndex, match.Length);
					match = match.NextMatch();
				}
				parsingResult = new TwitterParsingResult
				{
					TwitterLinks = twitterLinks,
					ParsedString = newString.ToString()
				};
				return true;
			}
			parsingResult = null;
			return false;
		}
	}
}
