/*
 * Carries a privacy setting's name and value, with a Bool subclass and a NullableInt subclass
 * whose Type is fixed. The JsonConverter attribute on the base makes deserialization read "Type"
 * first and build the matching subclass.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.PrivacySettings.JsonConverters;

namespace Eltaria.DataObject.PrivacySettings
{
    [JsonConverter(typeof(PrivacySettingValueConverter))]
    public abstract class PrivacySettingValueSdo
    {
        /// <summary>
        /// Parameterless constructors here and in both subclasses let the converter create empty
        /// instances.
        /// </summary>
        public PrivacySettingValueSdo()
        {
        }

        public PrivacySettingValueSdo(PrivacySettingNameSdo name)
        {
            Name = name;
        }

        public PrivacySettingNameSdo Name { get; set; }
        /// <summary>
        /// Type is get-only and set by each subclass, so it always agrees with the runtime class.
        /// </summary>
        public abstract PrivacySettingValueTypeSdo Type { get; }
    }

    public class PrivacySettingBoolValueSdo : PrivacySettingValueSdo
    {
        public PrivacySettingBoolValueSdo()
        {
        }

        public PrivacySettingBoolValueSdo(PrivacySettingNameSdo name, bool value) : base(name)
        {
            Value = value;
        }

        public bool Value { get; set; }

        public override PrivacySettingValueTypeSdo Type
        {
            get { return PrivacySettingValueTypeSdo.Bool; }
        }
    }

    public class PrivacySettingNullableIntValueSdo : PrivacySettingValueSdo
    {
        public PrivacySettingNullableIntValueSdo()
        {
        }

        public PrivacySettingNullableIntValueSdo(PrivacySettingNameSdo name, int? value) : base(name)
        {
            Value = value;
        }

        public int? Value { get; set; }

        public override PrivacySettingValueTypeSdo Type
        {
            get { return PrivacySettingValueTypeSdo.NullableInt; }
        }
    }
}
