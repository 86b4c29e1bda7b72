/*
 * Holds a global notification with its schedule, audience, editor and delivery counters, and
 * derives its effective state from the stored state and the current UTC time.
 */
using Eltaria.DataObject.Challenge;
using System;

namespace Eltaria.DataObject.Notifications.Global;

public class GlobalNotificationSdo
{
    public Guid Id { get; set; }

    public DateTime BeginDate { get; set; }

    public DateTime EndDate { get; set; }

    public GlobalNotificationStateSdo SavedState { get; set; }

    /// <summary>
    /// Only a saved Active state is adjusted by the clock: before BeginDate it reads Planned, after
    /// EndDate it reads Ended, and between both bounds inclusive it stays Active. Any other saved
    /// state is returned unchanged. For example, a saved Active notification whose EndDate has
    /// passed reports Ended.
    /// </summary>
    public GlobalNotificationStateSdo State
    {
        get
        {
            // Both bounds are inclusive and compared against UtcNow, so BeginDate and EndDate are
            // expected in UTC; UtcNow is read anew in each comparison.
            var isDatesValid = DateTime.UtcNow >= BeginDate && DateTime.UtcNow <= EndDate;
            switch (isDatesValid)
            {
                case true when SavedState is GlobalNotificationStateSdo.Active:
                    return GlobalNotificationStateSdo.Active;
                case false when SavedState is GlobalNotificationStateSdo.Active && DateTime.UtcNow < BeginDate:
                    return GlobalNotificationStateSdo.Planned;
                case false when SavedState is GlobalNotificationStateSdo.Active && DateTime.UtcNow > EndDate:
                    return GlobalNotificationStateSdo.Ended;
                default:
                    return SavedState;
            }
        }
    }

    public string Title { get; set; }

    public string Description { get; set; }

    public Guid? AudienceId { get; set; }

    public string AudienceName { get; set; }

    public Guid LastEditorId { get; set; }

    public DateTime LastEditionDate { get; set; }

    public string LastEditorFullname { get; set; }

    public int NbSent { get; set; }

    public int NbRead { get; set; }
    public int NbReceived { get; set; }

    public int NbClicked { get; set; }

    public int NbReadReceipt { get; set; }

    public bool IsMandatory { get; set; }

    public bool HasStats { get; set; }

    public Guid? UserId { get; set; }

    public string UserDisplayName { get; set; }

    public Guid? NotificationProcessId { get; set; }
}
