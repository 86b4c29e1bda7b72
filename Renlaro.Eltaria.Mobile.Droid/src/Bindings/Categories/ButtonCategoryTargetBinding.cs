/*
 * Turns a category into a rounded pill button that shows the category name, an optional text color
 * and a border in the category's background color.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.ChannelCategory;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Categories
{
    public class ButtonCategoryTargetBinding : MvxAndroidTargetBinding
    {
        public ButtonCategoryTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(CategoryLightSdo);

        /// <summary>
        /// One-way by default, because the button never writes a category back to the view model.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // This is a direct cast, so a value of another type throws InvalidCastException. Null
            // passes through and is ignored below.
            var category = (CategoryLightSdo)value;

            if (target is not Android.Widget.Button button)
            {
                return;
            }

            if (category is null)
            {
                return;
            }

            // The background is set first so that the GradientDrawable cast below works on the
            // rounded drawable.
            button.SetBackgroundResource(Resource.Drawable.category_full_rounded_drawable);

            if(string.IsNullOrEmpty(category.TextColor) is false)
            {
                button.SetTextColor(Color.ParseColor(category.TextColor));
            }

            button.Text = category.Name;

            var gradientDrawable = (GradientDrawable)button.Background;

            if (string.IsNullOrEmpty(category.BgColor) is false)
            {
                gradientDrawable.SetStroke(2, Color.ParseColor(category.BgColor));
                // With light display the button gets a white fill inside a colored 2 px border.
                // Otherwise the fill and the border share the background color. Without a
                // background color, the drawable keeps the colors from its resource.
                gradientDrawable.SetColor(category.IsLightDisplay ? Color.White : Color.ParseColor(category.BgColor));
            }
        }
    }
}
