/*
 * Exposes the kudos screen texts, and each property reads one key from the Strings.Kudos resources
 * in the UI culture current at the moment it is read.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public static class Kudos
    {
        /// <summary>
        /// Strings.Kudos here names the resource type under Strings, not this Kudos class; a key
        /// missing at every culture level comes back as null instead of throwing.
        /// </summary>
        private static string GetString(string value) => Strings.Kudos.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtKudosTitle => GetString("TxtKudosTitle");
        public static string TxtSendKudoTitleLabel => GetString("TxtSendKudoTitleLabel");
        public static string TxtSendKudoSubTitleLabel => GetString("TxtSendKudoSubTitleLabel");
        public static string TxtSelectKudoTypeLabel => GetString("TxtSelectKudoTypeLabel");
        public static string TxtSendKudoToLabel => GetString("TxtSendKudoToLabel");
        public static string TxtAddCommentLabel => GetString("TxtAddCommentLabel");
        public static string TxtPrivateKudoLabel => GetString("TxtPrivateKudoLabel");
        public static string TxtKudoAddUsersBtnTxt => GetString("TxtKudoAddUsersBtnTxt");
        public static string TxtKudoNextBtn => GetString("TxtKudoNextBtn");
        public static string TxtKudoSendBtn => GetString("TxtKudoSendBtn");
        public static string TxtKudoPreviewExplanationLabel => GetString("TxtKudoPreviewExplanationLabel");
        public static string TxtKudoFromUserLabel => GetString("TxtKudoFromUserLabel");
        public static string TxtKudosSentToast  => GetString("TxtKudosSentToast");
        /// <summary>
        /// TxtPointsTitle and the two keys after it are separate entries, each looked up on its own
        /// read, so showing all three costs three resource lookups.
        /// </summary>
        public static string TxtPointsTitle => GetString("TxtPointsTitle");
        public static string TxtBonuslyGivablePointsByUserTitle => GetString("TxtBonuslyGivablePointsByUserTitle");
        public static string TxtBonuslyMaxPointsForKudosTitle => GetString("TxtBonuslyMaxPointsForKudosTitle");
    }
}
