/*
 * Answers three yes/no questions about a channel choice option by comparing it against fixed sets
 * of enum values, and supplies RequiredChannelChoice as the default.
 */
namespace Eltaria.DataObject.Company.CopSettings.Enums
{
    public static class UgcChannelChoiceOptionSdoExtensions
    {
        /// <summary>
        /// The default passes IsChannelEditable and IsChannelRequired but fails
        /// IsChannelChoiceLimitedToOnlyOne.
        /// </summary>
        public static UgcChannelChoiceOptionSdo GetDefault()
        {
            return UgcChannelChoiceOptionSdo.RequiredChannelChoice;
        }

        /// <summary>
        /// Four values are editable, the default RequiredChannelChoice among them. Only
        /// NoChannelChoice is not.
        /// </summary>
        public static bool IsChannelEditable(this UgcChannelChoiceOptionSdo o)
        {
            return o == UgcChannelChoiceOptionSdo.RequiredChannelChoice || o == UgcChannelChoiceOptionSdo.OptionalChannelChoice ||
                o == UgcChannelChoiceOptionSdo.RequiredOneChannelChoice || o == UgcChannelChoiceOptionSdo.OptionalOneChannelChoice;
        }

        /// <summary>
        /// True only for the two Required values; the optional values and NoChannelChoice return
        /// false.
        /// </summary>
        public static bool IsChannelRequired(this UgcChannelChoiceOptionSdo o)
        {
            return o == UgcChannelChoiceOptionSdo.RequiredChannelChoice || o == UgcChannelChoiceOptionSdo.RequiredOneChannelChoice;
        }

        /// <summary>
        /// True only for the two One values, whether required or optional, so
        /// RequiredOneChannelChoice is both required and limited to one channel.
        /// </summary>
        public static bool IsChannelChoiceLimitedToOnlyOne(this UgcChannelChoiceOptionSdo o)
        {
            return o == UgcChannelChoiceOptionSdo.RequiredOneChannelChoice || o == UgcChannelChoiceOptionSdo.OptionalOneChannelChoice;
        }
    }
}
