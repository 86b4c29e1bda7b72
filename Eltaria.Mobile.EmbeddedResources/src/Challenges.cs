/*
 * Exposes the Strings.Challenges resource set as static properties, one per key, each resolving
 * its own name through GetString in the current UI culture whenever it is read. Singular and
 * plural wordings, such as TxtPointLabel and TxtPointsLabel, are separate keys. The day, hour and
 * minute remaining texts are separate keys too, and no counting or formatting happens here.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

/// <summary>
/// Stateless: properties can be read in any order with no setup call, and a culture change appears
/// on the next read.
/// </summary>
public static class Challenges
{
    /// <summary>
    /// The Strings. prefix is needed because, inside this class, the bare name Challenges refers to
    /// the wrapper, which has no ResourceManager.
    /// </summary>
    private static string GetString(string value)
    {
        return Strings.Challenges.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    public static string TxtCurrentChallengeTitle => GetString(nameof(TxtCurrentChallengeTitle));
    public static string TxtIncomingChallengesTitle => GetString(nameof(TxtIncomingChallengesTitle));
    public static string TxtEndedChallengesTitle => GetString(nameof(TxtEndedChallengesTitle));
    public static string TxtNumberOfParticipantsLabel => GetString(nameof(TxtNumberOfParticipantsLabel));
    /// <summary>
    /// This plural is marked by a Plural suffix, while TxtPointsLabel and TxtLikesLabel mark it
    /// with an s. Keys are matched exactly, so each property must be spelled as its resource entry.
    /// </summary>
    public static string TxtNumberOfParticipantsLabelPlural => GetString(nameof(TxtNumberOfParticipantsLabelPlural));
    public static string TxtPointsLabel => GetString(nameof(TxtPointsLabel));
    public static string TxtPointLabel => GetString(nameof(TxtPointLabel));
    public static string TxtInvitationsLabel => GetString(nameof(TxtInvitationsLabel));
    public static string TxtInvitationLabel => GetString(nameof(TxtInvitationLabel));
    public static string TxtRegisterButtonLabel => GetString(nameof(TxtRegisterButtonLabel));
    public static string TxtChallengeDetailGeneralInfoTitle => GetString(nameof(TxtChallengeDetailGeneralInfoTitle));
    public static string TxtChallengeDetailRulesTitle => GetString(nameof(TxtChallengeDetailRulesTitle));
    public static string TxtChallengeDetailTop10Title => GetString(nameof(TxtChallengeDetailTop10Title));
    public static string TxtGoalsQuestion => GetString(nameof(TxtGoalsQuestion));
    public static string TxtRestrictionsQuestion => GetString(nameof(TxtRestrictionsQuestion));
    public static string TxtCampaignRestrictionLabel => GetString(nameof(TxtCampaignRestrictionLabel));
    public static string TxtChallengeDetailPointsLabel => GetString(nameof(TxtChallengeDetailPointsLabel));
    /// <summary>
    /// The remaining-time units are three independent keys; this class computes no duration and
    /// does not pick the unit.
    /// </summary>
    public static string TxtChallengeDaysRemainingLabel => GetString(nameof(TxtChallengeDaysRemainingLabel));
    public static string TxtChallengeHoursRemainingLabel => GetString(nameof(TxtChallengeHoursRemainingLabel));
    public static string TxtChallengeMinutesRemainingLabel => GetString(nameof(TxtChallengeMinutesRemainingLabel));
    public static string TxtChallengeBeginningInLabel => GetString(nameof(TxtChallengeBeginningInLabel));
    public static string TxtChallengeEndingInLabel => GetString(nameof(TxtChallengeEndingInLabel));
    public static string TxtChallengeDetailParticipantsTitle => GetString(nameof(TxtChallengeDetailParticipantsTitle));
    public static string TxtNoChallengeLabel => GetString(nameof(TxtNoChallengeLabel));
    public static string TxtNoParticipantsLabel => GetString(nameof(TxtNoParticipantsLabel));
    public static string TxtGroupRestrictionTitle => GetString(nameof(TxtGroupRestrictionTitle));
    public static string TxtGroupRestrictionBlockTitle => GetString(nameof(TxtGroupRestrictionBlockTitle));
    public static string TxtContentLabel => GetString(nameof(TxtContentLabel));
    public static string TxtContentsLabel => GetString(nameof(TxtContentsLabel));
    public static string TxtLikeLabel => GetString(nameof(TxtLikeLabel));
    public static string TxtLikesLabel => GetString(nameof(TxtLikesLabel));
    /// <summary>
    /// The WhatsUp entries use the same resource set and lookup as the rest; only their key names
    /// group them.
    /// </summary>
    public static string TxtWhatsUpStateAvailableLabel => GetString(nameof(TxtWhatsUpStateAvailableLabel));
    public static string TxtWhatsUpStateBegunLabel => GetString(nameof(TxtWhatsUpStateBegunLabel));
    public static string TxtWhatsUpDoNotShowButtonLabel => GetString(nameof(TxtWhatsUpDoNotShowButtonLabel));
    public static string TxtWhatsUpSeeLaterButtonLabel => GetString(nameof(TxtWhatsUpSeeLaterButtonLabel));
    public static string TxtWhatsUpShowMoreButtonLabel => GetString(nameof(TxtWhatsUpShowMoreButtonLabel));
    public static string TxtWhatsUpNumberOfParticipantsLabel => GetString(nameof(TxtWhatsUpNumberOfParticipantsLabel));
    public static string TxtSportCompetitionStateLabel => GetString(nameof(TxtSportCompetitionStateLabel));
    /// <summary>
    /// Returns null, not an exception, when TxtChallengeUnavailableError is missing from every
    /// culture.
    /// </summary>
    public static string TxtChallengeUnavailableError => GetString(nameof(TxtChallengeUnavailableError));
}
