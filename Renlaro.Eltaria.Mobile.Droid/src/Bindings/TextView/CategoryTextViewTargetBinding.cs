/*
 * Styles a TextView as a category tag in this order: base text format, the tag background
 * drawable, the category's text colour and name, then a border and fill taken from the category's
 * background colour.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Common.Extensions;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CategoryTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, CategoryLightSdo>
    {
        #region Constructor

        public CategoryTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        protected override void SetValueImpl(Android.Widget.TextView target, CategoryLightSdo value)
        {
            if (value is null || target is null)
                return;

            target.FormatViewText(TypefaceStyle.Normal, 15f);
            target.SetBackgroundResource(Resource.Drawable.template_item_tag);

            if (value.TextColor.IsNotNullOrWhiteSpace())
                target.SetTextColor(Color.ParseColor(value.TextColor));

            target.Text = value.Name;

            // Mutate gives this view its own copy of the drawable state, so recolouring does not
            // spread to other views that use the same resource. The cast requires
            // template_item_tag to be a GradientDrawable shape.
            var drawable = (GradientDrawable)target.Background.Mutate();
            if (value.BgColor.IsNotNullOrWhiteSpace())
            {
                // The stroke is 2 pixels wide. A light-display category gets a white fill with a
                // coloured border; otherwise the fill and border both use BgColor. Without a
                // BgColor, the drawable keeps the template's colours.
                drawable.SetStroke(2, Color.ParseColor(value.BgColor));
                drawable.SetColor(value.IsLightDisplay ? Color.White : Color.ParseColor(value.BgColor));
            }
        }

        #endregion
    }
}
