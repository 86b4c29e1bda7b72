/*
 * Builds image addresses: media-service display URLs are rewritten to ask for a given size, and
 * reaction icons are placed under the CDN root by network and reaction name.
 */
using System;
using System.Text.RegularExpressions;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;



namespace Eltaria.Mobile.Common.Utilities
{
	public static class EltariaMediaHelper
	{
		public static string GetMediaUrl(this string originalUrl, MediaSize size = MediaSize.Original)
		{
			if (string.IsNullOrWhiteSpace(originalUrl))
			{
				return null;
			}

			var mediaRegex = new Regex("https://(app|cdn).mediaservice.example/media/display/(.*)/(.*)");
			// Matching runs on the lowercased URL, so a rewritten result is lowercase while an
			// unmatched URL comes back as given. The greedy groups split at the last slash, so
			// ".../media/display/a/b/c" becomes ".../media/display/a/b/Original" for the default
			// size.
			Match match = mediaRegex.Match(originalUrl.ToLower());
			if (match.Success)
			{
				return $"https://{match.Groups[1]}.mediaservice.example/media/display/{match.Groups[2]}/{size}";
			}

			return originalUrl;
		}

		/// <summary>
		/// The CDN picture of a network's reaction, e.g. LinkedIn's "praise"; null without a
		/// network or a reaction.
		/// </summary>
		public static string GetReactionIcon(SocialNetworkNameSdo? network, string reactionType)
		{
			if (network == null || string.IsNullOrWhiteSpace(reactionType))
			{
				return null;
			}

			return $"{ApplicationSettingsManager.CdnRootUrl}blob/images/reactions/{network.Value.ToString().ToLowerInvariant()}/{reactionType.ToLowerInvariant()}.png";
		}
	}
}
