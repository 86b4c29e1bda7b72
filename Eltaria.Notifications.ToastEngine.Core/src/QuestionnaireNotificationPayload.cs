/*
 * An IToastPayload carrying a single date, DateTime.MinValue until set.
 */
using System;

namespace Eltaria.Notifications.ToastEngine.Core
{
    public class QuestionnaireNotificationPayload : IToastPayload
    {
        public DateTime StateDate { get; set; }
    }
}
