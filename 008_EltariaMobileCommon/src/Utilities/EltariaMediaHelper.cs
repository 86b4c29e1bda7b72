using System;
using System.Text.RegularExpressions;
using Eltaria.DataObject.Media;



namespace Eltaria.Mobile.Common.Utilities
{
	public static class EltariaMediaHelper
	{
		/// <summary>
		/// Blank input gives null, and a URL that does not match comes back unchanged. A matching
		/// URL is rebuilt from its lowercased form with the last path segment replaced by the size
		/// name. Group 2 is greedy, so it takes everything up to the final slash.
		/// </summary>
		public static string GetMediaUrl(string originalUrl, MediaSize size)
		{
			if (string.IsNullOrWhiteSpace(originalUrl))
			{
				return null;
			}

			var mediaRegex = new Regex("https://(app|cdn).mediaservice.example/media/display/(.*)/(.*)");
			Match match = mediaRegex.Match(originalUrl.ToLower());
			if (match.Success)
			{
				var returnedPathUrl = $"https://{match.Groups[1]}.mediaservice.example/media/display/{match.Groups[2]}/{size}";
				return returnedPathUrl;
			}

			return originalUrl;
		}
	}
}
