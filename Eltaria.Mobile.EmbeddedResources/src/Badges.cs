/*
 * Maps each property name to the entry of the same name in the Strings.Badges resource set,
 * resolved for the current UI culture on each read, with null for a key that no culture defines.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

public static class Badges
{
    private static string GetString(string value)
    {
        return Strings.Badges.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    /// <summary>
    /// Through nameof, TxtNoBadgesLabel requests "TxtNoBadgesLabel", so a renamed property needs a
    /// renamed entry.
    /// </summary>
    public static string TxtNoBadgesLabel => GetString(nameof(TxtNoBadgesLabel));
    public static string TxtBadgesLabel => GetString(nameof(TxtBadgesLabel));
    public static string TxtWofTitleLabel => GetString(nameof(TxtWofTitleLabel));
    public static string TxtWofDescLabel => GetString(nameof(TxtWofDescLabel));
    public static string TxtNoWofBadgesLabel => GetString(nameof(TxtNoWofBadgesLabel));
    public static string TxtWofParticipantsLabel => GetString(nameof(TxtWofParticipantsLabel));
    public static string TxtWofParticipantLabel => GetString(nameof(TxtWofParticipantLabel));
    public static string TxtWofNoParticipantLabel => GetString(nameof(TxtWofNoParticipantLabel));
    public static string TxtWofNoContentLabel => GetString(nameof(TxtWofNoContentLabel));
}
