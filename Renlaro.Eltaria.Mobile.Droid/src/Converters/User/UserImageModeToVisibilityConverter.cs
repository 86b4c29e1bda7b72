/*
 * Decides whether an image view for a user is shown. The binding parameter names a mode, and the
 * view is Visible only when that mode equals the value's DisplayMode and ExternalShouldDisplay is
 * true.
 */
using System;
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.User
{
    public class UserImageModeToVisibilityConverter: MvxBaseVisibilityValueConverter<UserImageViewModel.UserImageVisibility>
    {
        protected override MvxVisibility Convert(UserImageViewModel.UserImageVisibility value, object parameter, CultureInfo culture)
        {
            // A null or non-string parameter yields null here and collapses the view.
            var displayMode = parameter as string;

            if (displayMode != null)
            {
                UserImageViewModel.UserImageMode imageMode;
                // Parsing ignores case, so a mode name matches in any casing. A name that matches
                // no mode collapses the view.
                if (Enum.TryParse(displayMode, true, out imageMode))
                {
                    return imageMode == value.DisplayMode && value.ExternalShouldDisplay ? MvxVisibility.Visible : MvxVisibility.Collapsed;
                }

                return MvxVisibility.Collapsed;
            }

            return MvxVisibility.Collapsed;
        }
    }
}
