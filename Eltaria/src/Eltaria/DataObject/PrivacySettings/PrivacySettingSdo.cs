/*
 * Models privacy settings as a name plus a typed value reached through GetValue. GetValue boxes
 * the value as object, so callers can handle bool and nullable-int settings the same way. The
 * readable variants add a value type and a label.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.PrivacySettings.JsonConverters;
using System;

namespace Eltaria.DataObject.PrivacySettings
{
    public abstract class PrivacySettingSdo
    {
        public PrivacySettingNameSdo Name { get; set; }

        public abstract object GetValue();
    }

    public abstract class PrivacyReadableSettingSdo : PrivacySettingSdo
    {
        // For admin use only
        public PrivacySettingValueTypeSdo Type { get; set; }
        public string Label { get; set; }
    }

    public class PrivacyBoolSettingSdo : PrivacySettingSdo
    {
        public bool Value { get; set; }

        public override object GetValue()
        {
            return Value;
        }
    }

    public class PrivacyReadableBoolSettingSdo : PrivacyReadableSettingSdo
    {
        public bool IsSectionSetting { get; set; }
        public bool Value { get; set; }

        public override object GetValue()
        {
            return Value;
        }
    }

    public class PrivacyReadableIntSettingSdo : PrivacyReadableSettingSdo
    {
        public int? Value { get; set; }

        /// <summary>
        /// Boxing a nullable int turns a null Value into a null reference, not a boxed int.
        /// </summary>
        public override object GetValue()
        {
            return Value;
        }
    }
}
