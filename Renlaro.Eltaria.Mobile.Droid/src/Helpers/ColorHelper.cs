/*
 * Turns a colour name into an Android colour. A fixed set of names is read from the shared theme
 * service, so those colours follow the current theme; any other name is looked up among the app's
 * colour resources.
 */
using Android.Graphics;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class ColorHelper
    {
        public static Color GetColor(string colorName)
        {
            switch (colorName)
            {
                case "PrimaryBackgroundColor":
                    return ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor();
                case "SplashLoaderColor":
                    return ThemeService.Instance.SplashLoaderColor.ToAndroidColor();
                case "LoginRegisterFormItemsColor":
                    return ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor();
                case "ActionLikeNotLikedColor":
                    return ThemeService.Instance.ActionLikeNotLikedColor.ToAndroidColor();
                case "ProgressBarColor":
                    return ThemeService.Instance.ProgressBarColor.ToAndroidColor();
                case "GoUpIconColor":
                    return ThemeService.Instance.GoUpIconColor.ToAndroidColor();
                default:
                    // The name is converted to a resource id by an extension method, and the
                    // colour is read through the context held by the shared Android service.
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, colorName.ToColorResourceId()));
            }
        }
    }
}
