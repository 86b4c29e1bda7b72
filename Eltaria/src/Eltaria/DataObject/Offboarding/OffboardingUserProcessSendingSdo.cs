/*
 * Records which sending a user received and the date it was sent.
 */
using System;
using Eltaria.DataObject.Offboarding.Enums;

namespace Eltaria.DataObject.Offboarding;

public class OffboardingUserProcessSendingSdo
{
    public DateTime SendingDate { get; set; }
    public OffboardingProcessSendingSdo Sending { get; set; }
}
