using System.Text;
using System.Text.RegularExpressions;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;

namespace Eltaria.Mobile.Core.Controls.MentionBox
{
	public static class StringExtensions
	{
		//Remplissage du commentaire avec les noms des utilisateurs pour l'affichage
		public static string FillCommentWithMentions(this string comment, IList<UserMention> userMentions)
		{
			var stringBuilder = new StringBuilder(comment);

			// Offsets below assume replacements happen in StartIndex order.
			var orderedMentions = userMentions.OrderBy(u => u.StartIndex).ToList();

			foreach (var mention in orderedMentions)
			{
				// EndIndex is inclusive, so a mention from 4 to 9 spans 6 chars.
				var length = mention.EndIndex - mention.StartIndex + 1;

				if (mention.StartIndex + length <= comment.Length
				    && mention.StartIndex + length <= mention.EndIndex + 1)
				{
					// obtenir la string avant le remplacement de l'objet mention
					var old = new StringBuilder(comment, mention.StartIndex, length, length);

					// parce que le texte n'a pas le même length avant le re-render, il faut ajuster les index pendant le remplacement...
					const int mentionLength = 46;
					// Assumes every earlier replacement lengthened the text by exactly 46 chars:
					// the third mention is shifted by 92.
					var difference = mentionLength * orderedMentions.IndexOf(mention);

					// Replacement is confined to that range, so the same name elsewhere in the
					// text is left alone.
					stringBuilder.Replace(old.ToString(), mention.Mention, mention.StartIndex + difference, length);
				}
			}

			return stringBuilder.ToString();
		}

		//Remplissage du commentaire avec les noms des utilisateurs pour l'affichage
		public static string FillCommentWithMentionsAsMarkdown(this string comment)
		{
			var stringBuilder = new StringBuilder(comment);
			var mention = @"@\[{0}\]\(user:{1}\)";
			// Accepts backslash-escaped brackets and parentheses; the output is always the
			// unescaped form.
			var pattern = @"\@\\?\[(.*?)\\?\]\\?\(user:(.*?)\\?\)";
			var reg = new Regex(pattern);
			var regexMatch = reg.Match(comment);

			if (regexMatch.Success)
			{
				while (regexMatch.Success)
				{
					var title = regexMatch.Groups[1].Value;
					var id = regexMatch.Groups[2].Value;

					// récupère l'index de match
					var old = stringBuilder.ToString().IndexOf(regexMatch.Value);

					stringBuilder.Replace(regexMatch.Value, string.Format(mention, title, id), old, regexMatch.Length);
					regexMatch = regexMatch.NextMatch();
				}
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns null for null or whitespace input.
		/// </summary>
		public static MentionParsingResult ParseForMentions(this string textToParse, bool noRichText = true)
		{
			MentionParsingResult result = null;

			if (!string.IsNullOrWhiteSpace(textToParse))
			{
				var parser = new MentionParser();
				textToParse = textToParse.Replace("&nbsp;", " ");

				if (noRichText)
				{
					parser.TryParseText(textToParse, out result);
				}
				else
				{
					parser.TryParseTextForHtmlDetail(textToParse, out result);
				}
			}

			return result;
		}
	}
}
