/*
 * Renders a category as a colored tag in a TextView: a non-null category shows the view with its
 * name, its tag background and an optional text color, while a null category clears the text and
 * hides the view.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Android.Graphics;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ChannelCategory;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Extensions;
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class SelectCategoryTextViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.TextView, CategoryLightSdo>
    {
        public SelectCategoryTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {

        }

        protected override void SetValueImpl(Android.Widget.TextView target, CategoryLightSdo value)
        {
            if (value != null && target != null)
            {
                target.Visibility = ViewStates.Visible;
                target.FormatViewText();

                // The background color and light-display flag come from the category; the text
                // color is applied afterward, and only when one is given, otherwise the current
                // text color is kept.
                target.FormatViewTagElement(value.BgColor, value.IsLightDisplay);

                if (value.TextColor.IsNotNullOrWhiteSpace())
                {
                    target.SetTextColor(Color.ParseColor(value.TextColor));
                }

                target.Text = value.Name;
            }
            else if (value == null && target != null)
            {
                // With no category the view is set to Gone, so it takes no layout space.
                target.Text = string.Empty;
                target.Visibility = ViewStates.Gone;
            }
        }
    }
}
