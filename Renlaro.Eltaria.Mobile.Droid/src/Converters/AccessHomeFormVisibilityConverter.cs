/*
 * Shows a view only when the bound form mode matches the binding parameter, comparing both as
 * strings. One converter can then drive several form panels, each passing its own mode name.
 */
using System;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class AccessHomeFormVisibilityConverter : MvxBaseVisibilityValueConverter<AccessHomeViewModel.AccessHomeFormMode>
    {
        protected override MvxVisibility Convert(AccessHomeViewModel.AccessHomeFormMode value, object parameter, CultureInfo culture)
        {
            MvxVisibility visible = MvxVisibility.Collapsed;

            try
            {
                // Enum ToString gives the member name, so the parameter must be that exact name;
                // the string comparison is case-sensitive.
                if (value.ToString() == parameter.ToString())
                {
                    visible = MvxVisibility.Visible;
                }
            }
            catch (Exception exception)
            {
                // A null parameter throws inside the try; the exception is logged and the view
                // stays collapsed.
                AppLogger.Instance.TrackException(exception);
                return MvxVisibility.Collapsed;
            }

            return visible;
        }
    }
}
