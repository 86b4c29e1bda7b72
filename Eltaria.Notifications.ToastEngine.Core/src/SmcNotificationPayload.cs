/*
 * An IToastPayload carrying only a vote date, DateTime.MinValue until assigned.
 */
using System;

namespace Eltaria.Notifications.ToastEngine.Core
{
    public class SmcNotificationPayload : IToastPayload
    {
        public DateTime VoteDate { get; set; }
    }
}
