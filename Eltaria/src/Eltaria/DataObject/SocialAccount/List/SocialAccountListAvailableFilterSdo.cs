/*
 * Filters offered on the social account list. Each filter pairs a field with its selectable
 * values, and each value has a label, a value string and a default flag.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialAccount.List
{
    public class SocialAccountListAvailableFilterSdo
    {
        public SocialAccountListAvailableFilterSdo(
            SocialAccountListFilterFieldSdo field,
            List<SocialAccountListAvailableFilterValueSdo> values)
        {
            Field = field;
            Values = values;
        }

        public SocialAccountListFilterFieldSdo Field { get; set; }
        public List<SocialAccountListAvailableFilterValueSdo> Values { get; set; }
    }

    public class SocialAccountListAvailableFilterValueSdo
    {
        public SocialAccountListAvailableFilterValueSdo()
        {
        }

        /// <summary>
        /// IsDefault is false unless passed; the parameterless constructor leaves every property at
        /// its default.
        /// </summary>
        public SocialAccountListAvailableFilterValueSdo(
            string label,
            string value,
            bool isDefault = false)
        {
            Label = label;
            Value = value;
            IsDefault = isDefault;
        }

        public string Label { get; set; }
        public string Value { get; set; }
        public bool IsDefault { get; set; }

        /// <summary>
        /// Untyped extra display data, which neither constructor sets.
        /// </summary>
        public object DisplayBag { get; set; }
    }
}
