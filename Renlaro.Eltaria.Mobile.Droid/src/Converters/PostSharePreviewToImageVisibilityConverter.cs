/*
 * Shows the share preview image only when a PostSharePreviewViewModel is bound and its ImageUrl
 * has visible text.
 */
using System;
using Android.Text;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PostSharePreviewToImageVisibilityConverter :
        MvxBaseVisibilityValueConverter<PostSharePreviewViewModel>
    {
        protected override MvxVisibility Convert(PostSharePreviewViewModel value, object parameter, CultureInfo culture)
        {
            // A null view model or a blank URL counts as missing.
            if (value == null || value.ImageUrl.IsNullOrWhiteSpace())
            {
                return MvxVisibility.Collapsed;
            }
            else
            {
                // Any non-blank URL shows the view; this converter does not check whether the
                // image can actually be loaded.
                return MvxVisibility.Visible;
            }
        }
    }
}
