/*
 * Colors a registration button from an access-forms customization object, like the open button but
 * without a border stroke. An empty customization fills the button with the theme's form
 * background color and uses the form items color for the text. Otherwise the primary color is the
 * fill and the secondary color is the text.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Graphics.Drawables;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Button
{
    public class RegisterOpenEltariaButtonTargetBinding : MvxAndroidTargetBinding
    {
        public RegisterOpenEltariaButtonTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(AccessFormsCustomizationInfosSdo);

        protected override void SetValueImpl(object target, object value)
        {
            // A value of any other type becomes null through the as cast.
            var accessFormsCustomizationInfosSdo = value as AccessFormsCustomizationInfosSdo;

            if (target is not Android.Widget.Button button)
            {
                return;
            }

            if(accessFormsCustomizationInfosSdo.IsEmpty())
            {
                // The drawable resource must inflate to a GradientDrawable for the cast on the
                // next line to succeed.
                button.SetBackgroundResource(Resource.Drawable.main_button_background_empty_drawable);
                ((GradientDrawable)button.Background).SetColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
                button.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());

                return;
            }

            button.SetBackgroundResource(Resource.Drawable.main_button_background_empty_drawable);
            var gradientDrawable = (GradientDrawable)button.Background;

            if (accessFormsCustomizationInfosSdo is not null)
            {
                // Primary and secondary colors must be parsable Android color strings such as
                // #RRGGBB, or ParseColor throws before either color is applied.
                var fillColor = Color.ParseColor(accessFormsCustomizationInfosSdo.PrimaryColor);
                var textColor = Color.ParseColor(accessFormsCustomizationInfosSdo.SecondaryColor);

                gradientDrawable.SetColor(fillColor.ToArgb());
                button.SetTextColor(textColor);
            }

            // Redraws the button so the new fill and text color show.
            button.Invalidate();
        }
    }
}
