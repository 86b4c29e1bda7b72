/*
 * Holds the offboarding settings with their default values and fixed timing constants, turns the
 * frequency into a month count, and compares settings by value.
 */
using Eltaria.DataObject.Offboarding.Enums;

namespace Eltaria.DataObject.Offboarding;

public class OffboardingSettingsSdo
{
    public const bool DEFAULT_IS_ENABLED = false;
    public const OffboardingProcessFrequencySdo DEFAULT_FREQUENCY = OffboardingProcessFrequencySdo.Quarterly;
    public const int DAYS_UNTIL_DEACTIVATION = 45;
    public const OffboardingProcessSendingSdo LAST_SENDING = OffboardingProcessSendingSdo.ThirdSending;
    public const OffboardingProcessTypeSdo DEFAULT_TYPE = OffboardingProcessTypeSdo.OutOfCompany;

    public const int DAYS_UNTIL_REMINDER = 15;
    public const int HOURS_FOR_DATES = 11;
    public const int MINUTES_FOR_DATES = 00;

    /// <summary>
    /// New instances start disabled, quarterly and OutOfCompany, taken from the constants above.
    /// </summary>
    public bool IsEnabled { get; set; } = DEFAULT_IS_ENABLED;
    public OffboardingProcessFrequencySdo Frequency { get; set; } = DEFAULT_FREQUENCY;




    public OffboardingProcessTypeSdo Type { get; set; } = DEFAULT_TYPE;

    /// <summary>
    /// Monthly gives 1, HalfYearly 6 and Yearly 12; Quarterly and any other value fall to the
    /// default of 3.
    /// </summary>
    public int GetMonthsUntilConfirmation()
    {
        switch (Frequency)
        {
            case OffboardingProcessFrequencySdo.Monthly:
                return 1;
            case OffboardingProcessFrequencySdo.HalfYearly:
                return 6;
            case OffboardingProcessFrequencySdo.Yearly:
                return 12;
            default:
                return 3; // Default Quarterly
        }
    }

    /// <summary>
    /// Equality compares only IsEnabled, Frequency and Type; null or an object of another type is
    /// unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not OffboardingSettingsSdo compared)
            return false;

        return IsEnabled == compared.IsEnabled && Frequency == compared.Frequency && Type == compared.Type;
    }
}
