/*
 * Exposes localized relative-date strings and miscellaneous UI labels as static properties. Each
 * property passes a fixed key to one of two private lookups. GetDateString reads the RelativeDate
 * resource table, and GetMiscString reads the Miscellaneous table, both in the current UI culture.
 * Nullable checks and missing-doc warnings are turned off for the file, so a null result from a
 * missing key raises no compile warning.
 */
#nullable disable
#pragma warning disable 1591

namespace Eltaria.Mobile.EmbeddedResources
{
	/// <summary>
	/// Every member re-reads its resource table on each access, so text follows
	/// CultureInfo.CurrentUICulture as it is when read. A cached copy would keep showing the language
	/// in effect when it was taken.
	/// </summary>
	public static class Ui
	{

		/// <summary>
		/// ResourceManager looks the key up in the given culture, then in its parent cultures, down
		/// to the neutral resources. If no table has the key, GetString returns null rather than
		/// throwing. Unless IgnoreCase is set on that manager, keys match case-sensitively.
		/// </summary>
		static string GetDateString (string value) => Eltaria.Mobile.EmbeddedResources.Strings.RelativeDate.ResourceManager.GetString (value, System.Globalization.CultureInfo.CurrentUICulture);
		
		public static string OneDayAgo => GetDateString("OneDayAgo");
		public static string OneHourAgo => GetDateString("OneHourAgo");
		public static string OneMinuteAgo => GetDateString("OneMinuteAgo");
		public static string OneMonthAgo => GetDateString("OneMonthAgo");
		public static string OneYearAgo => GetDateString("OneYearAgo");
		/// <summary>
		/// The key starts with a lowercase x while the property starts with an uppercase X.
		/// Renaming either one must leave the key exactly matching the entry in the RelativeDate
		/// table, or the property returns null.
		/// </summary>
		public static string XDaysAgo => GetDateString("xDaysAgo");
		public static string XHoursAgo => GetDateString("xHoursAgo");
		public static string XMinutesAgo => GetDateString("xMinutesAgo");
		public static string XMonthsAgo => GetDateString("xMonthsAgo");
		public static string XSecondsAgo => GetDateString("xSecondsAgo");
		public static string XYearsAgo => GetDateString("xYearsAgo");
		public static string OneDayFromNow => GetDateString("OneDayFromNow");
		public static string OneHourFromNow => GetDateString("OneHourFromNow");
		public static string OneMinuteFromNow => GetDateString("OneMinuteFromNow");
		public static string OneMonthFromNow => GetDateString("OneMonthFromNow");
		public static string OneYearFromNow => GetDateString("OneYearFromNow");
		public static string XDaysFromNow => GetDateString("xDaysFromNow");
		public static string XHoursFromNow => GetDateString("xHoursFromNow");
		public static string XMinutesFromNow => GetDateString("xMinutesFromNow");
		public static string XMonthsFromNow => GetDateString("xMonthsFromNow");
		public static string XSecondsFromNow => GetDateString("xSecondsFromNow");
		public static string XYearsFromNow => GetDateString("xYearsFromNow");
		public static string Today => GetDateString("Today");
		public static string Tomorrow => GetDateString("Tomorrow");
		public static string On => GetDateString("On");
		public static string OnHour => GetDateString("OnHour");
		public static string DaysLabel => GetDateString("DaysLabel");
		public static string HoursLabel => GetDateString("HoursLabel");
		public static string MinutesLabel => GetDateString("MinutesLabel");
		public static string DayLabel => GetDateString("DayLabel");
		public static string HourLabel => GetDateString("HourLabel");
		public static string MinuteLabel => GetDateString("MinuteLabel");

		/// <summary>
		/// This is the same lookup as GetDateString but against the Miscellaneous table, so a key
		/// present only in RelativeDate gives null here.
		/// </summary>
		static string GetMiscString (string value) => Eltaria.Mobile.EmbeddedResources.Strings.Miscellaneous.ResourceManager.GetString (value, System.Globalization.CultureInfo.CurrentUICulture);
		
		public static string TxtNotConnectedLabel => GetMiscString("TxtNotConnectedLabel");
		public static string TxtWebAuthenticatorTitle => GetMiscString("TxtWebAuthenticatorTitle");
		public static string TxtOkLabel => GetMiscString("TxtOkLabel");
		public static string TxtConfirmNoLabel => GetMiscString("TxtConfirmNoLabel");
		public static string TxtConfirmYesLabel => GetMiscString("TxtConfirmYesLabel");
		/// <summary>
		/// Each byte-size label is read by its own key, like the other labels. No property here
		/// turns a byte count into a unit.
		/// </summary>
		public static string TxtBytesLabel => GetMiscString("TxtBytesLabel");
		public static string TxtKbLabel => GetMiscString("TxtKbLabel");
		public static string TxtMbLabel => GetMiscString("TxtMbLabel");
		public static string TxtGbLabel => GetMiscString("TxtGbLabel");
		public static string TxtTbLabel => GetMiscString("TxtTbLabel");
		public static string TxtPbLabel => GetMiscString("TxtPbLabel");
		public static string TxtEbLabel => GetMiscString("TxtEbLabel");
		public static string TxtZbLabel => GetMiscString("TxtZbLabel");
		public static string TxtYbLabel => GetMiscString("TxtYbLabel");
		public static string TxtConfirmLabel => GetMiscString("TxtConfirmLabel");
		public static string TxtCancelLabel => GetMiscString("TxtCancelLabel");
		public static string TxtMenuChangeLabel => GetMiscString("TxtMenuChangeLabel");
		public static string TxtMenuDeleteLabel => GetMiscString("TxtMenuDeleteLabel");
		public static string TxtImageDownloadLabel => GetMiscString("TxtImageDownloadLabel");
		public static string TxtImageShareLabel => GetMiscString("TxtImageShareLabel");

	}
}

#pragma warning restore 1591
