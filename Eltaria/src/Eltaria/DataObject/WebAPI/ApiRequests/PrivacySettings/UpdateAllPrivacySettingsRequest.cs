/*
 * Reads typed values out of a batch of privacy-setting updates. Each entry holds a setting name
 * and its raw string value; the request-level getters find the first entry with the requested name
 * and hand parsing to it, returning the caller's default when the list is null, the name is absent
 * or the value is blank.
 */
using Eltaria.DataObject.PrivacySettings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.WebAPI.ApiRequests.PrivacySettings
{
    public class UpdateOnePrivacySetting
    {
        public PrivacySettingNameSdo Name { get; set; }
        public string Value { get; set; }
        public bool GetBool(bool boolDefault = false)
        {
            if (string.IsNullOrWhiteSpace(Value)) return boolDefault;
            // Only "true" in any letter case counts as true; other non-blank text such as "yes" or
            // "1" gives false, not the default.
            return "true".Equals(Value, StringComparison.InvariantCultureIgnoreCase);
        }
        public int? GetInt(int? intDefaultVal = default)
        {
            if (string.IsNullOrWhiteSpace(Value)) return intDefaultVal;
            // Unparseable text like "12a" returns the default, while " 7 " parses to 7.
            if (!int.TryParse(Value, out int parsedInt)) return intDefaultVal;
            return parsedInt;
        }
    }
    public class UpdateAllPrivacySettingsRequest
    {
        public List<UpdateOnePrivacySetting> Settings { get; set; }

        public bool GetBool(PrivacySettingNameSdo s, bool boolDefault = false)
        {
            // With duplicate names only the first entry is read.
            var i = Settings?.FirstOrDefault(it => it.Name == s);
            if (i == null) return boolDefault;
            return i.GetBool(boolDefault);
        }
        public int? GetInt(PrivacySettingNameSdo s, int? intDefaultVal = default)
        {
            var i = Settings?.FirstOrDefault(it => it.Name == s);
            if (i == null) return intDefaultVal;
            return i.GetInt(intDefaultVal);
        }
    }
}
