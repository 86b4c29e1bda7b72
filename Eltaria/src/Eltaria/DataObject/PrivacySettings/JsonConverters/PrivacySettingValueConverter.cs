/*
 * Picks the concrete PrivacySettingValueSdo subclass to build from the JSON "Type" field while
 * reading JSON.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;
using System;

namespace Eltaria.DataObject.PrivacySettings.JsonConverters
{
    public class PrivacySettingValueConverter : JsonCreationConverter<PrivacySettingValueSdo>
    {
        protected override PrivacySettingValueSdo Create(Type objectType, JObject jObject)
        {
            // The TryParse result is ignored. A missing or unparseable Type leaves the enum at its
            // default value, and that value then goes through the switch.
            Enum.TryParse(jObject.Value<string>("Type"), out PrivacySettingValueTypeSdo type);

            switch (type)
            {
                case PrivacySettingValueTypeSdo.Bool:
                    return new PrivacySettingBoolValueSdo();

                case PrivacySettingValueTypeSdo.NullableInt:
                    return new PrivacySettingNullableIntValueSdo();
            }

            // Any other type yields null instead of an instance.
            return null;
        }
    }
}
