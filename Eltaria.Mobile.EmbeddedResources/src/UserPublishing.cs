/*
 * Supplies the text for the post-composing and sharing screens. Every property hands its key to
 * one private GetString, which asks the UserPublish ResourceManager for it in the thread's current
 * UI culture at the moment of the read. Nothing is cached or stored, and because the lookup is
 * private, outside code can reach only the keys that have a property here.
 */
#nullable disable
#pragma warning disable 1591

namespace Eltaria.Mobile.EmbeddedResources
{
	/// <summary>
	/// These texts come from the UserPublish table. The class name and the table name differ, so
	/// look there when editing the text.
	/// </summary>
	public static class UserPublishing
	{

		/// <summary>
		/// A key missing from the neutral, specific and default tables alike yields null rather
		/// than an exception. A typo in one of the key strings below therefore shows up only as a
		/// missing label at run time, not as a build error.
		/// </summary>
		private static string GetString(string value) => Eltaria.Mobile.EmbeddedResources.Strings.UserPublish.ResourceManager.GetString (value, System.Globalization.CultureInfo.CurrentUICulture);
		
		public static string TxtUserPublishingCancelBtn => GetString("TxtUserPublishingCancelBtn");
		public static string TxtUserPublishingNetworkLabel => GetString("TxtUserPublishingNetworkLabel");
		public static string TxtUserPublishingEltariaActionLabel => GetString("TxtUserPublishingEltariaActionLabel");
		public static string TxtUserPublishingTitle => GetString("TxtUserPublishingTitle");
		public static string TxtFacebookPublishingPlaceholder => GetString("TxtFacebookPublishingPlaceholder");
		public static string TxtAddPicturesLabel => GetString("TxtAddPicturesLabel");
		public static string TxtSelectPicturesLabel => GetString("TxtSelectPicturesLabel");
		public static string TxtAddVideoLabel => GetString("TxtAddVideoLabel");
		public static string TxtSelectVideoLabel => GetString("TxtSelectVideoLabel");
		public static string TxtUserPublishingDeletePreviewBtn => GetString("TxtUserPublishingDeletePreviewBtn");
		public static string TxtUserPublishingSendBtn => GetString("TxtUserPublishingSendBtn");
		public static string TxtPickerTitleLabel => GetString("TxtPickerTitleLabel");
		public static string TxtUserPublishingSuccessLabel => GetString("TxtUserPublishingSuccessLabel");
		public static string TxtUserPublishingFailedLabel => GetString("TxtUserPublishingFailedLabel");
		/// <summary>
		/// Scheduled and immediate sharing each have their own keys, including separate success and
		/// failure texts: TxtScheduledShare keys here and TxtUserPublishing keys above. Changing
		/// the wording of one leaves the other untouched.
		/// </summary>
		public static string TxtScheduleShareLabel => GetString("TxtScheduleShareLabel");
		public static string TxtShareNowLabel => GetString("TxtShareNowLabel");
		public static string TxtScheduledShareSuccessLabel => GetString("TxtScheduledShareSuccessLabel");
		public static string TxtScheduledShareFailedLabel => GetString("TxtScheduledShareFailedLabel");
		public static string TxtUploadFailedLabel => GetString("TxtUploadFailedLabel");
		public static string TxtUserPublishingNoPostLabel => GetString("TxtUserPublishingNoPostLabel");
		/// <summary>
		/// The schedule-state keys go one per state, and callers map each state to one of them. A
		/// new state with no key gets no label unless the caller supplies one.
		/// </summary>
		public static string TxtUserPublishingScheduleStateCanceled => GetString("TxtUserPublishingScheduleStateCanceled");
		public static string TxtUserPublishingScheduleStateError => GetString("TxtUserPublishingScheduleStateError");
		public static string TxtUserPublishingScheduleStatePlanned => GetString("TxtUserPublishingScheduleStatePlanned");
		public static string TxtUserPublishingScheduleStateShared => GetString("TxtUserPublishingScheduleStateShared");
		public static string TxtUserPublishingScheduleStateWaiting => GetString("TxtUserPublishingScheduleStateWaiting");
		public static string TxtNoCompanyPage => GetString("TxtNoCompanyPage");
		/// <summary>
		/// TxtAddPicturesOrVideoLabel is a separate entry from TxtAddPicturesLabel and
		/// TxtAddVideoLabel, not built from them, so its translation must be kept in step by hand.
		/// </summary>
		public static string TxtAddPicturesOrVideoLabel => GetString("TxtAddPicturesOrVideoLabel");
	}
}

#pragma warning restore 1591
