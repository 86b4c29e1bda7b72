/*
 * Maps the user-profile resource table to named string properties. Each property is a getter that
 * hands its key to GetString on every read, so the text matches the calling thread's
 * CurrentUICulture at that moment. GetString and GetTranslated query the same UserProfile
 * ResourceManager and differ only in where the culture comes from: the thread, or the caller's
 * argument. The class holds no state between calls and caches nothing, so a screen only needs to
 * change the culture and read a property again to get new text.
 */
#nullable disable
#pragma warning disable 1591

namespace Eltaria.Mobile.EmbeddedResources
{
	/// <summary>
	/// Unlike most of these classes, the raw lookups here are public, so callers can ask for keys
	/// that have no property below. A misspelled key returns null rather than throwing.
	/// </summary>
	public static class User
	{

		/// <summary>
		/// This uses the culture of the calling thread at the time of the call. Background threads
		/// may carry a different CurrentUICulture than the UI thread.
		/// </summary>
		public static string GetString(string value) => Eltaria.Mobile.EmbeddedResources.Strings.UserProfile.ResourceManager.GetString (value, System.Globalization.CultureInfo.CurrentUICulture);

		/// <summary>
		/// This uses the culture passed in instead of the current one, for example to show each
		/// language's own name in a language picker. A null culture falls back to CurrentUICulture
		/// inside ResourceManager.
		/// </summary>
		public static string GetTranslated (string value, System.Globalization.CultureInfo culture) => Eltaria.Mobile.EmbeddedResources.Strings.UserProfile.ResourceManager.GetString (value, culture);

