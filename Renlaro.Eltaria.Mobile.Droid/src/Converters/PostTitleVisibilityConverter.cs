/*
 * Collapses a post's title view when the post's GetTitle text is blank. For a value that is not an
 * EltariaPostSdo, null included, the view stays visible.
 */
using System;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using Eltaria.Mobile.Common.Extensions;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PostTitleVisibilityConverter : MvxBaseVisibilityValueConverter
    {
        protected override MvvmCross.UI.MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            if (value is global::Eltaria.DataObject.Post.EltariaPostSdo post)
            {
                return post.GetTitle().IsNullOrWhiteSpace() ?
                    MvvmCross.UI.MvxVisibility.Collapsed :
                    MvvmCross.UI.MvxVisibility.Visible;
            }
            // Any non-post value reaches this line, so a binding to the wrong type shows the view
            // rather than hiding it.
            return MvvmCross.UI.MvxVisibility.Visible;
        }
    }
}
