/*
 * Converts toast and mail preference entries into settings item view models. Each is returned as
 * the shared SettingBaseItemViewModel base type but built as a toast-specific or mail-specific
 * subclass.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Mail;
using Eltaria.DataObject.ToastPreference;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ToastPreferenceSdoExtensions
    {
        /// <summary>
        /// ToList creates the items once; an empty input gives an empty list.
        /// </summary>
        public static IEnumerable<SettingBaseItemViewModel> ToItemViewModels(this IEnumerable<ToastPreferenceSdo> toastPreferences)
        {
            return toastPreferences.Select(t => t.ToItemViewModel())
                                        .ToList();
        }

        /// <summary>
        /// The declared return type is the base class, which lets toast and mail items sit in one
        /// list of SettingBaseItemViewModel.
        /// </summary>
        public static SettingBaseItemViewModel ToItemViewModel(this ToastPreferenceSdo toastPreference)
        {
            return new SettingToastItemViewModel(toastPreference);
        }

        public static IEnumerable<SettingBaseItemViewModel> ToItemViewModels(this IEnumerable<MailPreferenceEntrySdo> mailPreferences)
        {
            return mailPreferences.Select(t => t.ToItemViewModel())
                                        .ToList();
        }

        /// <summary>
        /// Mail entries become SettingMailItemViewModel instances.
        /// </summary>
        public static SettingBaseItemViewModel ToItemViewModel(this MailPreferenceEntrySdo mailPreference)
        {
            return new SettingMailItemViewModel(mailPreference);
        }

    }
}
