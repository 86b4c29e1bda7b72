/*
 * Exposes the Wall resource strings as static properties. Each read passes a fixed key to
 * GetString, which looks it up in the current UI culture and returns null if no culture in the
 * fallback chain has it.
 */
#nullable disable
#pragma warning disable 1591

namespace Eltaria.Mobile.EmbeddedResources
{
	public static class Wall
	{

		/// <summary>
		/// The name is fully qualified so the call reaches the Strings.Wall resource class, not
		/// this Wall class.
		/// </summary>
		private static string GetString(string value) => Eltaria.Mobile.EmbeddedResources.Strings.Wall.ResourceManager.GetString (value, System.Globalization.CultureInfo.CurrentUICulture);
		
		public static string TxtNoPost => GetString("TxtNoPost");
		public static string TxtMyEltariaTitle => GetString("TxtMyEltariaTitle");
		public static string TxtNewsTitle => GetString("TxtNewsTitle");
		public static string TxtBuzzTitle => GetString("TxtBuzzTitle");
		public static string TxtSearchNoResult => GetString("TxtSearchNoResult");
		public static string TxtDetailLinkButton => GetString("TxtDetailLinkButton");
		public static string TxtShowMoreLabel => GetString("TxtShowMoreLabel");
		public static string TxtMustReadTitle => GetString("TxtMustReadTitle");
		public static string TxtMustReadBannerLabel => GetString("TxtMustReadBannerLabel");
	}
}

#pragma warning restore 1591
