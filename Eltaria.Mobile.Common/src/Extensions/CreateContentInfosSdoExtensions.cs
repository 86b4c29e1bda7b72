/*
 * Answers two questions about content-creation settings from their channel-choice option. A null
 * settings object gives false for both.
 */
using Eltaria.DataObject.Company.CopSettings.Enums;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class CreateContentInfosSdoExtensions
    {
        /// <summary>
        /// True for either required option, whether one channel or several may be chosen.
        /// </summary>
        public static bool IsChannelRequired(this CreateContentUgcSettingsSdo context)
        {
            return context != null
                   && (context.ChannelChoiceOption == UgcChannelChoiceOptionSdo.RequiredChannelChoice
                   || context.ChannelChoiceOption == UgcChannelChoiceOptionSdo.RequiredOneChannelChoice);
        }

        /// <summary>
        /// True for both one-channel options, optional or required. A null context yields a null
        /// option, which matches neither pattern.
        /// </summary>
        public static bool IsChannelSingleChoice(this CreateContentUgcSettingsSdo context)
        {
            return context?.ChannelChoiceOption is UgcChannelChoiceOptionSdo.OptionalOneChannelChoice or UgcChannelChoiceOptionSdo.RequiredOneChannelChoice;
        }
    }
}
