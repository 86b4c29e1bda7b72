/*
 * Stores per-user toast preference values together with a default for users who have none.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.ToastPreference
{
    public class ToastPreferenceUserListSdo
    {
        public Dictionary<Guid, ToastPreferenceValueTypeSdo> UserPreferences { get; set; }
        public ToastPreferenceValueTypeSdo DefaultValue { get; set; }
        
        /// <summary>
        /// A user missing from UserPreferences gets DefaultValue. UserPreferences must be set
        /// before the call, because ContainsKey runs on it.
        /// </summary>
        public ToastPreferenceValueTypeSdo GetUserPreference(Guid userId)
        {
            if (!UserPreferences.ContainsKey(userId))
            {
                return DefaultValue;
            }
            return UserPreferences[userId];
        }
    }
}
