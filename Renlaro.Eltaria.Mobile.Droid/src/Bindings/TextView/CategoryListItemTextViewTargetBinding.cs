/*
 * Renders a channel category as a styled tag in a TextView, or hides the view when there is no
 * category.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CategoryListItemTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, CategoryLightSdo>
    {
        public CategoryListItemTextViewTargetBinding(Android.Widget.TextView target) : base(target) { }

        protected override void SetValueImpl(Android.Widget.TextView target, CategoryLightSdo value)
        {
            if (value != null && target != null)
            {
                target.Visibility = ViewStates.Visible;
                ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 15);
                // The tag is styled from the category's background colour and light-display flag
                // before its name is set.
                ThemeHelper.FormatViewTagElement(target, value.BgColor, value.IsLightDisplay);

                // A blank TextColor keeps whatever colour the view has after the formatting calls
                // above.
                if (value.TextColor.IsNotNullOrWhiteSpace())
                {
                    target.SetTextColor(Color.ParseColor(value.TextColor));
                }

                target.Text = value.Name;
            }
            else if (value == null && target != null)
            {
                target.Text = string.Empty;
                target.Visibility = ViewStates.Gone;
            }
        }
    }
}
