/*
 * Prepares post text for sharing. It counts how many characters a tweet has left, charging each
 * detected link at a fixed shortened length. It also picks a share comment from a post and
 * truncates it according to the post's source network and the target one.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

using Eltaria.Mobile.Common.Extensions;



namespace Eltaria.Mobile.Common.Utilities
{
	public class ShareFormattingUtils
	{
		public static int GetTwitterRemainingChars(string message, string postUrl, bool isLinkInMessage = false, int messageMaxLength = 280, int tcoUrlLength = 23, string endorsement = "")
		{
			int httpsUrlLength = 0;

			if (!string.IsNullOrEmpty(postUrl))
			{
				if (postUrl.ToLowerInvariant().StartsWith("https"))
				{
					httpsUrlLength = 1;
				}
			}
			else
			{
				//If no url => no characters for url
				tcoUrlLength = 0;
				// Treating the link as already in the message also skips the endorsement
				// deduction.
				isLinkInMessage = true;
			}

			if (!isLinkInMessage)
			{
				//Minus 23 for the URL
				//Minus 1 If HTTPS for the "s"
				//Minus N for endorsement
				messageMaxLength = messageMaxLength - tcoUrlLength - 1 - httpsUrlLength - endorsement.Length;
			}

			//Minus minified message
			int remainingChars = messageMaxLength - GetTwitterMinifiedMessageLength(message);
			return remainingChars;
		}

		public static int GetTwitterMinifiedMessageLength(string message, int tcoUrlLength = 23)
		{
			if (message.IsNullOrWhiteSpace())
			{
				return 0;
			}

			// From here: https://blog.codinghorror.com/the-problem-with-urls/
			string regexLink = @"(?i)\b((?:https?://|[a-z0-9-]+\.[a-z0-9-]{2,20}/|[a-z0-9-]+\.[a-z0-9-]+\.[a-z0-9-]{2,20}[?/#])(?:[^\s()<>{}]+|\([^\s()]*?\([^\s()]+\)[^\s()]*?\)|\([^\s]+?\))+(?:\([^\s()]*?\([^\s()]+\)[^\s()]*?\)|\([^\s]+?\)|[^\s`!(){};:'"".,<>?«»“”‘’…])|(?:(?<!@)[a-z0-9-]+(?:\.[a-z0-9-]+)+\.(?:(?!(jpg|jpeg|png|bmp|pdf|gif|txt|doc|docx|xls|xlsx|ppt|pptx|exe))[a-z0-9-]{2,20})\b/?(?!@)))";
			var regex = new Regex(regexLink, RegexOptions.CultureInvariant);
			MatchCollection matches = regex.Matches(message);
			var castedMatches = matches.Cast<Match>();
			// Each link's own length is swapped for tcoUrlLength: "see example.com/page" is 20
			// characters, and its 16-character link counts as 23, giving 27.
			return message.Length + castedMatches.Sum(m => (-(m.Groups[0].Value.Length)) + tcoUrlLength);
		}

		public static string GetShareComment(EltariaPostSdo thePost, SocialNetworkNameSdo targetNetwork)
		{
			// Parsed case-insensitively; a network name that is not a member makes Enum.Parse
			// throw.
			var parsedNetwork = (SocialNetworkNameSdo)Enum.Parse(typeof(SocialNetworkNameSdo), thePost.SocialNetworkType.ToLowerInvariant(), true);

			var title = string.Empty;
			var text = string.Empty;
			var claimShare = string.Empty;

			// A twitter post shared to twitter skips all of this and yields an empty string.
			if (parsedNetwork != SocialNetworkNameSdo.twitter || targetNetwork != SocialNetworkNameSdo.twitter)
			{
				if (!string.IsNullOrWhiteSpace(thePost.TwitterPrefillShareText))
				{
					claimShare = targetNetwork == SocialNetworkNameSdo.twitter ? thePost.TwitterPrefillShareText : thePost.Text;
					if (claimShare == null && thePost.Text != null)
					{
						claimShare = thePost.Text;
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(thePost.Title))
					{
						title = thePost.Title;
					}

					if (!string.IsNullOrEmpty(thePost.Text))
					{
						text = thePost.Text;
					}
					// Without prefill text the title wins over the text whenever it is non-empty.
					claimShare = !string.IsNullOrEmpty(thePost.Title) ? title : text;
				}

				if (parsedNetwork != SocialNetworkNameSdo.twitter && targetNetwork == SocialNetworkNameSdo.twitter)
				{    // Cross networking message to Twitter
					claimShare = claimShare.TruncateText(260);
				}
				else
				{
					claimShare = claimShare.TruncateText(280); // Maximum lenght on Tweet origine
				}
			}
			return claimShare;
		}
	}
}
