/*
 * Quiet-hours settings indexed by user id, with a lookup that returns null for unknown users
 * instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.QuietHours
{
    public class UserQuietHoursConfigurationListSdo
    {
        public Dictionary<Guid, UserQuietHoursConfigurationSdo> UserQuietHoursConfigurations { get; set; }

        public UserQuietHoursConfigurationSdo GetUserQuietHoursConfiguration(Guid userId)
        {
            // The indexer below would throw KeyNotFoundException for a missing user, so the key is
            // checked first.
            if (!UserQuietHoursConfigurations.ContainsKey(userId))
            {
                return null;
            }
            return UserQuietHoursConfigurations[userId];
        }
    }
}
