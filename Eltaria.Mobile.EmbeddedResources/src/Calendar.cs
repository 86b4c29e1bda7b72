/*
 * Returns the Strings.Calendar resource set's localized text through static properties, each
 * asking for its own name in the current UI culture on every read.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

/// <summary>
/// This name matches both the resource class and System.Globalization.Calendar; the fully qualified
/// names in GetString avoid binding to either by mistake.
/// </summary>
public static class Calendar
{
    private static string GetString(string value)
    {
        return Strings.Calendar.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    public static string TxtUgcIdeaLabel => GetString(nameof(TxtUgcIdeaLabel));
    public static string TxtUgcContentLabel => GetString(nameof(TxtUgcContentLabel));
    public static string TxtUgcPollLabel => GetString(nameof(TxtUgcPollLabel));
    public static string TxtShareLabel => GetString(nameof(TxtShareLabel));
    public static string TxtCancelShareLabel => GetString(nameof(TxtCancelShareLabel));
    public static string TxtTitleLabel => GetString(nameof(TxtTitleLabel));
    public static string TxtNoScheduleLabel => GetString(nameof(TxtNoScheduleLabel));
    public static string TxtCancelConfirmLabel => GetString(nameof(TxtCancelConfirmLabel));
    public static string TxtNoDataDayLabel => GetString(nameof(TxtNoDataDayLabel));
    public static string TxtShowMoreBtn => GetString(nameof(TxtShowMoreBtn));
}
