/*
 * Links a user id to an action id, with a light user profile and the date it was added.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.ActionType
{
   public class UserActionCustomSdo
   {
        public Guid UserId { get; set; }

        public Guid ActId { get; set; }

        public UserLightSdo UserSdo { get; set; }

        public DateTime AddDate { get; set; }
   }
}
