/*
 * Tracks one user's offboarding: the targeted user, when they confirmed or who cancelled and when,
 * their state, how they confirmed and each sending they received.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Offboarding.Enums;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Offboarding;

public class OffboardingUserProcessSdo
{
    public Guid Id { get; set; }
    public UserLightSdo User { get; set; }


    public DateTime? ConfirmationDate { get; set; }

    public DateTime? CancellationDate { get; set; }

    public UserLightSdo Canceller { get; set; }

    public OffboardingUserProcessStateSdo State { get; set; }

    public OffboardingUserProcessConfirmationTypeSdo? ConfirmationType { get; set; }

    public IEnumerable<OffboardingUserProcessSendingSdo> Sendings { get; set; }
}
