/*
 * Summarizes one offboarding campaign: its milestone dates, whether it is active, and counts of
 * targeted users, confirmations per sending and deactivated users.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Eltaria.DataObject.Offboarding;

/// <summary>
/// Suppresses the analyzer rule against a type name matching a namespace.
/// </summary>
[SuppressMessage("Naming", "CA1724:Les noms de type ne doivent pas correspondre aux espaces de noms")]
public class OffboardingProcessSdo
{
    public Guid Id { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime ConfirmationDate { get; set; }
    /// <summary>
    /// These later milestones are nullable, unlike StartDate and ConfirmationDate.
    /// </summary>
    public DateTime? SecondSendingDate { get; set; }
    public DateTime? ThirdSendingDate { get; set; }
    public DateTime? DeactivationDate { get; set; }
    public DateTime? CancellationDate { get; set; }
    public bool IsActive { get; set; }

    public int TargetedUsers { get; set; }
    public int FirstSendingConfirmations { get; set; }
    public int SecondSendingConfirmations { get; set; }
    public int ThirdSendingConfirmations { get; set; }
    public int DeactivatedUsers { get; set; }
}
