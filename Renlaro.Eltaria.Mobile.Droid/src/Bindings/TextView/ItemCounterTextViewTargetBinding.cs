/*
 * Gives a tag's counter TextView a rounded background and a text colour. Categories that are not
 * shown in light display use their own colours, with the background darkened. Every other tag,
 * including light-display categories and non-category tags, uses the theme's foreground colour and
 * a darkened view background.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class ItemCounterTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, TagElementViewModel>
    {
        public ItemCounterTextViewTargetBinding(Android.Widget.TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, TagElementViewModel value)
        {
            if (value != null && target != null)
            {
                var gradientDrawable = new GradientDrawable();

                // 35 is the corner radius in pixels, which GradientDrawable applies to all four
                // corners.
                gradientDrawable.SetCornerRadius(35);

                if (value.IsCategory && !value.Category.IsLightDisplay)
                {
                    CategoryLightSdo category = value.Category;
                    if (category.TextColor.IsNotNullOrWhiteSpace())
                    {
                        target.SetTextColor(Color.ParseColor(category.TextColor));
                    }

                    // Both colours are optional: a blank TextColor keeps the view's current text
                    // colour, and a blank BgColor leaves the drawable without a fill.
                    if (category.BgColor.IsNotNullOrWhiteSpace())
                    {
                        // GetDarkerColor gets the same 0.15f factor here as in the theme branch,
                        // so both kinds of background are shaded alike.
                        gradientDrawable.SetColor((int)ImageHelper.GetDarkerColor(Color.ParseColor(category.BgColor), 0.15f));
                    }
                }
                else
                {
                    target.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                    gradientDrawable.SetColor((int)ImageHelper.GetDarkerColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), 0.15f));
                }

                // A new drawable is built on every set, so the view never keeps the previous tag's
                // background.
                target.Background = gradientDrawable;
            }
        }
    }
}
