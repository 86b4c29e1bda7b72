/*
 * Builds settings group view models from both toast-preference groups and mail-preference groups.
 * SettingGroupViewModel has a constructor for each source type, so both kinds become the same view
 * model type.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Mail;
using Eltaria.DataObject.ToastPreference;
using Eltaria.Mobile.Common.Utils;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ToastPreferenceGroupSdoExtensions
    {
        /// <summary>
        /// ToList runs the mapping at once, so each group view model is built once here rather than
        /// again every time the caller enumerates the result.
        /// </summary>
        public static IEnumerable<SettingGroupViewModel> ToGroupViewModels(this IEnumerable<ToastPreferenceGroupSdo> toastPreferenceGroups)
        {
            return toastPreferenceGroups.Select(ToGroupViewModel)
                                        .ToList();
        }

        public static SettingGroupViewModel ToGroupViewModel(this ToastPreferenceGroupSdo toastPreferenceGroup)
        {
            return new SettingGroupViewModel(toastPreferenceGroup);
        }

        /// <summary>
        /// The mail counterpart. Here the method group ToGroupViewModel binds to the mail overload
        /// because of the element type.
        /// </summary>
        public static IEnumerable<SettingGroupViewModel> ToGroupViewModels(this IEnumerable<MailPreferenceGroupSdo> mailPreferenceGroups)
        {
            return mailPreferenceGroups.Select(ToGroupViewModel)
                                        .ToList();
        }

        public static SettingGroupViewModel ToGroupViewModel(this MailPreferenceGroupSdo mailPreferenceGroups)
        {
            return new SettingGroupViewModel(mailPreferenceGroups);
        }

    }
}
