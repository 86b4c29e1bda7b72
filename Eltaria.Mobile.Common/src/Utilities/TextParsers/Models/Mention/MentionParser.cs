/*
 * Turns mention markup of the form @[name](user:id) into plain names. For each one it records
 * where the name sits in the rewritten text and the user's Guid; the HTML variant wraps each name
 * in bold tags. Null, empty or markup-free text gives false and a null result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;



namespace Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention
{
	public class MentionParser : ITextParser<MentionParsingResult>
	{
		public bool TryParseText(string text, out MentionParsingResult parsingResult)
		{
			if (string.IsNullOrEmpty(text))
			{
				parsingResult = null;
				return false;
			}

			var pattern = @"\@\[(.*?)\]\(user:(.*?)\)";
			var rg = new Regex(pattern);
			Match match = rg.Match(text);
			if (match.Success)
			{
				var mentions = new List<MentionInfos>();
				var newString = new StringBuilder(text);
				while (match.Success)
				{
					string name = match.Groups[1].Value;
					string userId = match.Groups[2].Value;
					// Matches come from the original text, but the search runs on the partly
					// rewritten builder, so positions are in output terms: "Hi @[Ann](user:…) and
					// @[Bo](user:…)" gives Ann at 3 and Bo at 11.
					int startIndex = newString.ToString().IndexOf(match.Value);
					// An id that is not a Guid makes the Guid constructor throw a FormatException.
					mentions.Add(new MentionInfos
					{
						StartIndex = startIndex,
						UserFullname = name,
						UserId = new Guid(userId)
					});

					// Bounding the replace to this match's span keeps an identical later mention
					// untouched for the next search.
					newString.Replace(match.Value, name, startIndex, match.Length);
					match = match.NextMatch();
				}
				parsingResult = new MentionParsingResult
				{
					Mentions = mentions,
					ParsedString = newString.ToString()
				};
				return true;
			}
			parsingResult = null;
			return false;
		}

		/// <summary>
		/// As TryParseText, for a post's HTML detail: each mention becomes its name in bold, and
		/// StartIndex points at the name itself, after the opening tag.
		/// </summary>
		public bool TryParseTextForHtmlDetail(string text, out MentionParsingResult parsingResult)
		{
			if (string.IsNullOrEmpty(text))
			{
				parsingResult = null;
				return false;
			}

			var match = new Regex(@"\@\[(.*?)\]\(user:(.*?)\)").Match(text);
			if (!match.Success)
			{
				parsingResult = null;
				return false;
			}

			var mentions = new List<MentionInfos>();
			var newString = new StringBuilder(text);
			while (match.Success)
			{
				string name = match.Groups[1].Value;
				int startIndex = newString.ToString().IndexOf(match.Value);
				mentions.Add(new MentionInfos
				{
					StartIndex = startIndex + "<b>".Length,
					UserFullname = name,
					UserId = new Guid(match.Groups[2].Value)
				});

				newString.Replace(match.Value, $"<b>{name}</b>", startIndex, match.Length);
				match = match.NextMatch();
			}

			parsingResult = new MentionParsingResult
			{
				Mentions = mentions,
				ParsedString = newString.ToString()
			};
			return true;
		}
	}
}
