/*
 * Carries one gift redemption's data between layers: its order id, key, state, dates, the users
 * involved, setup state and a refusal note, with whether a confirmation is needed computed from
 * the setup state.
 */
using System;

using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Gift
{
    public class GiftRedemptionItemSdo
    {
        public Guid OrderId { get; set; }
        public string Key { get; set; }
        public string State { get; set; }
        public DateTime? ActivationDate { get; set; }
        public DateTime? RedeemedDate { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public DateTime? LastSync { get; set; }
        public UserLightSdo User { get; set; }
        public UserLightSdo Creator { get; set; }
        public UserLightSdo LastEditor { get; set; }
        public GiftRedemptionSetupStateSdo SetupState { get; set; }
        /// <summary>
        /// Computed on each read from SetupState rather than stored, so it follows any later change
        /// to SetupState.
        /// </summary>
        public bool IsConfirmNeeded => SetupState.NeedConfirm();
        public string RefusalNote { get; set; }
    }
}
