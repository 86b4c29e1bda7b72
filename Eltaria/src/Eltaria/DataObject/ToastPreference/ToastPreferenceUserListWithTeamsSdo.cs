/*
 * Stores per-user toast preference values and per-user Teams flags, each with its own default, and
 * whether Teams settings can be edited.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.ToastPreference
{
    public class ToastPreferenceUserListWithTeamsSdo
    {
        
        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static bool TEAMS_ENABLE_CHAT;
       
        public Dictionary<Guid, ToastPreferenceValueTypeSdo> UserPreferences { get; set; }
        public Dictionary<Guid, bool> UserTeamsPreferences { get; set; }
        public ToastPreferenceValueTypeSdo DefaultValue { get; set; }
        public bool TeamsDefaultValue { get; set; }
        public bool IsTeamsEditable { get; set; }
        /// <summary>
        /// Same lookup as in ToastPreferenceUserListSdo: a user missing from UserPreferences gets
        /// DefaultValue.
        /// </summary>
        public ToastPreferenceValueTypeSdo GetUserPreference(Guid userId)
        {
            if (!UserPreferences.ContainsKey(userId))
            {
                return DefaultValue;
            }
            return UserPreferences[userId];
        }
        /// <summary>
        /// Falls back to TeamsDefaultValue for a user missing from UserTeamsPreferences, so the two
        /// dictionaries can hold different sets of users.
        /// </summary>
        public bool GetTeamsUserPreference(Guid userId)
        {
            if (!UserTeamsPreferences.ContainsKey(userId))
            {
                return TeamsDefaultValue;
            }
            return UserTeamsPreferences[userId];
        }
    }

}
