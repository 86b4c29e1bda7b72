/*
 * Maps the three offboarding sendings to their ordinal numbers and steps from one sending to the
 * next, with ThirdSending as the end of the chain.
 */
using System;

namespace Eltaria.DataObject.Offboarding.Enums;

public static class OffboardingProcessSendingExtensions
{
    /// <summary>
    /// Returns 1, 2 or 3 for the three sendings; any other value throws a generic Exception.
    /// </summary>
    public static int GetSendingNumber(this OffboardingProcessSendingSdo sending)
    {
        switch (sending)
        {
            case OffboardingProcessSendingSdo.FirstSending:
                return 1;
            case OffboardingProcessSendingSdo.SecondSending:
                return 2;
            case OffboardingProcessSendingSdo.ThirdSending:
                return 3;
            default:
                throw new Exception("Ce type d'envoi n'est pas pris en charge.");
        }
    }

    /// <summary>
    /// ThirdSending has no successor and throws, so check IsLast before advancing.
    /// </summary>
    public static OffboardingProcessSendingSdo GetNext(this OffboardingProcessSendingSdo sending)
    {
        switch (sending)
        {
            case OffboardingProcessSendingSdo.FirstSending:
                return OffboardingProcessSendingSdo.SecondSending;
            case OffboardingProcessSendingSdo.SecondSending:
                return OffboardingProcessSendingSdo.ThirdSending;
            default:
                throw new Exception("Pas de sending suivant.");
        }
    }

    /// <summary>
    /// Only ThirdSending counts as last.
    /// </summary>
    public static bool IsLast(this OffboardingProcessSendingSdo sending)
    {
        return sending == OffboardingProcessSendingSdo.ThirdSending;
    }
}
