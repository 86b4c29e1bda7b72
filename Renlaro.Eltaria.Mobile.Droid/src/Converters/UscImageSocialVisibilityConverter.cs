/*
 * Shows the element only for posts whose PostSocType is set and equals Integration.
 */
using System.Globalization;

using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class UscImageSocialVisibilityConverter : MvxBaseVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            var myPost = value as EltariaPostSdo;
            // Values that are not posts, null values, and posts with another or unset PostSocType
            // all collapse.
            if (myPost != null)
            {
                // PostSocType is nullable, so it is checked for a value before Value is read.
                if (myPost.PostSocType != null)
                {
                    if (myPost.PostSocType.Value == PostSocTypeSdo.Integration)
                    {
                        return MvxVisibility.Visible;
                    }
                }
                return MvxVisibility.Collapsed;
            }
            return MvxVisibility.Collapsed;
        }
    }
}
