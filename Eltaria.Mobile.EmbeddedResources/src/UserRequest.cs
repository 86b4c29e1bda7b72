/*
 * Looks up UserRequest resource strings, either in the current UI culture through GetString or in
 * a caller-chosen culture through GetTranslated.
 */
#nullable disable
#pragma warning disable 1591

namespace Eltaria.Mobile.EmbeddedResources
{
	public static class UserRequest
	{

		public static string GetString(string value) => Eltaria.Mobile.EmbeddedResources.Strings.UserRequest.ResourceManager.GetString (value, System.Globalization.CultureInfo.CurrentUICulture);

		/// <summary>
		/// Passing a null culture makes ResourceManager use the current UI culture.
		/// </summary>
		public static string GetTranslated (string value, System.Globalization.CultureInfo culture) => Eltaria.Mobile.EmbeddedResources.Strings.UserRequest.ResourceManager.GetString (value, culture);

		public static string TxtAddRequest => GetString("TxtAddRequest");
	}
}

#pragma warning restore 1591