		/// <summary>
		/// Each display-language entry is a separate key. A new language needs its key added to the
		/// table here and to every localized copy, or that copy falls back to the parent culture's
		/// text.
		/// </summary>
		public static string TxtDisplayLanguageLabel => GetString("TxtDisplayLanguageLabel");
		/// <summary>
		/// Read through the current culture, these give each language's name as the current table
		/// spells it. With CurrentUICulture set to de, TxtDisplayLanguageFrench returns the de
		/// table's entry, while GetTranslated("TxtDisplayLanguageFrench", new CultureInfo("fr"))
		/// returns the fr table's entry for the same key.
		/// </summary>
		public static string TxtDisplayLanguageEnglish => GetString("TxtDisplayLanguageEnglish");
		public static string TxtDisplayLanguageFrench => GetString("TxtDisplayLanguageFrench");
		public static string TxtDisplayLanguageSpanish => GetString("TxtDisplayLanguageSpanish");
		public static string TxtDisplayLanguageItalian => GetString("TxtDisplayLanguageItalian");
		public static string TxtDisplayLanguageGerman => GetString("TxtDisplayLanguageGerman");
		public static string TxtDisplayLanguagePortuguese => GetString("TxtDisplayLanguagePortuguese");
		public static string TxtDisplayLanguageDutch => GetString("TxtDisplayLanguageDutch");
		public static string TxtDisplayLanguageSwedish => GetString("TxtDisplayLanguageSwedish");
		public static string TxtDisplayLanguageTurkish => GetString("TxtDisplayLanguageTurkish");
		public static string TxtDisplayLanguageCzech => GetString("TxtDisplayLanguageCzech");
		public static string TxtDisplayLanguageSlovenian => GetString("TxtDisplayLanguageSlovenian");
		public static string TxtDisplayLanguageChinese => GetString("TxtDisplayLanguageChinese");
		/// <summary>
		/// TxtDisplayLanguageBrazilian is its own key, separate from TxtDisplayLanguagePortuguese,
		/// so the two entries are translated and edited independently even where their text
		/// overlaps.
		/// </summary>
		public static string TxtDisplayLanguageBrazilian => GetString("TxtDisplayLanguageBrazilian");
		public static string TxtDisplayLanguageRomanian => GetString("TxtDisplayLanguageRomanian");
		public static string TxtDisplayLanguageSlovakian => GetString("TxtDisplayLanguageSlovakian");
		public static string TxtDisplayLanguageJapanese => GetString("TxtDisplayLanguageJapanese");
		public static string TxtDisplayLanguageHungarian => GetString("TxtDisplayLanguageHungarian");
		public static string TxtDisplayLanguageIndonesian => GetString("TxtDisplayLanguageIndonesian");
		/// <summary>
		/// From here on each getter is a plain read-through with no fallback text of its own, so a
		/// key missing from every table hands null to whatever reads the property.
		/// </summary>
		public static string TxtEditPictureButton => GetString("TxtEditPictureButton");
		public static string TxtFirstNameLabel => GetString("TxtFirstNameLabel");
		public static string TxtLastNameLabel => GetString("TxtLastNameLabel");
		public static string TxtPronounLabel => GetString("TxtPronounLabel");
		public static string TxtHiringDateLabel => GetString("TxtHiringDateLabel");
		public static string TxtBirthDateLabel => GetString("TxtBirthDateLabel");
		public static string TxtEmailDailyDigestLabel => GetString("TxtEmailDailyDigestLabel");
		public static string TxtEmailDailyPostsLabel => GetString("TxtEmailDailyPostsLabel");
		/// <summary>
		/// The recovery and plain invalid-email titles are two keys, and editing one leaves the
		/// other as it was, so both need changing when their wording should match.
		/// </summary>
		public static string TxtInvalidEmailRecoveryTitle => GetString("TxtInvalidEmailRecoveryTitle");
		public static string TxtInvalidEmailTitle => GetString("TxtInvalidEmailTitle");
		/// <summary>
		/// Declaration order plays no part in lookup. TxtMyNetworksSubTitle and
		/// TxtMyNetworksDescriptionLabel sit a few lines lower, and since each getter names its own
		/// key, properties can be regrouped without changing any text.
		/// </summary>
		public static string TxtMyNetworksTitle => GetString("TxtMyNetworksTitle");
		public static string TxtMyAccountTitle => GetString("TxtMyAccountTitle");
		public static string TxtRecentActivityTitle => GetString("TxtRecentActivityTitle");
		public static string TxtMyNetworksSubTitle => GetString("TxtMyNetworksSubTitle");
		public static string TxtMyNetworksDescriptionLabel => GetString("TxtMyNetworksDescriptionLabel");
		/// <summary>
		/// TxtSaveButton is separate from ButtonDone and ButtonCancel further down, and all three
		/// are separate from the confirm and cancel labels in Ui, which come from another table.
		/// </summary>
		public static string TxtSaveButton => GetString("TxtSaveButton");
		public static string TxtChangeCompanyButton => GetString("TxtChangeCompanyButton");
		public static string TxtUserEmailLabel => GetString("TxtUserEmailLabel");
		public static string TxtMyProfileSubTitle => GetString("TxtMyProfileSubTitle");
		/// <summary>
		/// These four keys lack the Txt prefix, and the lookup matches the exact string, so adding
		/// a prefix to a property name must leave its key unchanged.
		/// </summary>
		public static string RemoveSocialConnectionLabel => GetString("RemoveSocialConnectionLabel");
		public static string RemoveSocialConnectionButtonLabel => GetString("RemoveSocialConnectionButtonLabel");
		public static string RemoveSocialConnectionTitle => GetString("RemoveSocialConnectionTitle");
		public static string KeepSocialConnectionButtonLabel => GetString("KeepSocialConnectionButtonLabel");
		/// <summary>
		/// Disconnect and connect are two keys rather than one, so whichever code shows the button
		/// picks one of the pair.
		/// </summary>
		public static string TxtDisconnectButton => GetString("TxtDisconnectButton");
		public static string TxtConnectButton => GetString("TxtConnectButton");
		public static string TxtUserAccountDisabledLabel => GetString("TxtUserAccountDisabledLabel");
		public static string TxtPublicProfileTitle => GetString("TxtPublicProfileTitle");
		/// <summary>
		/// The keys keep their spellings ("Profil", "Datet", "Personnal", "Prefered"). Lookup
		/// matches them exactly, so correcting a property name must leave its key string as it is.
		/// </summary>
		public static string TxtUserProfilSavedLabel => GetString("TxtUserProfilSavedLabel");
		public static string TxtUserProfilSavedMissingFieldsLabel => GetString("TxtUserProfilSavedMissingFieldsLabel");
		public static string TxtEditProfileButtonLabel => GetString("TxtEditProfileButtonLabel");
		/// <summary>
		/// ButtonCancel and ButtonDone come from the UserProfile table, so their text can differ
		/// from Ui.TxtCancelLabel even in the same culture.
		/// </summary>
		public static string ButtonCancel => GetString("ButtonCancel");
		public static string ButtonDone => GetString("ButtonDone");
		/// <summary>
		/// Singular and plural forms are separate keys, and the caller chooses one by count. The
		/// same holds for the Commented, Mentioned and PostsShare pairs below.
		/// </summary>
		public static string PointLabel => GetString("PointLabel");
		public static string PointsLabel => GetString("PointsLabel");
		/// <summary>
		/// TxtPreferedLanguagesLabel, TxtLanguagesLabel and TxtLanguagesAILabel further down are
		/// three distinct entries, and a change to one wording does not carry over to the others.
		/// </summary>
		public static string TxtPreferedLanguagesLabel => GetString("TxtPreferedLanguagesLabel");
		public static string TxtLanguagesLabel => GetString("TxtLanguagesLabel");
		public static string TxtAboutLabel => GetString("TxtAboutLabel");
		public static string TxtAddLanguageButton => GetString("TxtAddLanguageButton");
		/// <summary>
		/// The failure and success texts for a language change are separate keys, and the code
		/// handling the result reads one or the other.
		/// </summary>
		public static string TxtChangingUserLanguageFailureLabel => GetString("TxtChangingUserLanguageFailureLabel");
		public static string TxtChangingUserLanguageSuccessLabel => GetString("TxtChangingUserLanguageSuccessLabel");
		public static string TxtOneLanguageRequiredLabel => GetString("TxtOneLanguageRequiredLabel");
		public static string TxtPublicProfileButton => GetString("TxtPublicProfileButton");
		public static string TxtCropImageTitle => GetString("TxtCropImageTitle");
		public static string TxtRegistrationDatetLabel => GetString("TxtRegistrationDatetLabel");
		public static string TxtStreetLabel => GetString("TxtStreetLabel");
		public static string TxtAddressSupplementLabel => GetString("TxtAddressSupplementLabel");
		public static string TxtCityLabel => GetString("TxtCityLabel");
		public static string TxtStateLabel => GetString("TxtStateLabel");
		public static string TxtZipCodeLabel => GetString("TxtZipCodeLabel");
		public static string TxtCountryLabel => GetString("TxtCountryLabel");
		/// <summary>
		/// Phone-related text is spread over several keys: this label, TxtInvalidPhoneNumber, and
		/// the TxtNumberValidationProcess group further down, each read on its own.
		/// </summary>
		public static string TxtPhoneNumberLabel => GetString("TxtPhoneNumberLabel");
		public static string TxtJobTitleLabel => GetString("TxtJobTitleLabel");
		public static string TxtMyAddressTitle => GetString("TxtMyAddressTitle");
		public static string TxtPersonnalWebsiteLabel => GetString("TxtPersonnalWebsiteLabel");
		public static string TxtDisplayLanguageChangedPopupLabel => GetString("TxtDisplayLanguageChangedPopupLabel");
		/// <summary>
		/// The Android popup text is a separate key from the one above. Editing the language-change
		/// message means changing both, though either can be updated without touching the other.
		/// </summary>
		public static string TxtAndroidDisplayLanguageChangedPopupLabel => GetString("TxtAndroidDisplayLanguageChangedPopupLabel");
		public static string TxtRemoveProfileImageLabel => GetString("TxtRemoveProfileImageLabel");
		/// <summary>
		/// Hide and show are paired keys for the mail-address setting. Each holds only its own
		/// wording, so the pair must be edited together when the phrasing changes.
		/// </summary>
		public static string TxtHideMyMailAddress => GetString("TxtHideMyMailAddress");
		public static string TxtShowMyMailAddress => GetString("TxtShowMyMailAddress");
		public static string TxtMyDataTitle => GetString("TxtMyDataTitle");
		/// <summary>
		/// Deletion text is split into request, instant, already-sent and refused variants, plus a
		/// delete title and description near the end of the class. Each is a fixed lookup, so the
		/// screen decides which variant applies.
		/// </summary>
		public static string TxtMyDataDeletionTitle => GetString("TxtMyDataDeletionTitle");
		public static string TxtMyDataDeletionHelpRequestLabel => GetString("TxtMyDataDeletionHelpRequestLabel");
		public static string TxtMyDataDeletionHelpInstantLabel => GetString("TxtMyDataDeletionHelpInstantLabel");
		public static string TxtMyDataDeletionAlreadySentLabel => GetString("TxtMyDataDeletionAlreadySentLabel");
		/// <summary>
		/// The refused variants are separate keys for a refusal with and without a reason, and this
		/// class returns each exactly as stored, with no formatting applied.
		/// </summary>
		public static string TxtMyDataDeletionRefusedNoReasonLabel => GetString("TxtMyDataDeletionRefusedNoReasonLabel");
		public static string TxtMyDataDeletionRefusedWithReasonLabel => GetString("TxtMyDataDeletionRefusedWithReasonLabel");
		public static string TxtMyDataDeletionDeleteButton => GetString("TxtMyDataDeletionDeleteButton");
		public static string TxtMyDataDeletionDeleteConfirm => GetString("TxtMyDataDeletionDeleteConfirm");
		/// <summary>
		/// The download keys cover help text, an already-requested notice, a result label and two
		/// buttons, one to request and one to download, and each is read fresh from the table.
		/// </summary>
		public static string TxtMyDataDownloadTitle => GetString("TxtMyDataDownloadTitle");
		public static string TxtMyDataDownloadHelpLabel => GetString("TxtMyDataDownloadHelpLabel");
		public static string TxtMyDataDownloadAlreadyRequestedLabel => GetString("TxtMyDataDownloadAlreadyRequestedLabel");
		public static string TxtMyDataDownloadResultLabel => GetString("TxtMyDataDownloadResultLabel");
		public static string TxtMyDataDownloadButton => GetString("TxtMyDataDownloadButton");
		public static string TxtMyDataDownloadRequestButton => GetString("TxtMyDataDownloadRequestButton");
		public static string TxtInvalidPhoneNumber => GetString("TxtInvalidPhoneNumber");
		/// <summary>
		/// The four description keys form a two-by-two grid: own user or third-party user,
		/// activated or deactivated. For example, a third-party user in the activated case reads
		/// TxtSocialNtwDescriptionForThirdPartyUserActivated.
		/// </summary>
		public static string TxtSocialNtwDescriptionForMyUserDeactivated => GetString("TxtSocialNtwDescriptionForMyUserDeactivated");
		public static string TxtSocialNtwDescriptionForThirdPartyUserDeactivated => GetString("TxtSocialNtwDescriptionForThirdPartyUserDeactivated");
		public static string TxtSocialNtwDescriptionForMyUserActivated => GetString("TxtSocialNtwDescriptionForMyUserActivated");
		public static string TxtSocialNtwDescriptionForThirdPartyUserActivated => GetString("TxtSocialNtwDescriptionForThirdPartyUserActivated");
		public static string TxtSocialNtwActionShowLabel => GetString("TxtSocialNtwActionShowLabel");
		public static string TxtSocialNtwActionHideLabel => GetString("TxtSocialNtwActionHideLabel");
		public static string TxtRecentActivityLabel => GetString("TxtRecentActivityLabel");
		public static string TxtRecentCommentsLabel => GetString("TxtRecentCommentsLabel");
		public static string TxtGeneralInfoTitle => GetString("TxtGeneralInfoTitle");
		/// <summary>
		/// IdentityLabel and OrganisationLabel also have no Txt prefix, and OrganisationLabel keeps
		/// that spelling in its key, so both strings must stay exactly as written.
		/// </summary>
		public static string IdentityLabel => GetString("IdentityLabel");
		public static string OrganisationLabel => GetString("OrganisationLabel");
		public static string TxtSharesLabel => GetString("TxtSharesLabel");
		/// <summary>
		/// The NoNetwork variant of TxtPostShareLabel is its own key, separate from the singular
		/// and plural TxtPostsShare pair two lines below.
		/// </summary>
		public static string TxtPostShareLabel => GetString("TxtPostShareLabel");
		public static string TxtPostShareLabelNoNetwork => GetString("TxtPostShareLabelNoNetwork");
		public static string TxtPostsShareLabel => GetString("TxtPostsShareLabel");
		public static string TxtPostsShareLabelPlural => GetString("TxtPostsShareLabelPlural");
		public static string TxtUgcLabel => GetString("TxtUgcLabel");
		public static string TxtUgcPublishLabel => GetString("TxtUgcPublishLabel");
		public static string TxtUgcMentionLabel => GetString("TxtUgcMentionLabel");
		public static string TxtCommentedLabel => GetString("TxtCommentedLabel");
		public static string TxtCommentedPluralLabel => GetString("TxtCommentedPluralLabel");
		public static string TxtMentionedLabel => GetString("TxtMentionedLabel");
		public static string TxtMentionedPluralLabel => GetString("TxtMentionedPluralLabel");
		public static string TxtBiographyTitle => GetString("TxtBiographyTitle");
		public static string TxtNoBiographyTitle => GetString("TxtNoBiographyTitle");
		public static string TxtConnectNtwsTitle => GetString("TxtConnectNtwsTitle");
		public static string TxtManageConfidentialityTitle => GetString("TxtManageConfidentialityTitle");
		public static string TxtManageConfidentialityDesc => GetString("TxtManageConfidentialityDesc");
		public static string TxtConnectNtwsDesc => GetString("TxtConnectNtwsDesc");
		public static string TxtSendKudoTitle => GetString("TxtSendKudoTitle");
		/// <summary>
		/// These deletion title and description keys sit apart from the other TxtMyDataDeletion
		/// keys above but share the same table and lookup.
		/// </summary>
		public static string TxtMyDataDeletionDeleteTitle => GetString("TxtMyDataDeletionDeleteTitle");
		public static string TxtMyDataDeletionDeleteDesc => GetString("TxtMyDataDeletionDeleteDesc");
		/// <summary>
		/// Each phone validation step has its own key, from sending the confirmation through the
		/// process title, message, success notice and validate action.
		/// </summary>
		public static string TxtSendPhoneConfirmationButton => GetString("TxtSendPhoneConfirmationButton");
		public static string TxtNumberValidationProcessTitle => GetString("TxtNumberValidationProcessTitle");
		public static string TxtNumberValidationProcessMessage => GetString("TxtNumberValidationProcessMessage");
		public static string TxtNumberValidationProcessSuccess => GetString("TxtNumberValidationProcessSuccess");
		public static string TxtNumberValidationProcessValidate => GetString("TxtNumberValidationProcessValidate");
		public static string TxtRecoveryTitleLabel => GetString("TxtRecoveryTitleLabel");
		public static string TxtRegisterMandatoryLegendLabel => GetString("TxtRegisterMandatoryLegendLabel");
		public static string TxtSelectCountryLabel => GetString("TxtSelectCountryLabel");
		/// <summary>
		/// The AI description keys mix prefixes: TextEditAIDescPlaceHolder starts with Text and
		/// spells PlaceHolder with a capital H, and the lookup needs that exact form.
		/// </summary>
		public static string TxtEditAITitle => GetString("TxtEditAITitle");
		public static string TxtEditAIDescription => GetString("TxtEditAIDescription");
		public static string TxtToneLabel => GetString("TxtToneLabel");
		public static string TxtUserAIDescriptionLabel => GetString("TxtUserAIDescriptionLabel");
		public static string TxtLanguagesAILabel => GetString("TxtLanguagesAILabel");
		public static string TextEditAIDescPlaceHolder => GetString("TextEditAIDescPlaceHolder");
		/// <summary>
		/// The Bonusly keys likewise mix Txt, Text and bare prefixes, and each getter passes its
		/// key exactly as stored, so renaming any property must keep its string.
		/// </summary>
		public static string TxtBonuslyTitle => GetString("TxtBonuslyTitle");
		public static string TxtBonuslyDescription => GetString("TxtBonuslyDescription");
		public static string TextBonuslyPointsTitle => GetString("TextBonuslyPointsTitle");
		/// <summary>
		/// TextPoints is a separate entry from PointLabel and PointsLabel above, so reading one
		/// never returns the other's text.
		/// </summary>
		public static string TextPoints => GetString("TextPoints");
		public static string TextBonuslyPointsWon => GetString("TextBonuslyPointsWon");
		public static string TextBonuslyPointsRedeemable => GetString("TextBonuslyPointsRedeemable");
		public static string TextBonuslyRulesTitle => GetString("TextBonuslyRulesTitle");
		/// <summary>
		/// The space before the argument list makes no difference to the call.
		/// </summary>
		public static string BonuslyLabel => GetString ("BonuslyLabel");
		public static string BonuslyAsteriskLabel => GetString("BonuslyAsteriskLabel");
		public static string BonuslyWallCellLabel => GetString("BonuslyWallCellLabel");
		public static string TxtUserSelectDate => GetString("TxtUserSelectDate");
	}
}

#pragma warning restore 1591
