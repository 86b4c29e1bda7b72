/*
 * Helpers for a news feed preference dictionary: add every missing enum key with the value true,
 * and read a preference treating an absent key as on.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.NewsFeed
{
    public static class PreferencesExtensions
    {
        public static Dictionary<NewsFeedPreferenceTypeSdo, object> FillDefaultValues(this Dictionary<NewsFeedPreferenceTypeSdo, object> preferences)
        {
            // newPreferences is the same reference, so the method mutates the caller's dictionary
            // and returns it; existing entries keep their values.
            var newPreferences = preferences;

            //Set preference to true for every preference on display constants
            foreach(var value in Enum.GetValues(typeof(NewsFeedPreferenceTypeSdo)))
            {
                if(!preferences.ContainsKey((NewsFeedPreferenceTypeSdo)value))
                {
                    var newKey = (NewsFeedPreferenceTypeSdo)value;
                    preferences.Add(newKey, true);
                }
            }

            return newPreferences;
        }
        public static bool IsUserPreferenceOn(this Dictionary<NewsFeedPreferenceTypeSdo, object> preferences, NewsFeedPreferenceTypeSdo type)
        {
            var isPreferenceExist = preferences.TryGetValue(type, out object pref);

            if(!isPreferenceExist)
            {
                // Absence means on, matching the true that FillDefaultValues inserts.
                return true;
            }

            // The stored value must be a boxed bool; any other type throws InvalidCastException
            // when unboxed.
            return (bool)pref;
        }
    }
}
