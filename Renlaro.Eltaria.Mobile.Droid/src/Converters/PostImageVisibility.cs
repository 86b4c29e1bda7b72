/*
 * Shows a post's image view when the post has a non-blank image URL at the Live media size, and
 * collapses it when that URL is blank.
 */
using System;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Extensions;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{

    public class PostImageVisibility :
        MvxBaseVisibilityValueConverter
    {
        protected override MvvmCross.UI.MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            if (value is global::Eltaria.DataObject.Post.EltariaPostSdo post)
            {
                return post.GetImageUrl(MediaSize.Live).IsNotNullOrWhiteSpace() ?
                    MvvmCross.UI.MvxVisibility.Visible :
                    MvvmCross.UI.MvxVisibility.Collapsed;
            }
            // A non-post value, null included, returns Hidden rather than Collapsed, so the view
            // is invisible but still keeps its layout space.
            return MvvmCross.UI.MvxVisibility.Hidden;
        }
    }
}
