/*
 * Pairs a company id with a new counter value. NewValue is fixed at construction, while CompanyId
 * remains publicly settable.
 */
using System;

namespace Eltaria.Mobile.Core.Services.SignalR.Models
{
    public class SignalRChatCounterUpdated
    {
        public SignalRChatCounterUpdated(Guid companyId, int newValue)
        {
            CompanyId = companyId;
            NewValue = newValue;
        }

        public Guid CompanyId { get; set; }

        public int NewValue { get; }
    }
}
