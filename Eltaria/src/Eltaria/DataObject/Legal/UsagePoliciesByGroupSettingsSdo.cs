/*
 * Per-group usage policy settings with field-wise equality and an edit check.
 */
using System;

namespace Eltaria.DataObject.Legal
{
    public class UsagePoliciesByGroupSettingsSdo
    {
        public bool IsEnabled { get; set; }
        public Guid TopGroupId { get; set; }
        public int Level { get; set; }
        public override bool Equals(object settings)
        {
            var theSettings = settings as UsagePoliciesByGroupSettingsSdo;
            if (theSettings == null)
                return false;

            return IsEnabled == theSettings.IsEnabled
                && TopGroupId == theSettings.TopGroupId
                && Level == theSettings.Level;
        }
        /// <summary>
        /// Two disabled settings count as unchanged whatever their TopGroupId or Level. Otherwise
        /// any field difference counts, e.g. Level 2 against 3 while enabled. s must not be null
        /// when this instance is disabled, since s.IsEnabled is then read.
        /// </summary>
        public bool IsEdited(UsagePoliciesByGroupSettingsSdo s)
        {
            if (!IsEnabled && !s.IsEnabled)
                return false;
            return !Equals(s);
        }
    }
}
